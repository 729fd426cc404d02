using System;

/// <summary>
/// A language the inspector can force instead of the device's; only entries with force set apply.
/// </summary>
[Serializable]
public class SysLanguage
{
    public bool force;
    public string sysLanguage;
}
