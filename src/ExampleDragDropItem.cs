using UnityEngine;

/// <summary>
/// Simple example script of how the UIDragDropItem class can be inherited from to handle drag & drop operations.
/// This script creates a clone of the item being dragged and places it under the mouse.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem : UIDragDropItem
{
	public GameObject prefab;

	protected override void OnDragDropRelease (GameObject surface)
	{
		// If the object was dropped over a valid surface
		if (surface != null)
		{
			ExampleDragDropSurface dds = surface.GetComponent<ExampleDragDropSurface>();

			if (dds != null)
			{
				GameObject go = NGUITools.AddChild(dds.gameObject, prefab);
				go.transform.localScale = dds.transform.localScale;

				Transform trans = go.transform;
				trans.position = UICamera.lastWorldPosition;

				if (dds.rotatePlacedObject)
				{
					// The 90 degree X turn after LookRotation aligns the object's up axis, not its
					// forward axis, with the hit normal.
					trans.rotation = Quaternion.LookRotation(UICamera.lastHit.normal) * Quaternion.Euler(90f, 0f, 0f);
				}

				// Only a successful placement destroys the dragged original; other drops use the
				// base behaviour.
				NGUITools.Destroy(gameObject);
				return;
			}
		}
		base.OnDragDropRelease(surface);
	}
}
