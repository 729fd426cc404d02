/*
 * Drives the main camera for a run. After SetTarget and CameraStart it trails the Player along z
 * only, it animates orthographic size when the device orientation changes, and ZoomCamera can
 * switch it to a perspective fly-in. LateUpdate owns all motion: cameraCanMove selects follow
 * mode, and cameraZoom steers toward desiredPosition only while follow is off. pastCameraPosition
 * and pastTargetPosition carry state between frames for the smoothing formula, so SetTarget or
 * Reset must seed them before following resumes. Reset and ResetContinue leave zoom mode and turn
 * following back on. A Space key press or PlayShake jitters x and y briefly.
 */
using UnityEngine;
using System.Collections;
 
public class CameraMain : MonoBehaviour
{
	public static CameraMain current;
    /// <summary>
    /// Only the z component is read, in the follow step, so the camera settles 10 units behind the
    /// target on z.
    /// </summary>
    Vector3 offset=new Vector3(4,20,-10);
    /// <summary>
    /// Replaced with 11.8 in Start before any orientation change is applied.
    /// </summary>
    float cameraPortraitSize=10.4f;
    float cameraLanscapeSize=8f;
	public Transform target;
    Transform zoomtarget;
	public Transform follower;
	float timeTakenDuringLerp = 2.0f;
	float SuperSmoothLerpSpeed = 0.5f;
    public GameObject red;
    public float Distance = 5.0f;
	public float ZoomDistance=8.0f;
	public float DistanceSmooth = 0.05f;

    Camera mycam; 
    Vector3 newFollowerPosition;
    float speed = 20.0f;
    public float X_Smooth = 0.05f;
    public float Y_Smooth=0.1f;

	public float height = 35.0f;
	Vector3 desiredPosition = Vector3.zero;
    float velX = 1.0f;
    float velY = 1.0f;
    float velZ = 1.0f;

    Vector3 positionRot = Vector3.zero;
    float desiredDistance = 10.0f;
    float distanceSmooth = 20.0f;

    Vector3 targetDirection;
    bool cameraCanMove=false;
    bool cameraZoom=false;

    void OnEnable () 
    {
        // Subscribed only while enabled, so a disabled camera ignores orientation events.
        DeviceChange.OnOrientationChange += MyOrientationChangeCode;
    }

    void OnDisable () 
    {    
        DeviceChange.OnOrientationChange -= MyOrientationChangeCode;
    }

    void Awake()
     {
        current=this;
        follower=null;
        // follower is the transform tagged MainCamera, and mycam must be a Camera on that same
        // object because the zoom lerp sets its orthographic size.
        follower=GameObject.FindGameObjectWithTag("MainCamera").transform;
        mycam=follower.GetComponent<Camera>();
        
     }
    Vector3 startPos;
    Vector3 posBeforeZoom;
    Quaternion startRot;
    // Use this for initialization
    void Start () 
    {
        // All three are captured from the same starting pose, and Reset applies zeroRot and then
        // startRot.
        zeroRot= follower.rotation;
        startPos=follower.position;
        startRot=follower.rotation;
        cameraPortraitSize=11.8f;

        newFollowerPosition=follower.position;
        if(Settings.current!=null)
        {
            cameraLanscapeSize=Settings.cameraLandscapeSize;
        }

        // Following along z is held off for one second after start, even if cameraCanMove is
        // already true.
        Invoke ("StartFollow", 1f);
	}

    void StartFollow()
    {
        // CancelInvoke clears every pending Invoke on this component, not just this one.
        CancelInvoke();
        follow=true;
    }

    public void SetTarget()
    {
        target=null;
        target=GameObject.FindGameObjectWithTag("Player").transform;
        // Seeds the previous-frame positions so the first follow step starts from the real camera
        // and target rather than zero vectors.
        pastCameraPosition=follower.position;
        pastTargetPosition=target.position;
    }

    public void CameraStart()
    {
        // Calls DeviceChange.current without the null check that Reset makes.
        MyOrientationChangeCode(DeviceChange.current.GetOrientation());
        cameraCanMove=true;
    }

    public void StopMove()
    {
        cameraCanMove=false;
    }

    public void StartMove()
    {
        cameraCanMove=true;
    }


