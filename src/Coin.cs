/*
 * Spins a pickup around its vertical axis. When the Player or PlayerRush touches it, it stops
 * spinning, plays the coin sound, adds one coin and is parked at the world origin. OnEnable
 * restores spinning so a reused coin spins again.
 */
using UnityEngine;
public class Coin 
: MonoBehaviour {

	Transform coin;
    float speed = 130.0f;
    bool rotate=true;

    void OnEnable () 
    {
        rotate=true;
    }

    // Use this for initialization
    void Start () 
    {
		coin=gameObject.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	     if(rotate)
         {
             coin.Rotate(0,speed*Time.deltaTime,0);
         }
	}

    void OnTriggerEnter(Collider other) 
        {
            if ((other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("PlayerRush")))
            {

                rotate=false;

                AudioManager.current.PlayCoin();

                GameManager.current.IncCoins(1);
                

                coin.position=Vector3.zero;
            }
        }
    
}
