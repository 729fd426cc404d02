using UnityEngine;

/// <summary>
/// Inspector settings: the landscape camera size and whether saved ownership is cleared at start.
/// </summary>
public class Settings : MonoBehaviour
{
    public static Settings current;
    public static float cameraLandscapeSize = 8f;

    public bool deleteSave;

    void Awake()
    {
        current = this;
    }

    public bool DeleteSave()
    {
        return deleteSave;
    }
}