    bool changeZoom=false;
    float _timeStartedLerping;
    float percentageComplete;
    float timeSinceStarted;
    float startOrtho;
    float endOrtho;
    // Update is called once per frame
	void LateUpdate ()
    {  
        if (Input.GetKeyDown(KeyCode.Space)) {
           PlayShake();
        }

        if(changeZoom)
        {
            // Progress is measured from elapsed time. With the 2-second duration, going from 11.8
            // to 8 gives 9.9 after 1 second, and at 100% the size snaps to endOrtho and the lerp
            // stops.
            timeSinceStarted = Time.time - _timeStartedLerping;

            percentageComplete = timeSinceStarted / timeTakenDuringLerp;
            
            if(percentageComplete>=1.0f)
            {
                changeZoom=false;
                mycam.orthographicSize=endOrtho;
            }
            else
            {
                mycam.orthographicSize = Mathf.Lerp(startOrtho, endOrtho, percentageComplete);
            }
        }

		if (cameraCanMove && target!=null)
		{

            newFollowerPosition=follower.position;
			if(follow)
            {
                // Smooths z toward target z plus the z offset (-10) in closed form. It is fed the
                // target's previous and current z, so the target's motion over the frame is
                // accounted for, with time set to three times smoothDeltaTime and speed 0.5.
                newFollowerPosition.z = SuperSmoothLerp(pastCameraPosition.z, pastTargetPosition.z+offset.z, target.position.z+offset.z, Time.smoothDeltaTime*3, SuperSmoothLerpSpeed);
            }
			follower.position =newFollowerPosition;

            // Stored after the write so the next frame's smoothing starts from where the camera
            // actually ended this frame.
            pastCameraPosition = follower.position;
            pastTargetPosition = target.position;

		}
        else if(cameraZoom && Distance>0f)
        {
             // Each axis is eased separately by SmoothDamp: x and z share X_Smooth, y uses
             // Y_Smooth, and velX, velY and velZ keep each axis's velocity between frames.
             float xVal = Mathf.SmoothDamp(positionRot.x, desiredPosition.x, ref velX, X_Smooth);
            float yVal = Mathf.SmoothDamp(positionRot.y, desiredPosition.y, ref velY, Y_Smooth);
            
            float zVal = Mathf.SmoothDamp(positionRot.z, desiredPosition.z, ref velZ, X_Smooth);

            positionRot = new Vector3(xVal, yVal, zVal);

            follower.position = positionRot;
           
            // Keeps the perspective camera aimed at the zoom target while it glides.
            follower.LookAt(zoomtarget);
        }
	}

    void MyOrientationChangeCode(DeviceOrientation orientation)
    {
        // Both landscape orientations map to the landscape size and both portrait ones to the
        // portrait size; any other value, such as face up or face down, leaves the size unchanged.
        switch (orientation) {
             
            case DeviceOrientation.LandscapeLeft:
  
                 LandscapeCamera();
                
                break;
             
             
            case DeviceOrientation.LandscapeRight:

                LandscapeCamera();
            
                break;
             
             
            case DeviceOrientation.Portrait:
                
               PortraitCamera();

                break;
             
             
            case DeviceOrientation.PortraitUpsideDown:
             
               PortraitCamera();
                
               break;
         }
    }

    void LandscapeCamera()
    {
        // Starts from the current size, so a change that arrives mid-lerp continues from wherever
        // the previous lerp had reached.
        startOrtho=mycam.orthographicSize;
        endOrtho=cameraLanscapeSize;

        // An equal size needs no animation, and returning here avoids restarting the timer.
        if(startOrtho==endOrtho)
        {
            return;
        }

        _timeStartedLerping = Time.time;
            
        changeZoom=true;
    }

     void PortraitCamera()
    {
        // Mirrors LandscapeCamera but targets the portrait size.
        startOrtho=mycam.orthographicSize;
        endOrtho=cameraPortraitSize;

        if(startOrtho==endOrtho)
        {
            return;
        }

        
        _timeStartedLerping = Time.time;
            
        changeZoom=true;
    }
    

    public void ZoomCamera(Transform targ,Vector3 direction)
    {
        zoomtarget=targ;
        print("targ "+targ.position);
        print("direction "+direction);
       targetDirection=direction;
       // Example: a target at (0,0,50), direction (0,0,1) and ZoomDistance 8 give (0,0,42); y is
       // then forced to 4, so the camera heads for (0,4,42) behind the target.
       direction*=ZoomDistance;
       print("direction * ZoomDistance;"+direction);
       desiredPosition = zoomtarget.position-direction;
       desiredPosition.y=4f;

        print("desiredPosition targ-direction"+desiredPosition);

        print("Start desiredPosition "+desiredPosition);

        // Switches to perspective and turns follow off so LateUpdate takes the zoom branch;
        // positionRot starts from the current position so SmoothDamp eases from there.
        Camera.main.orthographic=false;
        cameraCanMove=false;
        positionRot=follower.position;
        cameraZoom=true;
    }

    Quaternion zeroRot;

    /// <summary>
    /// Reset while death
    /// </summary>
    public void Reset()
    {
        // Restores the pose captured in Start. target must already be set, because its position
        // reseeds the follow state.
        follower.rotation=zeroRot;
        Camera.main.orthographic=true;
        follower.position=startPos;
        follower.rotation=startRot;

         pastCameraPosition = follower.position;
         pastTargetPosition = target.position;

         cameraZoom=false;
         
         // Orientation zoom is reapplied only when a DeviceChange instance exists.
         if(DeviceChange.current!=null)
         {
            MyOrientationChangeCode(DeviceChange.current.GetOrientation());
         }
         
         cameraCanMove=true;
    }

