// Replaces NGUI's NGUITools: the helpers the game calls.
using UnityEngine;

public static class NGUITools
{
	// Both bounds included.
	public static int RandomRange (int min, int max)
	{
		return Random.Range(min, max + 1);
	}

	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		// Unlike NGUI, no parent-layer copy, and a null parent throws.
		GameObject go = Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	public static void Destroy (Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
