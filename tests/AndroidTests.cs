/*
 * Drives the example through Player with a channel name and checks the native calls gathered in
 * AndroidJavaObject.Calls. It covers which ad slots each channel sets up and when its banner first
 * shows, and that a null channel makes no call at all. It also covers how AdShowRequest_Unity maps
 * a type and id onto a show call, the 30-second banner loop, Escape, answers sent back to
 * SDKManager, event strings, and the moment LifeShowAD asks for its interstitial. Each test calls
 * Start first, which resets the shared statics. Several then clear Calls, so only the calls of the
 * step under test are compared.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class AndroidTests
{
    /// <summary>
    /// Cuts each recorded call at its first opening parenthesis, so "UInitReward(activity, ...)"
    /// becomes "UInitReward". Every recorded call must contain one, or IndexOf gives -1 and
    /// Substring throws.
    /// </summary>
    static string[] Methods() => AndroidJavaObject.Calls.Select(c => c.Substring(0, c.IndexOf('('))).ToArray();

    [Theory]
    [InlineData("oppo", false, "UChannel ULogin UVerifiedInfo UInitBanner UInitInterstitialAd UInitInterstitialAd UInitReward", true)]
    [InlineData("vivo", false, "UChannel UInitBanner UInitInterstitialAd UInitInterstitialAd UInitReward", true)]
    [InlineData("爱奇艺", false, "UChannel UInitBanner UInitInterstitialAd UInitFullScreenVideo UInitReward", true)]
    [InlineData("360", true, "UChannel UInitReward", false)]
    [InlineData("7723-分", true, "UChannel UInitReward", false)]
    [InlineData("233", true, "UChannel UInitBanner UInitInterstitialAd UInitFullScreenVideo UInitReward", true)]
    [InlineData("XMI", true, "UChannel UInitBanner UInitFullScreenVideo UInitFullScreenVideo UInitReward", true)]
    [InlineData("other", true, "UChannel UInitBanner UInitInterstitialAd UInitFullScreenVideo UInitReward", true)]
    public void Each_channel_sets_up_its_own_ads(string channel, bool cps, string setUp, bool banner)
    {
        // By 0.9 s every setup call is made but no banner is shown. The later waits check that
        // there is still none at 1.4 s and that the banner appears by 1.5 s where banner is true.
        Start(channel, "wait 0.9");
        Assert.Equal(setUp.Split(' '), Methods());
        Assert.Equal(cps, SDKManager.cps);
        // The reward setup must come last, and its arguments must end with 101 and 300, 101 being
        // the reward slot the other tests answer on.
        Assert.Contains("UInitReward(activity, ", AndroidJavaObject.Calls.Last());
        Assert.EndsWith(", 101, 300)", AndroidJavaObject.Calls.Last());
        Run("wait 0.5");
        Assert.DoesNotContain("UShowBanner()", AndroidJavaObject.Calls);
        Run("wait 0.1");
        Assert.Equal(banner, AndroidJavaObject.Calls.Contains("UShowBanner()"));
    }

    [Fact]
    public void The_Unity_player_makes_no_native_call()
    {
        // With no channel the ad-driven buttons are clicked and the wait runs past the 30-second
        // banner period, yet not one native call may appear.
        Start(null, "wait 2", "click FreeCoinsByVedio", "click GetFreeCoins", "click StartGame", "wait 31");
        Assert.Empty(AndroidJavaObject.Calls);
    }

    [Theory]
    [InlineData("oppo", 1, 0, "UShowBanner()")]
    [InlineData("oppo", 2, 2, "UShowInterstitialAd(2)")]
    [InlineData("233", 2, 2, "UShowFullScreenVideo(2)")]
    [InlineData("oppo", 3, 101, "UShowReward(101)")]
    [InlineData("oppo", 4, 1, "UShowFullScreenVideo(1)")]
    [InlineData("360", 2, 1, null)]
    [InlineData("7723-分", 3, 101, "UShowReward(101)")]
    public void Ad_requests_go_out_by_type(string channel, int type, int id, string call)
    {
        Start(channel, "wait 0.1");
        // Clearing after startup leaves only what the single request below adds.
        AndroidJavaObject.Calls.Clear();
        SDKManager.GetInstance().AdShowRequest_Unity((ushort)type, id);
        Assert.Equal(call == null ? new string[0] : new[] { call }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void The_banner_comes_back_every_30_seconds_and_onAdClose_starts_the_count_again()
    {
        // The banner first shows just before 1.5 s. onAdClose at 20 s moves the next showing from
        // about 31.5 s to about 50 s, so at 40 s there is one, at 50 s two, and 30 s later three.
        Start("oppo", "wait 20", "send SDKManager onAdClose", "wait 20");
        Assert.Single(AndroidJavaObject.Calls, "UShowBanner()");
        Run("wait 10");
        Assert.Equal(2, AndroidJavaObject.Calls.Count(c => c == "UShowBanner()"));
        Run("wait 30");
        Assert.Equal(3, AndroidJavaObject.Calls.Count(c => c == "UShowBanner()"));
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData("233", true)]
    [InlineData("oppo", false)]
    [InlineData("vivo", false)]
    public void Escape_quits_or_hands_the_quit_to_the_Android_side(string channel, bool quits)
    {
        Start(channel, "wait 0.1");
        AndroidJavaObject.Calls.Clear();
        Run("key Escape");
        Assert.Equal(quits, Application.quitRequested);
        Assert.Equal(quits ? new string[0] : new[] { "UQuitGame(activity)" }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void Application_Quit_ends_the_example()
    {
        // Start with no commands only resets and starts the example. Program.Main then reads its
        // commands from the StringReader, and the earlier Console.In is put back in finally so
        // later tests are not left reading it.
        Start(null);
        TextReader input = System.Console.In;
        System.Console.SetIn(new StringReader("key Escape\nwait 2\nshow\n"));
        // Escape comes before the show command, so the output must hold no "Coin" that showing the
        // Menu would print.
        try { Assert.DoesNotContain("Coin", Run(() => Program.Main(new string[0]))); }
        finally { System.Console.SetIn(input); }
    }

    [Fact]
    public void Only_slot_101_answers_run_the_waiting_action_and_only_its_failure_shows_a_toast()
    {
        // The free-coins reward waits on slot 101, so the answers for slots 2 and 1 must leave the
        // coins at 0.
        Start("oppo", "wait 2", "click FreeCoinsByVedio", "send SDKManager onAdClick 2", "send SDKManager onAdClick 1");
        Assert.Equal(0, CoinManager.coin);
        Run("send SDKManager onAdClick 101");
        Assert.Equal(1000, CoinManager.coin);
        AndroidJavaObject.Calls.Clear();
        // Of the onShowMsg answers 101_1, a bare 101, 2_0 and then 101_0, only 101_0 may make a
        // call, and that call is the toast.
        Run("send SDKManager onShowMsg 101_1", "send SDKManager onShowMsg 101", "send SDKManager onShowMsg 2_0");
        Assert.Empty(AndroidJavaObject.Calls);
        Run("send SDKManager onShowMsg 101_0");
        Assert.Equal(new[] { "showToast(广告未准备好)" }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void Event_buttons_and_indexes_send_their_pairs()
    {
        Start("oppo", "wait 2");
        AndroidJavaObject.Calls.Clear();
        Run("click StartGame", "click Leisure");
        Assert.Equal(new[] { "UTdEvent(GameEvent_点击开始游戏, 点击开始游戏:ClickStartGame)", "ULeisure()" }, AndroidJavaObject.Calls);
        AndroidJavaObject.Calls.Clear();
        // Indexes 0 to 9 must give exactly the eight events listed, so two of the ten indexes send
        // nothing. Splitting at '_' and ',' puts the event name at element 1, between the prefix
        // and the first comma.
        for (int i = 0; i <= 9; i++) SDKManager.GetInstance().SetEventByIndex(i);
        Assert.Equal(new[] { "启动游戏", "点击开始游戏", "转盘激励", "免费试玩车辆激励", "车辆购买激励", "暂停全屏", "结算全屏", "完成游戏" },
            AndroidJavaObject.Calls.Select(c => c.Split('_', ',')[1]));
    }

    [Theory]
    [InlineData(LifeType.AWAKE, "enable")]
    [InlineData(LifeType.ONENABLE, "enable")]
    [InlineData(LifeType.START, "frame")]
    [InlineData(LifeType.ONDISABLE, "disable")]
    [InlineData(LifeType.ONDESTROY, "destroy")]
    public void LifeShowAD_asks_for_an_interstitial_at_its_own_moment_alone(LifeType type, string moment)
    {
        Start("oppo", "wait 2");
        // The object starts inactive, so the fields are set before the component's Awake or
        // OnEnable can run. That is also why AWAKE and ONENABLE both fire at the enable step.
        var go = new GameObject("Life");
        go.SetActive(false);
        LifeShowAD life = go.AddComponent<LifeShowAD>();
        life.m_type = type;
        life.m_ADIndex = 7;
        life.m_ADTime = 30;
        AndroidJavaObject.Calls.Clear();
        string asked = "";
        // Removes one matching request per step and appends that step's name. A type that asked at
        // two moments would give a joined string such as "enableframe" and fail the equality.
        void Step(string name, System.Action action)
        {
            action();
            if (AndroidJavaObject.Calls.Remove("UShowInterstitialAd(7)")) asked += name;
        }
        Step("enable", () => go.SetActive(true));
        Step("frame", () => Run("wait 1"));
        Step("disable", () => go.SetActive(false));
        Step("destroy", () => Object.DestroyImmediate(go));
        Assert.Equal(moment, asked);
    }

    [Fact]
    public void LifeShowAD_on_update_asks_every_m_ADTime_seconds_and_on_enable_each_time_the_wheel_opens()
    {
        // No interstitial with index 1 may appear by 30.9 s after Start. One appears by 31.1 s and
        // a second 30 s later.
        Start("oppo", "wait 2", "click DailyClose", "wait 28.9");
        Assert.DoesNotContain("UShowInterstitialAd(1)", AndroidJavaObject.Calls);
        Run("wait 0.2", "wait 30");
        Assert.Equal(2, AndroidJavaObject.Calls.Count(c => c == "UShowInterstitialAd(1)"));
        // The wheel asks with index 2 each time it is enabled, so opening, closing and opening
        // again gives exactly two requests.
        Run("click OpenDial", "click DialClose", "click OpenDial");
        Assert.Equal(2, AndroidJavaObject.Calls.Count(c => c == "UShowInterstitialAd(2)"));
    }
}
