/*
 * Plays the best-score sound whenever enabled; DisableHi hides it again.
 */
using UnityEngine;

public class DisableHiScore : MonoBehaviour {
  
    void OnEnable()
    {
        AudioManager.current.PlayBestSocreSound();
    }
    public void DisableHi()
    {
        gameObject.SetActive(false);
    }
}
