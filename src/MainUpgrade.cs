using UnityEngine;

/// <summary>
/// Shared by the upgrade panels, which show money right after BuyF changed the saved Money, so it
/// is always the saved value.
/// </summary>
public static class MainUpgrade
{
    public static int money
    {
        get { return PlayerPrefs.GetInt("Money"); }
    }
}
