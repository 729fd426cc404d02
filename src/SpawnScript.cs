using UnityEngine;

/// <summary>
/// The level's layout: its length in ladder pieces, and the tutorial stretch whose two hint
/// points show the tutorial's stages as the player passes them.
/// </summary>
public class SpawnScript : MonoBehaviour
{
    public static SpawnScript current;
    public int ladderSize = 5;
    /// <summary>
    /// Distances from the tutorial's start at which the hints show.
    /// </summary>
    public float[] tutorialHintPoints = { 10f, 40f };

    bool tutorialRun;
    int nextHint;
    float tutorialStartZ;

    void Awake()
    {
        current = this;
    }

    public int GetLadderSize()
    {
        return ladderSize;
    }

    public void TutorialStart()
    {
        tutorialRun = true;
        nextHint = 0;
        tutorialStartZ = PlayerController.current.GetPlayerZPosition();
    }

    void Update()
    {
        if (tutorialRun && nextHint < tutorialHintPoints.Length
            && PlayerController.current.GetPlayerZPosition() - tutorialStartZ >= tutorialHintPoints[nextHint])
        {
            nextHint++;
            Tutorial.current.TurorialStart();
        }
    }

    public void TutorialDone()
    {
        tutorialRun = false;
    }
}
