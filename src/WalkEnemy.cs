/*
 * Moves an enemy in a straight line along its facing. SetVariables computes the velocity, a
 * StartTrigger contact schedules SimulateMove after startTime, and a StopTrigger, Player contact
 * or StopWalkEnemy halts it. Whenever an Animator was assigned, the idle flag tracks whether the
 * enemy is moving.
 */
using UnityEngine;

public class WalkEnemy : MonoBehaviour
{
	public Transform enemy;
    public Rigidbody rgb;
    public Animator anim;

    Vector3 velocity; 
    public float speed;
    public float startTime;
    int startSoundType=0;

    bool started=false;

   static readonly int anim_idle=Animator.StringToHash("idle");

    bool firstStart=true;
    bool ifAnimatorExist=true;
     
    void OnEnable () 
    {
        // The Data lookup and the Animator check run only on the first enable; ifAnimatorExist is
        // never set back to true, so an Animator assigned later is ignored.
        if(firstStart)
        {
            firstStart=false;
            startSoundType=gameObject.GetComponent<Data>().startSound;

            if(anim==null)
            {
                ifAnimatorExist=false;
            }

             if(ifAnimatorExist)
            {
                anim.enabled=true;
                anim.SetBool(anim_idle,true);
            }

            rgb.velocity=Vector3.zero;
        }
        else
        {
             if(ifAnimatorExist)
            {
              
                anim.SetBool(anim_idle,true);
            }

            rgb.velocity=Vector3.zero;
        }
    }

    void OnDisable()
    {
        StopWalkEnemy();
    }

	void OnTriggerEnter(Collider other) 
    {
    	if (other.gameObject.CompareTag ("StopTrigger")) 
        {
            if(ifAnimatorExist)
            {
            	anim.SetBool(anim_idle,true);
            }
			rgb.velocity=Vector3.zero;
    	}

    	// started lets StartTrigger fire once per walk until StopWalkEnemy clears it, and a speed
    	// of zero never schedules a move.
    	if(started==false && other.gameObject.CompareTag ("StartTrigger"))
    	{
            started=true;
    		if(speed!=0)
    		{
    			Invoke ("SimulateMove", startTime);
    		}
    		
    	}

        if (other.gameObject.CompareTag ("Player")) 
        {
            StopWalkEnemy();
        }
	}

    void SimulateMove()
    {
        // CancelInvoke drops every pending Invoke on this component.
        CancelInvoke();

        if(ifAnimatorExist)
         {
            anim.SetBool(anim_idle,false);
         }

        rgb.velocity=velocity;

        PlayStartSound();
    }

    public void SetVariables(float sp, float stTime)
    {
        speed=sp;
        float ang=enemy.eulerAngles.y;

        // The velocity lies on the XZ plane along the enemy's yaw: at 90 degrees with sp 3 it is
        // (3,0,0), and at 0 degrees it is (0,0,3).
        float s=Mathf.Sin(Mathf.Deg2Rad*ang);
        float c=Mathf.Cos(Mathf.Deg2Rad*ang);

        float H=s*sp;
        float V=c*sp;

        velocity=new Vector3(H,0,V);
        startTime=stTime;
    } 

    void PlayStartSound()
    {
        if(startSoundType!=0)
        {
            AudioManager.current.PlayStartSound(startSoundType);
        }
    }

    public void StopWalkEnemy()
    {
        CancelInvoke();

        started=false;

        // The idle flag is skipped while the Animator reports that it is not initialized.
        if(ifAnimatorExist && anim.isInitialized)
        {
            anim.SetBool(anim_idle,true);
        }

        velocity=Vector3.zero;
        rgb.velocity=Vector3.zero;

        // Zeroing speed and startTime means a later StartTrigger does nothing until SetVariables
        // runs again.
        startTime=0f;
        speed=0f;
    }
}
