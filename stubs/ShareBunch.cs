// Stand-in for the phone's share sheet: prints the text that the share sheet would get.
using UnityEngine;

public class ShareBunch
{
    static ShareBunch instance;

    public static ShareBunch GetInstance()
    {
        if (instance == null)
        {
            instance = new ShareBunch();
        }
        return instance;
    }

    public void ShareText(string text)
    {
        Debug.Log("[share] " + text);
    }
}
