/*
 * Spins a pickup. When the Player or PlayerRush touches it, it stops spinning, is parked at the
 * world origin and calls PlayerController to activate rush; unlike the coin and weapon pickups, it
 * plays no sound here.
 */
using UnityEngine;
public class rush 
: MonoBehaviour {

	Transform obj;
    float speed = 130.0f;
    bool rotate=true;

    void OnEnable () 
    {
        rotate=true;
    }

    // Use this for initialization
    void Start () 
    {
		obj=gameObject.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	     if(rotate)
         {
             obj.Rotate(0,speed*Time.deltaTime,0);
         }
	}

    void OnTriggerEnter(Collider other) 
        {
            if ((other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("PlayerRush")))
            {

                rotate=false;
                
                obj.position=Vector3.zero;

                PlayerController.current.ActivateRush();
            }
        }
    
}
