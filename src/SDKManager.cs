/*
 * Bridges a Unity scene to ad, analytics and quit functions on the Android activity. Each call
 * looks up the player class's currentActivity through AndroidJavaClass and calls a Java method by
 * name. SDKManager's Awake sets the static Hide flag when the SDK type isn't AD or the platform
 * isn't Android, and most later calls return early when it is set. Start reads a channel string
 * into the static type field, registers that channel's banner, interstitial, full-screen and
 * reward slots, and schedules a delayed banner. AdShowRequest_Unity routes show requests by a
 * numeric type, a per-frame timer repeats banners, and the on... handlers react to string
 * payloads. ULeisureButton wires a UI button and static login calls to the same activity.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Kept alive across scene loads by Awake; Awake overwrites the static instance each time it runs,
/// so the last manager to wake is the one GetInstance returns.
/// </summary>
public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the most recent instance to wake.
    /// </summary>
    private static SDKManager instance;

    [SerializeField]
    public SDKType m_SDKType; //SDK类型

    [SerializeField]
    private bool UpdateToQuit; //跟新退出应用

    [SerializeField]
    private float UpdateShowBannerTime; //跟新展示banner广告时间

    /// <summary>
    /// Seconds left before the next automatic banner request; UpdateShowBanner counts it down, and
    /// Awake and onAdClose reset it to UpdateShowBannerTime.
    /// </summary>
    [SerializeField]
    private float m_time;

    [SerializeField]
    private bool IsUpdateShowBanner; //更新banner广告

    /// <summary>
    /// Static, so it outlives any one manager; Awake only ever sets it to true, and once it is true
    /// most methods return before touching Java.
    /// </summary>
    private static bool Hide;

    /// <summary>
    /// Channel string from GetChanel, read by AdShowRequest_Unity and SwitchAdID to choose
    /// behaviour; it stays null until Start runs with Hide false.
    /// </summary>
    public static string type;

    [SerializeField]
    private AD_Data Multiple_ADdata;

    [SerializeField]
    private AD_Data Multiple_ADdate2;

    /// <summary>
    /// Set in Start for every channel outside the first three branches; it turns interstitial
    /// requests into full-screen video and makes the escape key quit Unity directly.
    /// </summary>
    public static bool cps;

    /// <summary>
    /// Returns the scene's manager, which Awake caches, and creates one only when it is null.
    /// </summary>
    public static SDKManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SDKManager();
        }

        return instance;
    }
    /// <summary>
    /// Runs before Start, so instance and Hide are ready when Start and other objects' Start
    /// methods call in.
    /// </summary>
    void Awake()
    {
        instance = this;
        // Gives the object a fixed name, so anything that finds it by name reaches this manager.
        gameObject.name = "SDKManager";
        // Keeps the manager and its banner timer through scene changes; a second copy in a later
        // scene would also run Awake and replace instance.
        GameObject.DontDestroyOnLoad(gameObject);

        // Either check alone is enough to hide, and no path clears the flag again.
        if (m_SDKType != SDKType.AD)
        {
            Hide = true;
        }

        if(Application.platform != RuntimePlatform.Android)
        {
            Hide = true;
        }
       
        // Starts the banner countdown at the full interval, so the first timed banner comes
        // UpdateShowBannerTime seconds after load.
        m_time = UpdateShowBannerTime;
    }

    void Update()
    {
        // The banner timer runs before the quit check, so it keeps ticking even when UpdateToQuit
        // is off.
        if (IsUpdateShowBanner == true)
        {
            UpdateShowBanner();
        }

        if(UpdateToQuit == false)
        {
            return;
        }

        // On Android the back button arrives as KeyCode.Escape, so this handles back presses.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Quit_UnityByType();
        }
    }

    void Start()
    {
        // Stops here off Android or for non-AD types, so no channel is read and type stays null.
        if(Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            // The branches below compare this string. The equality checks come first, then the
            // Contains checks run top to bottom, so a channel matching several substrings takes
            // the first branch that fits.
            type = GetChanel();
            if (type == "oppo")
            {
                // Only this channel calls the static login and verification helpers before
                // registering its slots.
                ULeisureButton.ULogin();
                ULeisureButton.UVerifiedInfo();
                UInitBanner("YOUR_OPPO_BANNER_AD_ID", "1320", 1, 300);
                // Each banner branch starts this coroutine right after UInitBanner, so the show
                // request comes 1.5 seconds after the slot is registered.
                StartCoroutine(ShowBanner(1.5f));
                // The fourth argument is 300 in every call here. The third is the slot param that
                // later show calls pass back, and 101 is used for every reward slot.
                UInitInterstitialAd("YOUR_OPPO_INTERSTITIAL_AD_ID_1", "484", 1, 300);
                UInitInterstitialAd("YOUR_OPPO_INTERSTITIAL_AD_ID_2", "488", 2, 300);
                UInitReward("YOUR_OPPO_REWARD_AD_ID", "", 101, 300);
            }
            else if (type == "vivo")
            {
                UInitBanner("YOUR_VIVO_BANNER_AD_ID", "3157", 1, 300);
                StartCoroutine(ShowBanner(1.5f));
                UInitInterstitialAd("YOUR_VIVO_INTERSTITIAL_AD_ID_1", "3156", 1, 300);
                UInitInterstitialAd("YOUR_VIVO_INTERSTITIAL_AD_ID_2", "3154", 2, 300);
                UInitReward("YOUR_VIVO_REWARD_AD_ID", "", 101, 300);     
            }
            else if (type == "爱奇艺")
            {
                UInitBanner("mix_0", "3685", 1, 300);
                StartCoroutine(ShowBanner(1.5f));
                UInitInterstitialAd("mix_1", "3683", 1, 300);
                UInitFullScreenVideo("mix_2", "3684", 2, 300);
                UInitReward("mix_101", "", 101, 300);
            }
            else
            {
                // Every channel reaching this else gets cps, which changes both interstitial
                // routing and quitting.
                cps = true;

                if (type == "233")
                {
                    UInitBanner("mix_0", "6682", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "6680", 1, 300);
                    UInitFullScreenVideo("mix_2", "6681", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type == "360")
                {
                    // Some channels register only a reward slot and no banner, so no banner
                    // request is scheduled for them.
                    UInitReward("YOUR_360_REWARD_AD_ID", "", 101, 300);
                }
                else if (type == "2345")
                {
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type == "易用汇")
                {
                    UInitBanner("mix_0", "3685", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type == "好游快爆")
                {
                    // This branch and the Contains("MM") one pass 0 instead of 1 as the banner's
                    // gravity argument.
                    UInitBanner("mix_0", "3685", 0, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type == "瞬玩")
                {
                    UInitBanner("mix_0", "3685", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("MM"))
                {
                    UInitBanner("mix_0", "4249", 0, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "4247", 1, 300);
                    UInitFullScreenVideo("mix_2", "4248", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("7723"))
                {
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("美图"))
                {
                    // This login goes through the activity's ULogin with the activity as argument,
                    // rather than through ULeisureButton as in the first branch.
                    activity.Call("ULogin", activity);

                    UInitBanner("mix_0", "5499", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "5497", 1, 300);
                    UInitFullScreenVideo("mix_2", "5498", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("酷跑"))
                {
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("有品"))
                {
                    UInitBanner("mix_0", "3685", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("锤子"))
                {
                    UInitBanner("mix_0", "3685", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("玩赚星球"))
                {
                    // Registers an extra full-screen slot with param 1001 before the usual set.
                    UInitFullScreenVideo("mix_start", "6768", 1001, 300);

                    UInitBanner("mix_0", "3685", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type == "7723-分")
                {
                    UInitReward("mix_101", "", 101, 300);
                }
                else if (type.Contains("MI"))
                {   
                    UInitBanner("mix_0", "9215", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    // This channel uses full-screen video for slot 1 instead of an interstitial.
                    // It is also the only one that gives the reward slot a non-empty second id.
                    UInitFullScreenVideo("mix_1", "9212", 1, 300);
                    UInitFullScreenVideo("mix_2", "9213", 2, 300);
                    UInitReward("mix_101", "9214", 101, 300);
                }
                else
                {
                    // Any channel matched by none of the checks above gets this default set of
                    // slots.
                    UInitBanner("mix_0", "3685", 1, 300);
                    StartCoroutine(ShowBanner(1.5f));
                    UInitInterstitialAd("mix_1", "3683", 1, 300);
                    UInitFullScreenVideo("mix_2", "3684", 2, 300);
                    UInitReward("mix_101", "", 101, 300);
                }
            }
            
        }
    }
    /// <summary>
    /// Asks the activity's UChannel for the channel string; with Hide set it returns an empty
    /// string and makes no Java call.
    /// </summary>
    public string GetChanel()
    {
        if (Hide == true)
        {
            return string.Empty;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            return activity.Call<string>("UChannel");
        }
    }
    /// <summary>
    /// Queries the activity for an interstitial slot's state by its param; with Hide set it answers
    /// false without a Java call.
    /// </summary>
    public bool InterstitialAdHide(int param)
    {
        if (Hide == true)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            return activity.Call<bool>("isInterstitialAdHide", param);
        }
    }
    /// <summary>
    /// Like InterstitialAdHide but also keyed by adId, and it returns false when currentActivity is
    /// null instead of calling on it.
    /// </summary>
    public bool InterstitialAdHide2(string adId, int param)
    {
        if (Hide == true)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity == null)
            {
                return false;
            }
            return activity.Call<bool>("isInterstitialAdHide2", adId, param);
        }
    }
    /// <summary>
    /// Native-interstitial counterpart of InterstitialAdHide, forwarding param to
    /// isNativeInterstitialAdHide.
    /// </summary>
    public bool isNativeInterstitialAdHide(int param)
    {
        if (Hide == true)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            return activity.Call<bool>("isNativeInterstitialAdHide", param);
        }
    }
    public bool isNativeInterstitialAdHide2(string adId, int param)
    {
        if (Hide == true)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            return activity.Call<bool>("isNativeInterstitialAdHide2", adId,param);
        }
    }
    /// <summary>
    /// Forwards param straight to isRewardHide on the activity and returns its answer.
    /// </summary>
    public bool isRewardHide(int param)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            return activity.Call<bool>("isRewardHide", param);
        }
    }
    /// <summary>
    /// Registers a slot. The activity gets itself as first argument, then the two ids, the param
    /// that later show calls use, and limit. The other UInit methods follow the same pattern and
    /// differ only in the Java method name.
    /// </summary>
    void UInitInterstitialAd(string adId, string openId, int param, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitInterstitialAd", activity, adId, openId, param, limit);
        }
    }
    void UInitInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitInterstitialAd2", activity, adId, openId, param, limit);
        }
    }
    void UInitNativeInterstitialAd(string adId, string openId, int param, int limit)
    {

        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitNativeInterstitialAd", activity, adId, openId, param, limit);
        }

    }
    void UInitNativeInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitNativeInterstitialAd2", activity, adId, openId, param, limit);
        }
    }

    /// <summary>
    /// Passes the whole adId array to Java as one argument.
    /// </summary>
    void UInitMultipleNativeInterstitialAd(string[] adId, string openId, int param, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitMultipleNativeInterstitialAd", activity, adId, openId, param, limit);
        }
    }
    /// <summary>
    /// Takes only adId and does not pass the activity, unlike the UInit calls.
    /// </summary>
    void initInterstitialAd2_Over(string adId)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("initInterstitialAd2_Over", adId);
        }
    }
    void UInitFullScreenVideo(string adId, string openId, int param, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitFullScreenVideo", activity, adId, openId, param, limit);
        }
    }
    void UInitReward(string adId, string openId, int param, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitReward", activity, adId, openId, param, limit);
        }
    }
    /// <summary>
    /// Banner slots take gravity in the param position; Start passes 1 for most channels and 0 for
    /// two of them.
    /// </summary>
    void UInitBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitBanner", activity, adId, openId, gravity, limit);
        }
    }
    void UInitNativeTempletBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitNativeTempletBanner", activity, adId, openId, gravity, limit);
        }
    }
    void UInitNativeBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UInitNativeBanner", activity, adId, openId, gravity, limit);
        }
    }

    /// <summary>
    /// Returns quietly when there is no current activity.
    /// </summary>
    void UJump2Market()
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (activity == null)
            {
                return;
            }

            activity.Call("UJump2Market");
        }
    }
    /// <summary>
    /// Maps an ADType to the activity's show method. The _2 interstitials pass ADID before Parm,
    /// the other interstitials pass only Parm, and the three banner types pass nothing; any other
    /// ADType value does nothing.
    /// </summary>
    private void ShowinitInterstitialAd(ADType AD_TYPE, int Parm, string ADID = "")
    {
        if (Hide == true)
        {
            return;
        }
        // Opens its own UnityPlayer handle, so a call from AdShowRequest_Unity nests a second one;
        // the using declaration disposes the activity reference when the block ends.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity != null)
            {
                switch (AD_TYPE)
                {
                    case ADType.NORMAL_1:
                        activity.Call("UShowInterstitialAd", Parm);
                        break;
                    case ADType.NORMAL_2:
                        activity.Call("UShowInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_1:
                        activity.Call("UShowNativeInterstitialAd", Parm);
                        break;
                    case ADType.NATIVE_2:
                        activity.Call("UShowNativeInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_MUL:
                        activity.Call("UShowMultipleNativeInterstitialAd", Parm);
                        break;
                    case ADType.BANNER:
                        activity.Call("UShowBanner");
                        break;
                    case ADType.BANNER_NATIVE:
                        activity.Call("UShowNativeBanner");
                        break;
                    case ADType.BANNER_TEMPLET:
                        activity.Call("UShowNativeTempletBanner");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Main show entry: Type 1 is banner, 2 interstitial, 3 reward and 4 full-screen video, with ID
    /// naming the slot param registered in Start. With cps true, AdShowRequest_Unity(2, 1) becomes
    /// Type 4 and calls UShowFullScreenVideo(1). With cps false, it goes through SwitchAdID to
    /// UShowInterstitialAd(1).
    /// </summary>
    public void AdShowRequest_Unity(ushort Type, int ID = 0, string AD_ID = "")
    {
        // Logs before the Hide check, so the message appears even where nothing is shown.
        print("AdShowRequest_Unity");
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity != null)
            {
                
                // Only cps channels remap, so for them Type 2 never reaches SwitchAdID.
                if (cps == true && Type == 2)//场赔
                {
                    Type = 4;
                }

                // These two channels register only reward slot 101 in Start, so every other ID is
                // dropped here. A banner request returns too, since its ID defaults to 0.
                if (type =="360" || type == "7723-分")
                {
                    if (ID != 101)
                    {
                        return;
                    }
                }

                if (Type == 1)
                {
                    //banner
                    ShowinitInterstitialAd(ADType.BANNER, 0, string.Empty);
                }
                else if (Type == 2)
                {
                    //插屏广告
                    SwitchAdID(ID, AD_ID);
                }
                else if (Type == 3)
                {
                    //激励
                    activity.Call("UShowReward", ID);
                }
                else if (Type == 4)
                {
                    //视频
                    activity.Call("UShowFullScreenVideo", ID);
                }
                else
                {
                    // Type values outside 1 to 4 are logged and ignored.
                    print("=========>>>>>>AdTypeUnknown" + Type);

                }
            }
        }
    }

    /// <summary>
    /// Every branch ends in the same normal interstitial call with ID as its param, so the channel
    /// does not change the result.
    /// </summary>
    private void SwitchAdID(int ID, string AD_ID = "")
    {
        if (Hide == true)
        {
            return;
        }

        if (type == "oppo")
        {
            ShowinitInterstitialAd(ADType.NORMAL_1, ID, string.Empty);
        }
        else if (type == "vivo")
        {
            ShowinitInterstitialAd(ADType.NORMAL_1, ID, string.Empty);
        }
        else
        {
            ShowinitInterstitialAd(ADType.NORMAL_1, ID, string.Empty);
        }
    }

    /// <summary>
    /// Shows msg through the activity's showToast and does nothing without an activity.
    /// </summary>
    void showToast(string msg)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (activity == null)
            {
                return;
            }

            activity.Call("showToast", msg);
        }
        
    }

    /// <summary>
    /// Waits time seconds of scaled game time, then requests a banner with Type 1 and ID 0.
    /// </summary>
    public IEnumerator ShowBanner(float time)
    {
        yield return new WaitForSeconds(time);
        AdShowRequest_Unity(1);
    }

    /// <summary>
    /// With UpdateShowBannerTime 30, m_time drops by each frame's deltaTime. On the frame it
    /// reaches 0 or below, a banner is requested and m_time goes back to 30, dropping any
    /// overshoot. A setting of 0 or less requests a banner every frame.
    /// </summary>
    public void UpdateShowBanner()
    {
        m_time -= Time.deltaTime;
        if (m_time <= 0)
        {
            AdShowRequest_Unity(1);
            m_time = UpdateShowBannerTime;
        }
    }

    /// <summary>
    /// Asks the activity to quit, passing itself. Quit_UnityByType calls it only for SDK types
    /// other than Unity when cps is false.
    /// </summary>
    public void Quit_Unity()
    {
        print("SDKQuit");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (activity != null)
            {
                activity.Call("UQuitGame", activity);
            }
        }
    }
    /// <summary>
    /// Order matters: cps is checked before m_SDKType, so cps channels quit through
    /// Application.Quit even when the type would pick the Java quit.
    /// </summary>
    public void Quit_UnityByType()
    {
        if (cps)
        {
            Application.Quit();
            return;
        }
        if (m_SDKType == SDKType.Unity)
        {
            Application.Quit();
        }
        else
        {
            Quit_Unity();
        }
    }

    /// <summary>
    /// Each on... handler takes one object payload; the empty ones accept the message and do
    /// nothing.
    /// </summary>
    void onAdReady(object obj)
    {
    }

    /// <summary>
    /// Only a payload that is exactly an empty string restarts the banner countdown; null or any
    /// other text leaves it running.
    /// </summary>
    void onAdClose(object obj)
    {
        if (obj as string == string.Empty)
        {
            m_time = UpdateShowBannerTime;
        }
    }

    void onAdShow(object obj)
    {
    }

    void onAdFailed(object obj)
    {
    }

    /// <summary>
    /// Reacts to a clicked-ad id string. Only "101", the reward slot param used in Start, does
    /// anything: it calls CallBack on a ButtonAD component on the same GameObject.
    /// </summary>
    void onAdClick(object obj)
    {
        print("onAdClick===" + obj);
        if (obj == null)
        {
            return;
        }
        switch (obj as string)
        {
            case "1":
                break;

            case "2":
                break;

            case "3":
                break;

            case "101":
                {
                    GetComponent<ButtonAD>().CallBack();
                }
                break;

            case "5":
                break;

            case "6":
                break;

            case "7":
                break;

            case "8":
                break;

            case "9":
                break;

            case "10":
                break;
        }
    }

    /// <summary>
    /// Expects payloads of the form id_flag. For example, "101_0" splits into "101" and "0" and
    /// shows the toast. "101_1" returns on the flag, and "101" or "a_b_c" return because the split
    /// does not give exactly two parts.
    /// </summary>
    void onShowMsg(object obj)
    {
        print("onShowMsg===" + obj);
        if (obj == null)
        {
            return;
        }
        string allMsg = obj as string;
        string[] tArr = allMsg.Split('_');
        if (tArr.Length != 2)
        {
            return;
        }
        if (tArr[1]=="1")
        {
            return;
        }
        switch (tArr[0])
        {
            case "1":
                
                break;

            case "2":

                break;

            case "3":

                break;

            case "101":
                showToast("广告未准备好");
                break;

            case "5":

                break;

            case "6":

                break;

            case "7":

                break;

            case "8":

                break;

            case "9":

                break;

            case "10":

                break;
        }
    }
    /// <summary>
    /// Sends an analytics event id and value to the activity's UTdEvent.
    /// </summary>
    void SetTDEvent(string id, string value)
    {
        if (Hide == true)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UTdEvent", id, value);
        }
    }


    /// <summary>
    /// Each pair holds the event id at index 0 and its value at index 1; the fields are public, so
    /// the inspector can change them.
    /// </summary>
    public string[] Game_startGame = new string[] { "GameEvent_启动游戏", "启动游戏:StartGame" };
    public string[] Game_clickStartGame = new string[] { "GameEvent_点击开始游戏", "点击开始游戏:ClickStartGame" };
    public string[] Game_completeGame = new string[] { "GameEvent_完成游戏", "完成游戏:completeGame" };
    public string[] AD_pauseFullScreenVideo = new string[] { "ADEvent_暂停全屏", "暂停全屏:pauseFullScreenVideo" };
    public string[] AD_gameOverFullScreenVideo = new string[] { "ADEvent_结算全屏", "结算全屏:gameOverFullScreenVideo" };
    public string[] AD_dialReward = new string[] { "ADEvent_转盘激励", "转盘激励:dialReward" };
    public string[] AD_carExperReward = new string[] { "ADEvent_免费试玩车辆激励", "免费试玩车辆激励:carExperReward" };
    public string[] AD_carBoughtReward = new string[] { "ADEvent_车辆购买激励", "车辆购买激励:carBoughtReward" };
    /// <summary>
    /// Index-to-event map: 1 start game, 2 click start, 3 dial reward, 4 car trial reward, 5 car
    /// purchase reward, 6 pause full-screen, 7 game-over full-screen, 8 complete game. This order
    /// differs from the field order, and other ids send nothing.
    /// </summary>
    public void SetEventByIndex(int id)
    {
        if (id == 1)
        {
            SetTDEvent(Game_startGame[0], Game_startGame[1]);
        }
        else if (id == 2)
        {
            SetTDEvent(Game_clickStartGame[0], Game_clickStartGame[1]);
        }
        else if (id == 3)
        {
            SetTDEvent(AD_dialReward[0], AD_dialReward[1]);
        }
        else if (id == 4)
        {
            SetTDEvent(AD_carExperReward[0], AD_carExperReward[1]);
        }
        else if (id == 5)
        {
            SetTDEvent(AD_carBoughtReward[0], AD_carBoughtReward[1]);
        }
        else if (id == 6)
        {
            SetTDEvent(AD_pauseFullScreenVideo[0], AD_pauseFullScreenVideo[1]);
        }
        else if (id == 7)
        {
            SetTDEvent(AD_gameOverFullScreenVideo[0], AD_gameOverFullScreenVideo[1]);
        }
        else if (id == 8)
        {
            SetTDEvent(Game_completeGame[0], Game_completeGame[1]);
        }
    }
}



/// <summary>
/// Adds a click listener that calls the activity's ULeisure to a Button on the same object, and
/// exposes the static login calls that Start uses.
/// </summary>
public class ULeisureButton : MonoBehaviour
{
    private UnityEngine.UI.Button button;
    void Start()
    {
        button = GetComponent<UnityEngine.UI.Button>();
        // Without a Button component it only logs, and the object stays inert.
        if (button){
            button.onClick.AddListener(() => {
              
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {

                    AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

                    activity.Call("ULeisure");
                }
            });
        }
        else
        {
            print("this.Button is null");
        }
    }

    /// <summary>
    /// Calls the activity's ULogin with no arguments. It has no Hide check of its own, and Start
    /// calls it only after passing its Hide guard.
    /// </summary>
    public static void ULogin()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("ULogin");
        }
    }

    /// <summary>
    /// Same call pattern for UVerifiedInfo; Start calls it right after ULogin.
    /// </summary>
    public static void UVerifiedInfo()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            activity.Call("UVerifiedInfo");
        }
    }
}
