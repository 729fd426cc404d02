/*
 * Serializable set of references for one menu: its root, three button objects, two score images
 * and two text labels.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable ]
public class GOMenu    {

    public GameObject main;
    public GameObject play;
    public GameObject share;
    public GameObject rate;

    public Image score;
    public Image world_score;

    public Text best_score_text;
    public Text world_score_text;

}
