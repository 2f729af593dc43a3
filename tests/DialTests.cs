/*
 * Checks the prize wheel. It covers the spins per day and the buttons that follow the spins left,
 * and a 3-second spin that stops on a slot and pays its prize. It also covers the five-times
 * bonus, the reward countdown and the draw chances of GetGift. OpenDial reaches the open wheel
 * from a fresh start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class DialTests
{
    /// <summary>
    /// Slot n pays rewards[n - 1], so slot 1 pays 888 and slot 6 pays 100. This lets a paid amount
    /// be turned back into its slot.
    /// </summary>
    static readonly int[] rewards = { 888, 666, 400, 300, 200, 100 };

    static Dial OpenDial(string channel = null)
    {
        Start(channel, "wait 2", "click DailyClose", "click OpenDial");
        return UnityEngine.Object.FindObjectOfType<Dial>();
    }

    [Fact]
    public void A_new_day_gives_four_spins_and_the_buttons_follow_the_spins_left()
    {
        Dial dial = OpenDial();
        Assert.Equal(4, dial.dayTime);
        Assert.True(Shown("DialFree") && !Shown("DialVedio") && !Shown("TimeOut"));
        // Setting dayTime directly must switch the buttons. 4 spins shows the free button, 2 the
        // video button, and 0 only TimeOut.
        dial.dayTime = 2;
        Assert.True(!Shown("DialFree") && Shown("DialVedio") && !Shown("TimeOut"));
        dial.dayTime = 0;
        Assert.True(!Shown("DialFree") && !Shown("DialVedio") && Shown("TimeOut"));
    }

    [Fact]
    public void A_spin_turns_for_three_seconds_then_pays_the_slot_it_stops_on()
    {
        Dial dial = OpenDial();
        // The second click at 1.5 s, while the wheel turns, must start no extra spin. Close stays
        // hidden and nothing is paid before the full 3 s.
        Run("click DialFree", "wait 1.5", "click DialFree");
        Assert.False(Shown("DialClose"));
        Assert.Equal("0", Text("Coin"));
        string output = Run("wait 1.5");
        // A payment of 300 has index 3 and so means slot 4. An amount not in the table gives -1 +
        // 1 = 0 and fails the range check.
        int paid = CoinManager.coin, slot = Array.IndexOf(rewards, paid) + 1;
        Assert.InRange(slot, 1, 6);
        // Slot n must leave the wheel at (360 - 60n) mod 360 degrees, so slot 4 stops at 120 and
        // slot 6 at 0.
        Assert.Equal((360 - slot * 60) % 360, dial._dial.eulerAngles.z, 3);
        Assert.Equal(paid.ToString(), Text("Coin"));
        Assert.Equal(paid, SavedCoins);
        Assert.Contains("Sound SuccessSound", output);
        Assert.Equal("恭喜获得 <color=#FF3C3CFF>" + paid + "</color> 金币", Text("DialRewardTxt"));
        Assert.Equal(3, dial.dayTime);
        Assert.False(Shown("DialPanel"));
        // Waiting on after the payment must not pay a second time.
        Run("wait 2");
        Assert.Equal(paid, CoinManager.coin);
    }

    [Fact]
    public void The_video_button_spins_through_the_ad_and_sends_event_3()
    {
        // With three spins left the video button shows. It sends the slot-101 request and event 3
        // but pays nothing until the answer comes, after which a 3-second spin pays a prize.
        OpenDial("oppo").dayTime = 3;
        Run("click DialVedio", "wait 3.5");
        Assert.Contains("UShowReward(101)", AndroidJavaObject.Calls);
        Assert.Contains("UTdEvent(ADEvent_转盘激励, 转盘激励:dialReward)", AndroidJavaObject.Calls);
        Assert.Equal(0, CoinManager.coin);
        Run("send SDKManager onAdClick 101", "wait 3");
        Assert.Contains(CoinManager.coin, rewards);
    }

    [Fact]
    public void Five_times_pays_four_times_the_slot_more_and_goes_back_to_the_wheel()
    {
        OpenDial();
        Run("click DialFree", "wait 3");
        int paid = CoinManager.coin;
        Run("click DialMax5");
        // DialMax5 adds four times the prize on top of the prize already paid, so a 200 prize ends
        // at 1000.
        Assert.Equal(5 * paid, CoinManager.coin);
        Assert.False(Shown("DialReward"));
        Assert.True(Shown("DialPanel"));
    }

    [Fact]
    public void The_reward_closes_after_its_countdown_and_close_hides_the_wheel()
    {
        OpenDial();
        Run("click DialFree", "wait 3");
        Assert.Equal("3", Text("DialCountdownTxt"));
        Run("wait 1.5");
        Assert.Equal("2", Text("DialCountdownTxt"));
        // Clicking close at 1.5 s, before the countdown ends, must leave the reward open.
        Run("click DialCloseReward", "wait 1.4");
        Assert.True(Shown("DialReward"));
        Run("wait 0.1", "click DialCloseReward");
        Assert.False(Shown("DialReward"));
        Assert.True(Shown("DialPanel"));
        Run("click DialClose");
        Assert.False(Shown("DialRoot"));
    }

    [Fact]
    public void With_no_spin_left_Rotate_pays_nothing()
    {
        Dial dial = OpenDial();
        dial.dayTime = 0;
        // Rotate is called directly because TimeOut replaces the spin buttons at zero spins. It
        // must only print the message and pay nothing even after the spin time.
        string output = Run(() => dial.Rotate());
        Run("wait 3.5");
        Assert.Contains("今日次数已用完", output);
        Assert.Equal(0, CoinManager.coin);
    }

    [Fact]
    public void GetGift_draws_slots_1_to_6_with_their_chances()
    {
        Dial dial = OpenDial();
        // Assert.Equal with precision 2 rounds both shares to two decimals, so each observed share
        // must round to its chance. With 200000 draws a share varies by only about 0.001.
        var draws = Enumerable.Range(0, 200000).Select(_ => dial.GetGift()).ToList();
        Assert.All(draws, slot => Assert.InRange(slot, 1, 6));
        // Slot 1, the 888 prize, is the rarest at 5% and slot 6, the 100 prize, the most common at
        // 30%. The six chances add up to 1.
        double[] chances = { 0.05, 0.10, 0.10, 0.20, 0.25, 0.30 };
        for (int slot = 1; slot <= 6; slot++)
            Assert.Equal(chances[slot - 1], draws.Count(d => d == slot) / 200000.0, 2);
    }
}
