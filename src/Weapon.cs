/*
 * Spins a weapon pickup. On contact it plays the pickup sound, hands its weapon number to
 * PlayerShooting and is parked at the origin, passing true for a Player touch and false for a
 * PlayerRush touch. OnEnable restarts the spin for reuse.
 */
using UnityEngine;
public class Weapon 
: MonoBehaviour {

	Transform weapon;
    int num;
    float speed = 130.0f;
    bool rotate=true;

    void OnEnable () 
    {
        rotate=true;
    }

    // Use this for initialization
    void Start () 
    {
		weapon=gameObject.GetComponent<Transform>();
        // The weapon number is the first character of the object's name, so "3Rifle" gives 3; a
        // name that does not start with a digit makes int.Parse throw.
        num=int.Parse(gameObject.name.Substring(0,1));
	}
	
	// Update is called once per frame
	void Update () 
    {
	     if(rotate)
         {
             weapon.Rotate(0,speed*Time.deltaTime,0);
         }
	}

    void OnTriggerEnter(Collider other) 
        {
            if (other.gameObject.CompareTag("Player"))
            {

                rotate=false;

                AudioManager.current.PlayWeapon();

                PlayerShooting.current.AddWeapon(num,true);
                
                weapon.position=Vector3.zero;
            }
            if (other.gameObject.CompareTag("PlayerRush"))
            {

                rotate=false;

                AudioManager.current.PlayWeapon();
                
                PlayerShooting.current.AddWeapon(num,false);

                weapon.position=Vector3.zero;
            }
        }
    
}
