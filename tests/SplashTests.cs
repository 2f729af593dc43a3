/*
 * Checks the start of the example. The splash gives way to the Menu within two seconds and leaves
 * SDKManager as a kept object. For an Android channel, the start event goes out only as the Menu
 * appears, between 0.9 and 1.1 seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class SplashTests
{
    [Fact]
    public void Splash_goes_to_Menu_and_keeps_only_SDKManager()
    {
        string shown = Start(null, "wait 2", "show");
        Assert.Contains("Coin: Text \"0\"", shown);
        Assert.Contains("GetFreeCoins: Button interactable", shown);
        Assert.False(Shown("LoadScence"));
        Assert.True(Shown("SDKManager"));
        // The object in the scene and the one GetInstance returns must be the same SDKManager.
        Assert.Same(Object.FindObjectOfType<SDKManager>(), SDKManager.GetInstance());
        Assert.Empty(AndroidJavaObject.Calls);
    }

    [Fact]
    public void Android_player_sends_the_start_event_as_Menu_loads()
    {
        Start("oppo", "wait 0.9");
        Assert.False(Shown("Coin"));
        Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith("UTdEvent"));
        Run("wait 0.2");
        Assert.True(Shown("Coin"));
        Assert.Equal("UTdEvent(GameEvent_启动游戏, 启动游戏:StartGame)", AndroidJavaObject.Calls.Single(c => c.StartsWith("UTdEvent")));
    }
}
