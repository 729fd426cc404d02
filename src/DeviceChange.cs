/*
 * Tracks the device's upright orientation. Awake takes the current one if it is upright, else
 * keeps Portrait. Update polls every frame and raises the event once for each change to another
 * upright value.
 */
using System;
using UnityEngine;

/// <summary>
/// Raises OnOrientationChange when the device turns to another upright orientation; lying flat
/// or unknown keeps the last one.
/// </summary>
public class DeviceChange : MonoBehaviour
{
    public static event Action<DeviceOrientation> OnOrientationChange;
    public static DeviceChange current;

    DeviceOrientation orientation = DeviceOrientation.Portrait;

    void Awake()
    {
        current = this;
        if (IsUpright(Input.deviceOrientation))
        {
            orientation = Input.deviceOrientation;
        }
    }

    void Update()
    {
        DeviceOrientation now = Input.deviceOrientation;
        if (IsUpright(now) && now != orientation)
        {
            orientation = now;
            // The check is needed because the event is null when nobody has subscribed.
            if (OnOrientationChange != null)
            {
                OnOrientationChange(orientation);
            }
        }
    }

    static bool IsUpright(DeviceOrientation o)
    {
        return o == DeviceOrientation.Portrait || o == DeviceOrientation.PortraitUpsideDown
            || o == DeviceOrientation.LandscapeLeft || o == DeviceOrientation.LandscapeRight;
    }

    public DeviceOrientation GetOrientation()
    {
        return orientation;
    }
}