    /// <summary>
    /// Reset while continue game continue
    /// </summary>
    public void ResetContinue()
    {
        // Unlike Reset, leaves the camera position where it is and calls DeviceChange.current
        // without a null check.
        follower.rotation=zeroRot;
        Camera.main.orthographic=true;

         cameraZoom=false;

         
         MyOrientationChangeCode(DeviceChange.current.GetOrientation());
         
         cameraCanMove=true;
    }

    public void ActiveBulletTime()
    {
        red.SetActive(true);
    }

    bool follow=false;

     /// <summary>
     /// Angle in rotation
     /// </summary>
    void AngleCalc()
    {
        // Advances rotX by speed, which is 20 degrees per second.
        rotX +=  Time.deltaTime * speed;
    }

     /// <summary>
     /// H Distance down
     /// </summary>
    void CalculateDesiredPosition()
    {
        // With zero angles the rotation is identity, so the result is the target position plus the
        // targetDirection set by ZoomCamera.
        desiredPosition = CalculatePosition(0,0 , Distance);
    }

    float rotX=0f;

    Vector3 CalculatePosition(float rotationX, float rotationY,float distance) 
    {
        Quaternion rotation = Quaternion.Euler(rotationX, rotationY, 0);

        return target.position + rotation*targetDirection;
    } 

    float velDistance;
    Vector3 pastCameraPosition;
    Vector3 pastTargetPosition;

    Vector3 SuperSmoothLerp(Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float time, float speed )
    {
        // A zero time would divide by zero, so it is replaced by a tiny step.
        if(time == 0){time = 0.0001f;}
        Vector3 f = pastPosition - pastTargetPosition + (targetPosition - pastTargetPosition) / (speed * time);
        Vector3 resPos= targetPosition - (targetPosition - pastTargetPosition) / (speed * time) + f * Mathf.Exp(-speed * time);
        return resPos;
    }

    float SuperSmoothLerp(float pastPosition, float pastTargetPosition, float targetPosition, float time, float speed )
    {
        if(time == 0){time = 0.0001f;}
        // Solves exponential follow of a target that moves linearly from its past to its current
        // position. For a still target, f is past minus target and the result is target + (past -
        // target)·e^(-speed·time): moving from 0 toward 10 with speed 0.5 and time 0.05 gives
        // about 0.25.
        float f = pastPosition - pastTargetPosition + (targetPosition - pastTargetPosition) / (speed * time);
        float resPos= targetPosition - (targetPosition - pastTargetPosition) / (speed * time) + f * Mathf.Exp(-speed * time);
        return resPos;
    }

     Vector3 SmoothApproach( Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float speed){
        float t = Time.deltaTime * speed;
        
        // Uses the same closed form as SuperSmoothLerp, with speed folded into t =
        // deltaTime·speed; v is the target's movement scaled by 1/t.
        Vector3 v = (targetPosition - pastTargetPosition) / t;
        Vector3 f = pastPosition - pastTargetPosition + v;
        Vector3 resPos= targetPosition - v + f * Mathf.Exp(-t);

        return resPos;
     }
 
public void PlayShake()
{
    // Stops any shake already running so that two never stack; this also stops every other
    // coroutine on this component.
    StopAllCoroutines();
    StartCoroutine("Shake");
}
 
IEnumerator Shake () {
    
    float elapsed = 0.0f;
    
    Vector3 originalCamPos = follower.position;
    
    // The shake lasts shakeDuaration seconds of scaled game time.
    while (elapsed < shakeDuaration) {
        
        elapsed += Time.deltaTime;          
        
        float percentComplete = elapsed / shakeDuaration;         
        // damper stays at 1 for the first 75% and then falls linearly to 0. At 87.5%, 4·0.875−3 =
        // 0.5, so damper is 0.5.
        float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
        
        // map value to [-0.5, 0.5]
        float x = Random.value * 1.0f - 0.5f;
        float y = Random.value * 1.0f - 0.5f;
        x *= shakeAmount * damper;
        y *= shakeAmount * damper;

        // Offsets are added to the current, already shaken position, so they build up from frame
        // to frame, while z stays pinned to its value at the start.
        x+=follower.position.x;
        y+=follower.position.y; 
        follower.position = new Vector3(x, y, originalCamPos.z);
        
        yield return null;
    }
    
    // Puts the camera back exactly where the shake began, removing the built-up offset.
    follower.position = originalCamPos;
}
 
public float shakeAmount=0.7f;
public float shakeDuaration=0.7f;
   

    
}
