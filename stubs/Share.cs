// Stand-in for the native sharing plug-in: the device's share sheet.
using UnityEngine;

public static class Share
{
    public static void CallShare(string text, string subject, string url)
    {
        Debug.Log("[share sheet] opens: \"" + text + "\" \"" + subject + "\" " + url);
    }
}
