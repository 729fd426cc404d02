using UnityEngine;

/// <summary>
/// The runner: it moves forward along z while a run or the tutorial is on, and changes between
/// three lanes.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController current;

    public float speed = 10f;
    public float rushSpeed = 25f;
    public float rushTime = 3f;
    public float laneWidth = 3f;
    /// <summary>
    /// How far one drag step moves the player sideways.
    /// </summary>
    public float dragStep = 0.2f;

    int lane;
    float currentSpeed;
    float startX;
    Vector3 startPosition;

    void Awake()
    {
        current = this;
        currentSpeed = speed;
        startPosition = transform.position;
    }

    void Update()
    {
        GameManager.GameMenu menu = GameManager.current.GetCurrentGameMenu();
        if (menu == GameManager.GameMenu.Run || menu == GameManager.GameMenu.Tutorial)
        {
            transform.position += Vector3.forward * currentSpeed * Time.deltaTime;
        }
    }

    /// <summary>
    /// A zombie in a run or the tutorial: a rushing player kills it, else it ends the run.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        GameManager.GameMenu menu = GameManager.current.GetCurrentGameMenu();
        if (!other.CompareTag("Enemy") || (menu != GameManager.GameMenu.Run && menu != GameManager.GameMenu.Tutorial))
        {
            return;
        }
        if (gameObject.CompareTag("PlayerRush"))
        {
            other.GetComponent<EnemyHealth>().Kill(true);
        }
        else
        {
            GameManager.current.GameOver(other.transform);
        }
    }

    /// <summary>
    /// A new run starts from the start position, in the middle lane.
    /// </summary>
    public void ResetPosition()
    {
        lane = 0;
        transform.position = startPosition;
    }

    public void PlayerMoveLeft()
    {
        if (lane > -1)
        {
            lane--;
            SetX(lane * laneWidth);
        }
    }

    public void PlayerMoveRight()
    {
        if (lane < 1)
        {
            lane++;
            SetX(lane * laneWidth);
        }
    }

    public void TutorialMove(bool left)
    {
        if (left)
        {
            PlayerMoveLeft();
        }
        else
        {
            PlayerMoveRight();
        }
    }

    public void MovePlayerXStart()
    {
        startX = transform.position.x;
    }

    public void MovePlayerXPosition(bool right)
    {
        SetX(transform.position.x + (right ? dragStep : -dragStep));
    }

    public void SetPlayerToStartXPosition()
    {
        SetX(startX);
    }

    void SetX(float x)
    {
        Vector3 p = transform.position;
        p.x = x;
        transform.position = p;
    }

    public float GetPlayerZPosition()
    {
        return transform.position.z;
    }

    /// <summary>
    /// For rushTime seconds the player runs faster and is tagged "PlayerRush".
    /// </summary>
    public void ActivateRush()
    {
        gameObject.tag = "PlayerRush";
        currentSpeed = rushSpeed;
        CancelInvoke();
        Invoke("StopRush", rushTime);
    }

    void StopRush()
    {
        gameObject.tag = "Player";
        currentSpeed = speed;
    }
}
