using UnityEngine;

/// <summary>
/// Per-enemy data; startSound picks the AudioManager start sound played when the enemy starts
/// walking, 0 for none.
/// </summary>
public class Data : MonoBehaviour
{
    public int startSound;
}
