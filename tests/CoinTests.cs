/*
 * Checks the coin rewards of the Menu buttons and the game-over panel: the Coin text, the amount
 * saved under CoinManager.coinKey, and the ad request each button makes. Video rewards pay at once
 * for the Unity player, but on an Android channel they wait for an onAdClick 101 answer. Only the
 * most recent waiting request is paid.
 */
using UnityEngine;
using Xunit;
using static Player;

public class CoinTests
{
    [Theory]
    [InlineData(null, null)]
    [InlineData("oppo", "UShowInterstitialAd(1)")]
    public void Free_200_coins_pay_at_once_and_ask_for_an_interstitial(string channel, string request)
    {
        Start(channel, "wait 2");
        AndroidJavaObject.Calls.Clear();
        string output = Run("click GetFreeCoins");
        Assert.Equal("200", Text("Coin"));
        Assert.Equal(200, SavedCoins);
        Assert.Contains("Sound SuccessSound", output);
        // Besides paying 200, GetFreeCoins must set the x2 coins flag to 1.
        Assert.Equal(1, PlayerPrefs.GetInt(DataManager.x2CoinsKey));
        Assert.False(Shown("FreeCoins"));
        Assert.Contains("AdShowRequest_Unity", output);
        Assert.Equal(request == null ? new string[0] : new[] { request }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void Free_coins_off_hides_them_and_asks_for_an_interstitial_without_coins()
    {
        Start("oppo", "wait 2");
        Run("click GetFreeCoinsOff");
        Assert.Equal("0", Text("Coin"));
        Assert.False(Shown("FreeCoins"));
        Assert.Contains("UShowInterstitialAd(1)", AndroidJavaObject.Calls);
    }

    [Fact]
    public void Free_1000_coins_by_video_pay_at_once_as_the_Unity_player()
    {
        Start(null, "wait 2", "click FreeCoinsByVedio");
        Assert.Equal("1000", Text("Coin"));
        Assert.Equal(1000, SavedCoins);
    }

    [Fact]
    public void Free_1000_coins_by_video_pay_once_when_the_Android_side_answers()
    {
        Start("oppo", "wait 2", "click FreeCoinsByVedio");
        Assert.Contains("UShowReward(101)", AndroidJavaObject.Calls);
        Assert.Equal("0", Text("Coin"));
        Run("send SDKManager onAdClick 101");
        Assert.Equal("1000", Text("Coin"));
        // A second answer with nothing waiting must not pay again, so the saved total stays 1000.
        Run("send SDKManager onAdClick 101");
        Assert.Equal(1000, SavedCoins);
    }

    [Fact]
    public void Game_over_counts_a_game_and_doubles_the_runs_coins()
    {
        // Each opening of game over counts one game in curLevels, so a second opening makes it 2.
        Start(null, "wait 2", "click OpenGameOver");
        Assert.Equal(1, PlayerPrefs.GetInt("curLevels"));
        Run("click TwoCoinsByVedio");
        Assert.Equal("150", Text("Coin"));
        Assert.Equal(150, SavedCoins);
        Run("click GameOverClose", "click OpenGameOver");
        Assert.Equal(2, PlayerPrefs.GetInt("curLevels"));
    }

    [Fact]
    public void The_reward_goes_only_to_the_latest_request()
    {
        // Both reward buttons wait on slot 101. The later TwoCoinsByVedio replaces the free-coins
        // request, so the first answer pays 150 and the second answer pays nothing, never the
        // 1000.
        Start("oppo", "wait 2", "click OpenGameOver", "click FreeCoinsByVedio", "click TwoCoinsByVedio");
        Assert.Equal("0", Text("Coin"));
        Run("send SDKManager onAdClick 101", "send SDKManager onAdClick 101");
        Assert.Equal("150", Text("Coin"));
    }
}
