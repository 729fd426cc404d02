/*
 * Spins the object about Y at 130 degrees per second; a Player or PlayerRush touch stops it, moves
 * it to the origin and starts slow motion.
 */
using UnityEngine;

public class BulletTime : MonoBehaviour
{
    Transform obj;
    float speed = 130;
    bool rotate = true;    

    void OnEnable()
    {
        // Re-enabling the object restarts the spin.
        rotate = true;
    }

    void Start()
    {
        obj = gameObject.GetComponent<Transform>();
    }
    
    void Update()
    {
        if (rotate)
        {
            obj.Rotate(0,speed * Time.deltaTime, 0);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("PlayerRush"))
        {
            rotate = false;
            obj.position = Vector3.zero;
            SlowMotion.current.ActiveBulletTime();
        }
    }
}
