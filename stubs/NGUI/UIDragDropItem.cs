// Replaces NGUI's UIDragDropItem: follows the drag; a drop the item does not handle puts it back.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	Transform mParent;
	Vector3 mPos;

	void OnDragStart ()
	{
		mParent = transform.parent;
		mPos = transform.localPosition;
	}

	void OnDrag (Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	void OnDragEnd ()
	{
		OnDragDropRelease(UICamera.hoveredObject);
	}

	protected virtual void OnDragDropRelease (GameObject surface)
	{
		transform.parent = mParent;
		transform.localPosition = mPos;
	}
}
