using UnityEngine;

/// <summary>
/// Bullet time: the game slows down and the camera's red overlay shows, both undone after a set
/// time.
/// </summary>
public class SlowMotion : MonoBehaviour
{
    public static SlowMotion current;

    public float slowTimeScale = 0.5f;
    /// <summary>
    /// Counted in slowed game time.
    /// </summary>
    public float duration = 3f;

    void Awake()
    {
        current = this;
    }

    public void ActiveBulletTime()
    {
        CancelInvoke();
        Time.timeScale = slowTimeScale;
        CameraMain.current.ActiveBulletTime();
        Invoke("DeactivateBulletTime", duration);
    }

    void DeactivateBulletTime()
    {
        Time.timeScale = 1f;
        CameraMain.current.red.SetActive(false);
    }
}
