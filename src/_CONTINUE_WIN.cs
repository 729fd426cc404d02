/*
 * Serializable group of references for one window: an image, a count label and five related
 * GameObjects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class _CONTINUE_WIN
{
    public Image continue_image;
    public Text continue_count;
    public GameObject continue_pay;
    public GameObject continue_big;
    public GameObject continue_no;
    public GameObject continue_no_big;
    public GameObject continue_rewarded_video;
  

}
