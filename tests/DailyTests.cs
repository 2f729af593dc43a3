/*
 * Checks the daily goal panel. Each finished game, that is game over opened and closed, advances
 * every goal, and a reached goal can be claimed once for its coins. A claim opens a reward panel
 * with a 3-second countdown and a five-times option. A saved day other than today clears progress
 * and claims, and AfterGames builds the state most of these checks start from.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class DailyTests
{
    /// <summary>The Menu after that many finished games, with the daily panel open again.</summary>
    static void AfterGames(int games)
    {
        // The daily panel is up when the Menu loads, so it is closed before the games are played
        // and opened again afterwards.
        Start(null, "wait 2", "click DailyClose");
        for (int i = 0; i < games; i++) Run("click OpenGameOver", "click GameOverClose");
        Run("click OpenDaily");
    }

    [Fact]
    public void Each_game_moves_every_goal()
    {
        AfterGames(1);
        // After one game, goal 0 is claimable while goal 1 reads 1 / 3 with a fill of about 0.33.
        // Clicking the unmet goal must pay nothing and open no reward.
        Assert.Equal("可领取", Text("ClaimTxt0"));
        Assert.True(Find<Button>("Claim0").interactable);
        Assert.Equal("1 / 3", Text("SliderTxt1"));
        Assert.Equal(0.33f, Find<Image>("Slider1").fillAmount, 2);
        Assert.Equal("未达成", Text("ClaimTxt1"));
        Run("click Claim1");
        Assert.Equal("0", Text("Coin"));
        Assert.False(Shown("DailyReward"));
    }

    [Fact]
    public void Claim_pays_once_and_opens_the_reward_with_a_countdown()
    {
        AfterGames(1);
        // The second click on the claimed goal must pay nothing, leaving 100.
        string output = Run("click Claim0", "click Claim0");
        Assert.Equal("100", Text("Coin"));
        Assert.Equal(100, SavedCoins);
        Assert.Contains("Sound SuccessSound", output);
        Assert.Equal("已领取", Text("ClaimTxt0"));
        Assert.Equal("恭喜获得 100 金币", Text("DailyRewardTxt"));
        // The countdown reads 3 at once and 2 after 1.5 s. The close button must still be hidden
        // at 2.9 s and appear at 3 s.
        Assert.Equal("3", Text("DailyCountdownTxt"));
        Assert.False(Shown("DailyCloseReward"));
        Run("wait 1.5");
        Assert.Equal("2", Text("DailyCountdownTxt"));
        Run("wait 1.4");
        Assert.False(Shown("DailyCloseReward"));
        Run("wait 0.1", "click DailyCloseReward");
        Assert.False(Shown("DailyReward"));
        Assert.Equal(1, PlayerPrefs.GetInt("curClaimKey0"));
    }

    [Fact]
    public void Five_times_claim_pays_four_times_more_for_the_last_claim_only()
    {
        AfterGames(3);
        // Goal 0 pays 100 and goal 1 pays 200. DailyMax5 then adds four times the last claim, 4 ×
        // 200 = 800, for 1100 in all, and closes the reward.
        Run("click Claim0", "click Claim1", "click DailyMax5");
        Assert.Equal((100 + 200 + 800).ToString(), Text("Coin"));
        Assert.False(Shown("DailyReward"));
    }

    [Fact]
    public void A_new_day_clears_progress_and_claims()
    {
        Start(null);
        // A saved day long past counts as a new day once the Menu loads, so the games and claim
        // set here must be cleared after the 2-second wait.
        PlayerPrefs.SetString("curDayKey", "2000/1/1");
        PlayerPrefs.SetInt("curLevels", 3);
        PlayerPrefs.SetInt("curClaimKey0", 1);
        Run("wait 2");
        Assert.Equal(0, PlayerPrefs.GetInt("curLevels"));
        Assert.Equal("未达成", Text("ClaimTxt0"));
        Assert.Equal("0 / 1", Text("SliderTxt0"));
    }

    [Fact]
    public void Close_hides_the_panel_and_the_scene_button_opens_it()
    {
        Start(null, "wait 2", "click DailyClose");
        Assert.False(Shown("Daily"));
        Run("click OpenDaily");
        Assert.True(Shown("DailyPanel"));
    }
}
