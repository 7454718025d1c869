using System;

/// <summary>
/// The player's saved data (TVgamedata.dat): the login, the device and Facebook account with
/// their derived passwords, the first-time hint bits and the option switches.
/// </summary>
[Serializable]
public class TVGameData
{
    public int LoginType;
    public string LoginID = string.Empty;
    public string LoginPassword = string.Empty;
    public string UserName = string.Empty;
    public string Email = string.Empty;
    public bool FBLoggedIn;
    public string AccountID = string.Empty;
    public string AccountPassword = string.Empty;
    public string DeviceID = string.Empty;
    public string DevicePassword = string.Empty;
    public int Hints1;
    public int Hints2;
    public int Hints3;
    public bool soundflag = true;
    public bool musicflag = true;
    public bool autopins = true;
    public int criticalurl;
    public string lasturl = string.Empty;
}
