using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen: it shows the localized loading and skip texts and opens the main menu on a
/// tap, the back key, or when the loading time is over.
/// </summary>
public class Intro : MonoBehaviour
{
    public static Intro current;
    public Text loadingText;
    public Text skipText;
    public float loadingTime = 3f;

    void Awake()
    {
        current = this;
    }

    void Start()
    {
        loadingText.text = LanguageManager.current.IntroLoadingText;
        skipText.text = LanguageManager.current.IntroSkipText;
        AndroidBackButton.current.AddWindow(this);
        Invoke("ActivateMenu", loadingTime);
    }

    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            ActivateMenu();
        }
    }

    public void ActivateMenu()
    {
        CancelInvoke();
        AndroidBackButton.current.RemoveFromEscapeList(this);
        gameObject.SetActive(false);
        GuiManager.current.mainMenu.SetActive(true);
    }

    public void EscapeClose()
    {
        ActivateMenu();
    }
}
