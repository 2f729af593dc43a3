/*
 * Checks the vehicle shop page. It covers buying a locked vehicle for 500 coins and the toast for
 * too few coins. It also covers the video counter that unlocks a vehicle after three answers, the
 * toast's lifetime and place on the canvas, and the free-trial picker. Page reads the vehicles of
 * the first page so their unlocked flags can be checked directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class ShopTests
{
    static ItemVehicleScript[] Page() => Find<PageItem>("Page0").itemVehicleScripts;

    [Fact]
    public void Coins_buy_one_locked_vehicle_of_the_page()
    {
        Start(null, "wait 2");
        Assert.Equal("500", Text("PageCoinTxt"));
        // 600 coins pay the 500 price and leave 100, which is both shown and saved.
        CoinManager.coin = 600;
        Run("click PageCoin");
        Assert.Single(Page(), v => v.unlocked);
        Assert.Equal(100, SavedCoins);
        Assert.Equal("100", Text("Coin"));
    }

    [Fact]
    public void Too_few_coins_show_a_toast_and_spend_nothing()
    {
        Start(null, "wait 2");
        // One coin short of the 500 price.
        CoinManager.coin = 499;
        Run("click PageCoin");
        Assert.Equal(499, CoinManager.coin);
        Assert.DoesNotContain(Page(), v => v.unlocked);
        Assert.Equal("金币不足", Text("TipText"));
    }

    [Fact]
    public void The_draw_takes_only_the_locked_vehicle_and_then_nothing()
    {
        Start(null, "wait 2");
        ItemVehicleScript[] page = Page();
        // With the other three unlocked, the draw must pick index 2 every time, and relocking it
        // lets ten draws be checked in a row. The eleventh click finds nothing locked, spends
        // nothing and shows no toast, leaving 5500 - 10 × 500 = 500.
        page[0].unlocked = page[1].unlocked = page[3].unlocked = true;
        CoinManager.coin = 5500;
        for (int i = 0; i < 10; i++)
        {
            page[2].unlocked = false;
            Run("click PageCoin");
            Assert.True(page[2].unlocked);
        }
        Run("click PageCoin");
        Assert.Equal(500, CoinManager.coin);
        Assert.False(Shown("TipText"));
    }

    [Fact]
    public void Three_videos_unlock_a_vehicle_and_start_the_count_again()
    {
        Start("oppo", "wait 2", "click PageVedio");
        // Clicking only sends the reward request. The counter moves on each slot-101 answer and
        // returns to 0 / 3 when the third answer unlocks a vehicle.
        Assert.Equal("0 / 3", Text("PageVedioTxt"));
        Run("send SDKManager onAdClick 101");
        Assert.Equal("1 / 3", Text("PageVedioTxt"));
        Run("click PageVedio", "send SDKManager onAdClick 101");
        Assert.Equal("2 / 3", Text("PageVedioTxt"));
        Assert.DoesNotContain(Page(), v => v.unlocked);
        Run("click PageVedio", "send SDKManager onAdClick 101");
        Assert.Equal("0 / 3", Text("PageVedioTxt"));
        Assert.Single(Page(), v => v.unlocked);
    }

    [Fact]
    public void A_toast_is_drawn_on_top_and_gone_after_0_7_seconds()
    {
        Start(null, "wait 2", "click PageCoin");
        Transform canvas = GameObject.Find("Canvas").transform;
        // The second toast, made at 0.5 s, must be the last child of Canvas so it draws on top. At
        // 0.75 s the first one is 0.75 s old and gone; at 1.25 s the second is that old and gone
        // too.
        Run("wait 0.5", "click PageCoin");
        Assert.Equal(2, Host.Objects().Count(g => g.name == "TIP(Clone)"));
        Assert.Equal("TIP(Clone)", Host.Objects().Last(g => g.transform.parent == canvas).name);
        Run("wait 0.25");
        Assert.Equal(1, Host.Objects().Count(g => g.name == "TIP(Clone)"));
        Run("wait 0.5");
        Assert.False(Shown("TIP(Clone)"));
    }

    [Fact]
    public void The_free_trial_steps_and_wraps_through_vehicles_1_to_11_and_selects_the_one_shown()
    {
        Start("oppo", "wait 2", "click OpenTrail", "wait 0.1");
        Assert.Equal("Vehicle1", Find<UnityEngine.UI.Image>("TrailImage").sprite.name);
        // Left from vehicle 1 wraps to 11, and right from 11 wraps back to 1.
        Run("click TrailLeft");
        Assert.Equal("Vehicle11", Find<UnityEngine.UI.Image>("TrailImage").sprite.name);
        Run("click TrailRight");
        Assert.Equal("Vehicle1", Find<UnityEngine.UI.Image>("TrailImage").sprite.name);
        // Picking vehicle 11 and the free trial hides the panel at once. The choice is saved only
        // when the reward answer arrives.
        Run("click TrailLeft", "click TrailFree");
        Assert.False(Shown("Trail"));
        Assert.Contains("UTdEvent(ADEvent_免费试玩车辆激励, 免费试玩车辆激励:carExperReward)", AndroidJavaObject.Calls);
        Run("send SDKManager onAdClick 101");
        Assert.Equal(11, PlayerPrefs.GetInt(ItemVehicleScript.curVehicleKey));
        Run("click OpenTrail", "click TrailClose");
        Assert.False(Shown("Trail"));
    }
}
