/*
 * Normal and pressed sprites for the on and off states, with their button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SwitchebleSpriteButtons {

    public Sprite soundOnNormal;
    public Sprite soundOnPressed;
    public Sprite soundOffNormal;
    public Sprite soundOffPressed;
    public Button _button;
}
