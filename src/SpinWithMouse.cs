using UnityEngine;

/// <summary>
/// Attaching this script to an object will make it spin when dragged.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
    public Transform target;
    public float speed = 1f;

    Transform mTrans;

    void Start () { mTrans = transform; }

    void OnDrag(Vector2 delta)
    {
        // Cancels the click, so a drag does not also count as a click on release.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

        if (target != null)
        {
            // Half a degree per pixel at speed 1, and dragging right turns left. Pre-multiplying
            // rotates about the parent's up axis.
            target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
        }
        else
        {
            mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
        }
    }
}
