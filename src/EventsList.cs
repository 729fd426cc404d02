/*
 * EventsStorage pairs a card prefab with two sort priorities; EventsList holds an index into that
 * array, copied priorities and the spawned card's index.
 */
using UnityEngine;

[System.Serializable]
public class EventsStorage
{
    public GameObject eventElement;
    public int priority1;
    public int priority2;
}

[System.Serializable]
public class EventsList
{
    public int eventElement;
    public int priority1;
    public int priority2;
    public int posInDestroyArray;
}
