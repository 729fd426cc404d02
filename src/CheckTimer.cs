using System;
using UnityEngine;

/// <summary>
/// Waits measured in minutes from a saved start time.
/// </summary>
public class CheckTimer : MonoBehaviour
{
    public static CheckTimer current;

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// True once the given minutes have passed since last; a never-saved time has always passed.
    /// </summary>
    public bool Check(DateTime last, int minutes)
    {
        return DateTime.Now >= last.AddMinutes(minutes);
    }

    public TimeSpan GetTimeLeft(DateTime start, int minutes)
    {
        return start.AddMinutes(minutes) - DateTime.Now;
    }

    /// <summary>
    /// True when the time is up, so a zero start counts as expired.
    /// </summary>
    public bool IfTimeLeft(DateTime start, int minutes)
    {
        return GetTimeLeft(start, minutes) <= TimeSpan.Zero;
    }
}
