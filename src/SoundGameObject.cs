/*
 * Plays a clip through AudioManager delay seconds after this object enters a StartTrigger
 * collider.
 */
using UnityEngine;

public class SoundGameObject : MonoBehaviour {

    public float delay;
    public AudioClip au;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("StartTrigger"))
        {
            Invoke("Play", delay);
        }
    }

    void Play()
    {
        // Clears duplicate pending plays.
        CancelInvoke();
        AudioManager.current.PlayReferenceSound(au);
    }

}
