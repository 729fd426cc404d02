/*
 * Shows a daily reward label and button, reading its event index from the first character of the
 * GameObject's name. CheckTimeToGo picks one of two states from the time since the last daily
 * gift: a ready text with the button shown, or a countdown with the button hidden. It runs on
 * Start and again each time the app regains focus, so the countdown does not tick between those
 * calls. Push plays a click sound and activates the event with the stored index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyEvent : MonoBehaviour
{
    public Button _button;
    public Text _text;
    private string firstPartText;
    private string secondPartText = string.Empty;

    private int num;
    private Vector3 oldPos;
    private Vector2 oldSize;

    private string sysLanguage;

    void Start ()
    {
        _text.font = LanguageManager.current.mainFont;
        sysLanguage = LanguageManager.current.sysLanguage;

        // English and every unlisted language move the label down 21 units; the seven listed
        // languages keep its position.
        switch (sysLanguage)
        {
            case "Russian": case "Spanish": case "German": case "French":
            case "Portuguese": case "Italian": case "Japanese":
                break;
            case "English":
                Vector3 p = _text.GetComponent<RectTransform>().localPosition;
                p.y = p.y - 21f;
                _text.GetComponent<RectTransform>().localPosition = p;
                break;
            default:
                Vector3 pos = _text.GetComponent<RectTransform>().localPosition;
                pos.y = pos.y - 21f;
                _text.GetComponent<RectTransform>().localPosition = pos;
                break;
        }

        // The name must start with a digit or Int32.Parse throws; a name like "3Gift" gives index
        // 3.
        num = Int32.Parse(name.Substring(0, 1));
        firstPartText = LanguageManager.current.eventText[num, 0];

        // The position is captured after the language shift, so restoring it in the ready state
        // keeps that shift.
        oldPos = _text.GetComponent<RectTransform>().localPosition;
        oldSize = _text.GetComponent<RectTransform>().sizeDelta;

        CheckTimeToGo();
    }

    public void Push()
    {
        AudioManager.current.PlayButton();
        EventManager.current.ActivateEvent(num, 0);
    }

    private void CheckTimeToGo()
    {
        if (CheckTimer.current.Check(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer))
        {
            // Column 2 holds the ready text; column 0 is the countdown prefix and column 1 the
            // Japanese suffix.
            _text.text = LanguageManager.current.eventText[num, 2];
            _text.GetComponent<RectTransform>().localPosition = oldPos;
            _text.GetComponent<RectTransform>().sizeDelta = oldSize;
            _button.gameObject.SetActive(true);
        }
        else
        {
            switch (sysLanguage)
            {
                case "Japanese":
                    TimeSpan timeSpan = CheckTimer.current.GetTimeLeft(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer);

                    // TimeSpan.Hours drops whole days. A time left of 2h 5m gives "2:05", and
                    // anything at or under one minute gives "01".
                    if (timeSpan.TotalMinutes <= 1)
                        secondPartText = "01" + LanguageManager.current.eventText[num, 1];
                    else
                        secondPartText = timeSpan.Hours.ToString() + ":" + timeSpan.Minutes.ToString("00") + LanguageManager.current.eventText[num, 1];

                    _text.text = firstPartText + secondPartText;
                    Vector3 p = _text.GetComponent<RectTransform>().localPosition;
                    p.x = 0f;
                    _text.GetComponent<RectTransform>().localPosition = p;
                    // Widens the label to 1400 and keeps its current height.
                    _text.GetComponent<RectTransform>().sizeDelta = new Vector2(1400, _text.GetComponent<RectTransform>().rect.height);
                    _button.gameObject.SetActive(false);

                    break;
                default:
                    TimeSpan timeSpanDefault = CheckTimer.current.GetTimeLeft(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer);

                    // Minutes are not zero-padded here, so 2h 5m gives "2H 5M".
                    if (timeSpanDefault.TotalMinutes <= 1)
						secondPartText = "0H 1M";
					else
						secondPartText = timeSpanDefault.Hours.ToString() + "H " + timeSpanDefault.Minutes.ToString() + "M"; 

                    _text.text = firstPartText + secondPartText;
                    Vector3 pos = _text.GetComponent<RectTransform>().localPosition;
                    pos.x = 0f;
                    _text.GetComponent<RectTransform>().localPosition = pos;
                    _text.GetComponent<RectTransform>().sizeDelta = new Vector2(1400, _text.GetComponent<RectTransform>().rect.height);
                    _button.gameObject.SetActive(false);
                    break;
            }
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Losing focus does nothing; only regaining it refreshes the label.
        if (focusStatus)
        {
            CheckTimeToGo();
        }
    }
}
