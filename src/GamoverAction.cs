/*
 * Plays an enemy's catch animation the first time the Player enters its trigger, stopping its
 * WalkEnemy walk first if it has one. The collided flag blocks repeats and is cleared on disable
 * so a reused enemy can catch again.
 */
using UnityEngine;

public class GamoverAction : MonoBehaviour
{
	
	 Animator anim;
     bool collided;
    void Awake ()
    {
    	anim=gameObject.GetComponent<Animator>();
    }


    void OnDisable()
    {
        collided=false;
    }

    public void ActiveEnemyGamoverAction()
    {
        if(gameObject.GetComponent<WalkEnemy>()!=null)
        {
            gameObject.GetComponent<WalkEnemy>().StopWalkEnemy();
        }

    	anim.SetTrigger("catch");
    }

    void OnTriggerEnter(Collider other) 
    {
        if(collided)
        {
            return;
        }

        if (other.gameObject.CompareTag("Player"))
        {
            
           collided=true;
           ActiveEnemyGamoverAction();

        }
    }
}
