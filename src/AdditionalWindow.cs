/*
 * Serializable group of UI references for one window: its root object, button objects, music and
 * sound switches, and credit and version labels; it has no logic of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AdditionalWindow
{
    public GameObject main;
    public GameObject logo;
    public GameObject mail;
    public GameObject like;
    public GameObject share;
    public GameObject play;
    public GameObject rate;
    public GameObject rateBig;
    public GameObject shop;
    public GameObject shopBig;
    public GameObject shopTv;
    public GameObject restore;
    public GameObject restoreBig;
    public SwitchebleSpriteButtons  music;
    public SwitchebleSpriteButtons sound;
    public Text credits;
    public Text version;
}
