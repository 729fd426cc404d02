/*
 * Keeps the follower 30 units behind the Player on z once SetTarget has found it. StopMove and
 * StartMove gate the movement, and Reset returns the follower to its start position.
 */
using UnityEngine;
 
public class Destroyer : MonoBehaviour
{
	public static Destroyer current;
	public Transform target;
	public Transform follower;
    Vector3 offset=new Vector3(0,0,-30);
    
    Vector3 newPos;
    Vector3 startPos;
    bool canMove;

    void Awake()
     {
        current=this;
     }

    void Start () 
    {
        startPos=follower.position;
        canMove=true;
	}

    public void SetTarget()
    {
        target=null;
        target=GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void StopMove()
    {
        canMove=false;
    }

    public void StartMove()
    {
        canMove=true;
    }

	// Update is called once per frame
	void LateUpdate ()
    {  
		if (canMove && target!=null)
		{
            newPos=follower.position;
            // Mathf.Lerp clamps the factor 5 to 1, so z snaps to target z minus 30 every frame: a
            // target at z 100 puts the follower at 70.
            newPos.z = Mathf.Lerp(follower.position.z, target.position.z+offset.z, 5f);
			follower.position =newPos;
		}
        
	}


    public void Reset()
    {
        follower.position=startPos;
    }
     
}
