// Stand-in for the billing service: logs each purchase; unpaid unless a test sets paid.
using System;
using UnityEngine;

public class PaymentTool
{
	// Set only by a test.
	public static bool paid;

	public static void PurchaseProduct (int id, string position, Action onPaid, Action onFailed)
	{
		Debug.Log("purchase: product " + id + " at " + position + (paid ? ", paid" : ", unpaid"));
		if (paid) onPaid(); else onFailed();
	}
}
