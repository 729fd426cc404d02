/*
 * Tracks an enemy's hit points and runs its death. TakeDamage and Kill both end in Death, which
 * flings the rigidbody, fires the death animation, adds score and schedules DisableEnemy half a
 * second later. isDead makes every entry point a no-op after the first death until OnEnable
 * revives the enemy for reuse.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int startingHealth = 100;           // The amount of health the enemy starts the game with.
    public int currentHealth;                   // The current health the enemy has.
    public int scoreValue = 10;


    bool isDead;                                                // Whether the enemy is dead.
    Rigidbody rgb;
    WalkEnemy walkEnemy;

    Vector3 force;
    Vector3 rotforce;
    Vector3 rothitParticles;
    BoxCollider coll;

   Vector3 eulerAngleVelocity;


    Animator anim; 

    void Awake ()
    {
        coll=GetComponent<BoxCollider>();
        // The rigidbody may be on this object or on a child; both the death force and the final
        // reset act on it.
        rgb =GetComponentInChildren<Rigidbody>();
		anim = gameObject.GetComponent<Animator> ();
        walkEnemy= gameObject.GetComponent<WalkEnemy>();
       
        currentHealth = startingHealth;

        rothitParticles=new Vector3(0,180,0);
        force=new Vector3(0,100,500);
    }

    void OnEnable()
    {
        // Every enable restores health to 100, overriding any inspector value of startingHealth.
        startingHealth = 100;
        currentHealth=startingHealth;
        coll.enabled=true;
        if(anim != null)
        {
            anim.enabled=true;
        }
        isDead=false;

    }

    public void TakeDamage (int amount, Vector3 hitPoint)
    {
         if(isDead)
            return;

        AudioManager.current.PlayZombiHitSoundSound ();

        // Example: from 100, three hits of 40 leave 60, then 20, then -20, and only the third hit
        // triggers Death.
        currentHealth -= amount;

        ObjectPool.current.GetPooledObject(4,3,transform.position,rothitParticles);

        if(currentHealth <= 0)
        {
            
            Death (true);
        }
    }

    public void Kill(bool needsound)
    {
         if(isDead)
            return;

        currentHealth=0;

        // Passing false kills silently, skipping both the hit sound and the death sound.
        if(needsound==true)
        {
            AudioManager.current.PlayZombiHitSoundSound ();
        }
        Death(needsound);
    }

   

    void Death (bool needsound)
    {
        // The enemy is dead.
        isDead = true;

        // Disable the collider so shots can pass through it.
        coll.enabled = false;

        if(needsound==true)
        {
            AudioManager.current.PlayZombiDeathSoundSound ();
        }
        // Tell the animator that the enemy is dead.

        rgb.AddForce(force, ForceMode.Impulse);
        
        if(anim != null)
        {
            anim.SetTrigger(anim_death);
        }
        

        // Add the score to the player for killing it.
        GameManager.current.UpdateScore();

        // The half-second delay lets the impulse and the death animation play before the body is
        // parked and stopped.
        Invoke("DisableEnemy",0.5f);
    }

    void DisableEnemy()
    {
         ObjectPool.current.GetPooledObject(4,0,transform.position,Vector3.zero);
        // The enemy is parked at the world origin rather than deactivated, and its rigidbody's
        // velocity, spin and rotation are cleared so it comes back still.
        gameObject.transform.position=Vector3.zero;
        
        if(anim != null)
        {
            anim.enabled=false;
        }

        if(walkEnemy != null)
        {
            walkEnemy.StopWalkEnemy();
        }

        rgb.velocity=Vector3.zero;
         rgb.angularVelocity=Vector3.zero;

           rgb.rotation=Quaternion.identity;
       
    }


    static readonly int anim_death=Animator.StringToHash("death");
}
