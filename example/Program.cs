// Plays the Unity player's part around the game's scripts. It builds the scenes in
// code, as their scene files would, runs the frames, and feeds clicks, keys and the Android
// side's messages typed on standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The one-frame length is an exact binary fraction, so frame times add up without rounding error.
/// </summary>
public static class Program
{
    /// <summary>One frame: 1/64 s, so that frames add up to whole seconds exactly.</summary>
    public const float FrameLength = 1f / 64;
    static string channel;

    public static void Main(string[] args)
    {
        // The channel is taken only when the first argument is exactly --channel and a second one
        // follows. Any other arguments give null, which means the Unity player.
        Start(args.Length > 1 && args[0] == "--channel" ? args[1] : null);
        string line;
        // Each input line is one command. The loop ends at end of input, or once a script has
        // called Application.Quit, which sets quitRequested.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Starts the Android player of that channel, or the Unity player when it is null.</summary>
    public static void Start(string androidChannel)
    {
        // Host.channel is what the activity's UChannel call answers. So the scripts read the same
        // channel that picks the platform here and the SDK type in Splash.
        channel = Host.channel = androidChannel;
        Application.platform = channel == null ? RuntimePlatform.LinuxPlayer : RuntimePlatform.Android;
        // Both builders must be registered before the first LoadScene, because LoadScene looks the
        // scene name up in Host.scenes.
        Host.scenes["Splash"] = Splash;
        Host.scenes["Menu"] = Menu;
        // The TIP prefab carries a TipText label. RegisterPrefab takes it out of the scene roots,
        // so scene loads never destroy it, show never lists it, and Resources.Load with path TIP
        // returns it.
        GameObject tip = new GameObject("TIP");
        Label("TipText", tip.transform);
        Host.RegisterPrefab("TIP", tip);
        // Awake and OnEnable of the Splash objects run once the scene is built. Start and Update
        // wait for the first wait or key command.
        SceneManager.LoadScene("Splash");
    }

    public static void Command(string line)
    {
        // A line splits into at most four words, and the fourth keeps the rest of the line with
        // its spaces: "send A M hello world" passes "hello world". Runs of spaces give no empty
        // words.
        string[] w = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // A blank line gives null and falls through to the help text.
            switch (w.FirstOrDefault())
            {
                case "click":
                    // Find throws for a missing or inactive object. Host.Click then ignores a
                    // button that is not interactable.
                    Host.Click(Find(w[1]).GetComponent<Button>() ?? throw new ArgumentException(w[1] + " has no Button"));
                    break;
                case "wait":
                    // The bound is parsed again on each pass, and t grows by exact binary steps,
                    // so "wait 1.5" runs exactly 96 frames. A Quit ends the wait early.
                    for (float t = 0; t < float.Parse(w[1]) && !Application.quitRequested; t += FrameLength)
                        Host.Frame(FrameLength);
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException. A known key
                    // counts as down for a single frame only.
                    Host.Key(Enum.Parse<KeyCode>(w[1]), FrameLength);
                    break;
                case "send":
                    // Without a text word, the method receives an empty string.
                    Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : "");
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("commands: click NAME, wait SECONDS, key NAME, send OBJECT METHOD [TEXT], show");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// Only active objects are found. When names repeat, the first in scene order wins, with
    /// parents before their children.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static void Show()
    {
        // Objects are listed in scene order. An object with several of these components prints one
        // line for each.
        foreach (GameObject g in Host.Objects().Where(g => g.activeInHierarchy))
        {
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            Button button = g.GetComponent<Button>();
            if (text) Console.WriteLine(g.name + ": Text \"" + text.text + "\"");
            // fillAmount prints with at most two decimals: 0.3333 shows as 0.33, and 1 as 1.
            if (image) Console.WriteLine(g.name + ": Image " + (image.sprite ? image.sprite.name : "none") + " " + image.fillAmount.ToString("0.##"));
            if (button) Console.WriteLine(g.name + ": Button" + (button.interactable ? "" : " not") + " interactable");
        }
    }

    /// <summary>
    /// LoadScene("Splash") calls this. No Awake runs until the method has returned, so the private
    /// fields set here are in place first.
    /// </summary>
    static void Splash()
    {
        GameObject sdk = new GameObject("SDKManager");
        SDKManager manager = sdk.AddComponent<SDKManager>();
        sdk.AddComponent<ButtonAD>();
        // No channel gives the Unity SDK type; any channel gives AD.
        manager.m_SDKType = channel == null ? SDKType.Unity : SDKType.AD;
        // Set finds private serialized fields by name through reflection. A misspelt name makes
        // GetField return null, and the call then throws.
        Set(manager, "IsUpdateShowBanner", true);
        Set(manager, "UpdateShowBannerTime", 30f);
        Set(manager, "UpdateToQuit", true);
        LoadScence load = Add<LoadScence>("LoadScence", null);
        Set(load, "WaitTime", 1f);
        Set(load, "ScenceName", "Menu");
    }

    /// <summary>
    /// LoadScene("Menu") calls this. Scripts get their references here before any Awake or OnEnable
    /// runs, and objects switched off here receive those messages only when they are shown.
    /// </summary>
    static void Menu()
    {
        // The Canvas also carries the TIP component that ItemVehicleScript finds with
        // FindObjectOfType.
        Transform canvas = Obj("Canvas", null).transform;
        canvas.gameObject.AddComponent<Canvas>();
        canvas.gameObject.AddComponent<TIP>();
        Add<GUIManager>("GUIManager", canvas).coinText = Label("Coin", canvas);
        Add<SoundScript>("SoundScript", null).successSound = Add<AudioSource>("SuccessSound", null);
        Add<DataManager>("DataManager", null);

        AdBtns ad = Add<AdBtns>("AdBtns", canvas);
        ad.FreeCoins = Obj("FreeCoins", canvas);
        Btn("GetFreeCoins", ad.FreeCoins.transform, ad.GetFreeCoins);
        Btn("GetFreeCoinsOff", ad.FreeCoins.transform, ad.GetFreeCoinsOff);
        Btn("FreeCoinsByVedio", canvas, ad.FreeCoinsByVedio);
        // GameOver starts inactive, so its OnEnable runs only when OpenGameOver shows it. That
        // OnEnable counts one finished game through Daily.addTimes.
        ScoreEndGame end = Add<ScoreEndGame>("GameOver", canvas);
        Btn("TwoCoinsByVedio", end.transform, ad.TwoCoinsByVedio);
        Btn("GameOverClose", end.transform, () => end.gameObject.SetActive(false));
        end.gameObject.SetActive(false);
        // What the game does when a run ends: it sets the run's coins and shows the panel.
        Btn("OpenGameOver", canvas, () => { end.coins = 150; end.gameObject.SetActive(true); });

        Daily daily = Add<Daily>("Daily", canvas);
        Transform panel = (daily.dailyPanel = Obj("DailyPanel", daily.transform)).transform;
        Transform reward = (daily.rewardPanel = Obj("DailyReward", daily.transform)).transform;
        daily.close = Btn("DailyClose", panel);
        daily.rewardTxt = Label("DailyRewardTxt", reward);
        daily.max5Claim = Btn("DailyMax5", reward);
        daily.closeReward = Btn("DailyCloseReward", reward);
        daily.closeRewardTxt = Label("DailyCountdownTxt", Obj("DailyCountdown", reward).transform);
        daily.dailyItems = new DailyItem[3];
        // Item i needs 2i+1 games and has rewardNumber 100(i+1). Item 0 needs 1 game for 100, item
        // 1 needs 3 for 200, and item 2 needs 5 for 300.
        for (int i = 0; i < 3; i++)
        {
            DailyItem item = daily.dailyItems[i] = Add<DailyItem>("DailyItem" + i, panel);
            item.dailyManager = daily;
            item.curIndex = i;
            item.claimedLevels = 2 * i + 1;
            item.rewardNumber = 100 * (i + 1);
            item.Details = "完成 " + item.claimedLevels + " 局游戏";
            item.detail = Label("Detail" + i, item.transform);
            item.claimBtn = Btn("Claim" + i, item.transform);
            item.claimTxt = Label("ClaimTxt" + i, item.claimBtn.transform);
            item.sliderImage = Add<Image>("Slider" + i, item.transform);
            item.sliderTxt = Label("SliderTxt" + i, item.transform);
        }
        Btn("OpenDaily", canvas, () => daily.dailyPanelActive(true));

        Dial dial = Add<Dial>("Dial", canvas);
        dial.freeDayTime = 4;
        // The dial's panels hang under DialRoot, which starts inactive. They stay hidden and out
        // of Find's reach until DialRoot is activated, which also sends OnEnable to its ONENABLE
        // LifeShowAD with ad index 2.
        LifeShowAD onEnable = Add<LifeShowAD>("DialRoot", dial.transform);
        onEnable.m_type = LifeType.ONENABLE;
        onEnable.m_ADIndex = 2;
        onEnable.gameObject.SetActive(false);
        dial.dialPanel = Obj("DialPanel", onEnable.transform).transform;
        dial.rewardPanel = Obj("DialReward", onEnable.transform).transform;
        dial._dial = Obj("Pointer", dial.dialPanel).transform;
        dial.freeButton = Btn("DialFree", dial.dialPanel);
        dial.vedioButton = Btn("DialVedio", dial.dialPanel);
        // TimeOut is the only label in this scene that starts with text.
        dial.timeOut = Label("TimeOut", dial.dialPanel, "今日次数已用完");
        dial.close = Btn("DialClose", dial.dialPanel);
        dial.rewardTxt = Label("DialRewardTxt", dial.rewardPanel);
        dial.max5button = Btn("DialMax5", dial.rewardPanel);
        dial.closeReward = Btn("DialCloseReward", dial.rewardPanel);
        dial.closeCutdown = Label("DialCountdownTxt", Obj("DialCountdown", dial.rewardPanel).transform);
        Btn("OpenDial", canvas, () => dial.DialActive(true));

        PageItem page = Add<PageItem>("Page0", canvas);
        Label("PageCoinTxt", (page.coin = Btn("PageCoin", page.transform)).transform);
        Label("PageVedioTxt", (page.vedio = Btn("PageVedio", page.transform)).transform);
        VehicleSelectManager select = Add<VehicleSelectManager>("VehicleSelect", canvas);
        // Both arrays share one index per vehicle, which matches each vehicle's id.
        select._Vehicle = new Image[12];
        select.itemVehicles = new ItemVehicleScript[12];
        for (int i = 0; i < 12; i++)
        {
            select._Vehicle[i] = Add<Image>("VehicleImage" + i, select.transform);
            // Each sprite is named after its vehicle, so show can print which vehicle an Image
            // holds.
            select._Vehicle[i].sprite = new Sprite { name = "Vehicle" + i };
            // Vehicles 1 to 4 are direct children of Page0, because ItemVehicleScript's video
            // unlock reads PageItem from its parent. The other eight sit under VehicleSelect.
            ItemVehicleScript vehicle = select.itemVehicles[i] = Add<ItemVehicleScript>("Vehicle" + i, i >= 1 && i <= 4 ? page.transform : select.transform);
            vehicle.id = i;
            vehicle.price = 500;
            vehicle.VedioPrice = 3;
        }
        VehiclesTrail trail = Add<VehiclesTrail>("Trail", canvas);
        trail.left = Btn("TrailLeft", trail.transform);
        trail.right = Btn("TrailRight", trail.transform);
        trail.freebutton = Btn("TrailFree", trail.transform);
        trail.close = Btn("TrailClose", trail.transform);
        trail.curImage = Add<Image>("TrailImage", trail.transform);
        trail.selectManager = select;
        // The trail view starts hidden, and the OpenTrail button shows it.
        trail.gameObject.SetActive(false);
        Btn("OpenTrail", canvas, () => trail.gameObject.SetActive(true));

        Btn("StartGame", canvas).gameObject.AddComponent<TDEventButton>().index = 2;
        Btn("Leisure", canvas).gameObject.AddComponent<ULeisureButton>();
        // A second LifeShowAD, of the UPDATE kind with m_ADTime 30 and ad index 1, stays active on
        // the canvas.
        LifeShowAD onUpdate = Add<LifeShowAD>("LifeShowAD", canvas);
        onUpdate.m_type = LifeType.UPDATE;
        onUpdate.m_ADTime = 30;
        onUpdate.m_ADIndex = 1;
    }

    /// <summary>Sets a serialized field, private or not, as a scene file does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static GameObject Obj(string name, Transform parent)
    {
        GameObject g = new GameObject(name);
        // A null parent keeps the new object a scene root, moved to the end of the root list.
        g.transform.SetParent(parent);
        return g;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>A button whose OnClick list calls onClick, as the scene's list does.</summary>
    static Button Btn(string name, Transform parent, UnityAction onClick = null)
    {
        Button button = Add<Button>(name, parent);
        // Buttons built without onClick keep an empty list and are handed to script fields
        // instead.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }
}
