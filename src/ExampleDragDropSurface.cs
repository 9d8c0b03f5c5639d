using UnityEngine;

/// <summary>
/// Simple example script of how a surface can handle the DragDropItem.
/// Different surface classes will inherit from DragDropItem and add their own drop functionality.
/// For example: DragDropContainer, DragDropInventory, DragDropWidget, etc.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Surface (Example)")]
public class ExampleDragDropSurface : MonoBehaviour
{
	/// <summary>
	/// When true, placed clones align their up axis with the hit normal.
	/// </summary>
	public bool rotatePlacedObject = false;
}
