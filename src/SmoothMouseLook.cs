/*
 * Turns the attached transform from mouse movement in the Windows editor or from touch drags
 * elsewhere. It accumulates yaw and pitch angles, clamps them and eases the rotation toward the
 * target each frame. Update feeds input into UpdateSmoothMouseLook once per active touch, or once
 * when there is no touch or it runs in the editor. Sensitivity and smoothing are read from GameR
 * every frame, so changes there take effect live. UpdateSmoothLook is a separate direct-rotation
 * path that acts only in the PLAY state.
 */
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour {
	
	public static SmoothMouseLook smoothMouseLook;
	
	public float sensitivity=4.0f;
	[HideInInspector]
	public float sensitivityAmt=4.0f;
	
	[HideInInspector]
	public float rotationX = 0F;
	
	private float minimumX = -360F;
	private float maximumX = 360F;
	
	private float minimumY = -85F;
	private float maximumY = 85F;
	
	Quaternion originalRotation;
	public float smoothSpeed = 0.35f;
	
	private Transform myTransform;
	
	[HideInInspector]
	public float rotationY=0;
	[HideInInspector]
	public float inputY=0;
	
	[HideInInspector]
	public float recoilX=0.0f,recoilY=0.0f;
	
	void Awake(){
		GameR.gameManager.SetPlayerPosition();//Set Player Position
	}
	
	float screenScale;
	void Start () {
		smoothMouseLook=this;
		sensitivity=GameR.sensitivityValue;
		smoothSpeed=GameR.smoothSpeed;
		
		// Freezing rigidbody rotation keeps physics from turning the view against this script.
		if (rigidbody)
			rigidbody.freezeRotation = true;
		myTransform = transform;
		// The starting rotation is the base that the accumulated angles are applied to at every
		// update.
		originalRotation = myTransform.localRotation;
		sensitivityAmt = sensitivity;
		
		// Scales touch deltas to an 800-pixel-wide reference; on a 1600-pixel screen screenScale is 0.5.
		screenScale = 800 / (float)Screen.width;
	}
	
	void Update (){
		if(Application.platform == RuntimePlatform.WindowsEditor){
			UpdateSmoothMouseLook(0);
		} else if(Input.touchCount == 0) {	
			UpdateSmoothMouseLook(0);
		}else{
			for(int i = 0; i < Input.touchCount; ++i){
				UpdateSmoothMouseLook(i);
			}
		}
	}

    public void UpdateSmoothLook(int touchi) {
        if (GameR.gameState == GameState.PLAY)
        {
            float xPos = 0f;
            float yPos = 0f;
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                xPos = Input.GetAxisRaw("Mouse X");
                yPos = Input.GetAxisRaw("Mouse Y");
            }
            else
            {
                xPos = Input.GetTouch(touchi).deltaPosition.x;
                yPos = Input.GetTouch(touchi).deltaPosition.y;
            }
            // At screenScale 0.5, a 60 degree field of view and sensitivity 1, one pixel of drag
            // turns about 0.5 degrees; a narrower field of view slows turning.
            float turnPerPixel = screenScale * Camera.mainCamera.fov * 0.0167f * GameR.sensitivityValue;
            float pitch = -yPos * turnPerPixel;
            float yaw = xPos * turnPerPixel;
            transform.Rotate(pitch, 0, 0);
            transform.Rotate(0, yaw, 0);
            // Roll is reset after each pair of rotations because combined local pitch and yaw can
            // introduce it.
            Vector3 ea = transform.eulerAngles;
            ea.z = 0f;
            transform.eulerAngles = ea;
        }
    }

    public void UpdateSmoothMouseLook(int touchi)
    {
        // Paused or zero-delta frames are skipped, which also keeps the division by Time.timeScale
        // below from running with zero.
        if (Time.timeScale > 0 && Time.deltaTime > 0)
        {
            //分平台取X，Y的位移
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetMouseButton(0))
                { //只有在按鼠标左键时 X Y轴的水平移动才有效
                    rotationX += Input.GetAxisRaw("Mouse X") * GameR.sensitivityValue*Camera.mainCamera.fov*0.0167f*Time.timeScale*50;
                    rotationY += Input.GetAxisRaw("Mouse Y") * GameR.sensitivityValue*Camera.mainCamera.fov*0.0167f*Time.timeScale*50;
                }
            }
            else if (Input.touchCount > 0)
            {
                Vector2 touchPos = Input.GetTouch(touchi).position;
                // Touches left of the joystick boundary are left for movement; only moving touches
                // on the right side turn the view.
                if (touchPos.x >= GamePlayR.move.xLeftJoyStick)
                {//在右边区域滑动轴转
                    if (Input.GetTouch(touchi).phase == TouchPhase.Moved)
                    {
                        rotationX += Input.GetTouch(touchi).deltaPosition.x * GameR.sensitivityValue * Camera.mainCamera.fov * 0.0167f * Time.timeScale;
                        rotationY += Input.GetTouch(touchi).deltaPosition.y * GameR.sensitivityValue * Camera.mainCamera.fov * 0.0167f * Time.timeScale;
                    }
                }
            }
            
            rotationX = ClampAngle(rotationX, minimumX, maximumX);
            // Pitch is clamped to ±85 degrees; yaw has its full turns removed by ClampAngle first,
            // so 370 becomes 10.
            rotationY = ClampAngle(rotationY, minimumY, maximumY);
            inputY = rotationY;
             
            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
            
            // At 60 fps and timeScale 1 the blend factor is about smoothSpeed, so with 0.35 the
            // view covers roughly 35% of the remaining gap each frame.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, originalRotation * xQuaternion * yQuaternion, GameR.smoothSpeed * Time.smoothDeltaTime * 60 / Time.timeScale);
            myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, 0);
        }
    }
	
	
	public static float ClampAngle (float angle, float min, float max) {
        // These two if’s protect against multiple turns of angle
        if (angle >= 360 ||  angle <= -360)
        {
            angle %= 360;
            if (angle >= -360 && angle <= 360){
                if (angle < -360){
                    angle += 360;
                }
                if (angle > 360){
                    angle -= 360;
                }
            }   
        }
        return Mathf.Clamp (angle, min, max); // Then clamped  
    }
}
