/*
 * Static bridge between game code and the Android ad helper class. It creates the persistent
 * AndroidCustomAPI receiver and relays reward results to it. It asks the Java side whether a
 * reward video is available, and reports show failure, show success and ad removal back through
 * static Java calls. It also maps shop indices to coin amounts.
 */
using UnityEngine;

class Module
{
	//是否进行广告显示回调
	public static void isAdShow(string adtype)
    {
        // InitAndroidCustomAPI must run first, otherwise instance is null and this throws.
        AndroidCustomAPI.instance.OnRewardCall(adtype);
}
	//视频失败
	public static void isAdShowFailed() {
	    Debug.Log ("xxz, evteviaFailed");
            using AndroidJavaObject jc = new AndroidJavaObject("com.studio.shell.assist.SDKAssist");
            jc.CallStatic("showFailed");
}
	//视频进行展示成功后回调
	public static void isAdShowWin()
	{
	    Debug.Log ("xxz, evteviaShowWin");
            using AndroidJavaObject jc = new AndroidJavaObject("com.studio.shell.assist.SDKAssist");
            jc.CallStatic("showWin");
}
	//创建回调对象
	public static void InitAndroidCustomAPI()
	{
	    // Adding the component runs its Awake, which sets the static instance used by isAdShow.
	    GameObject gObj = new GameObject("AndroidCustomAPI");
        gObj.AddComponent<AndroidCustomAPI>();
        GameObject.DontDestroyOnLoad(gObj);
        Debug.Log("xxz，AndroidCustomAPI");
	}

    public static string getCoinPriceStr(int index)
    {
        string coinStr = "";
        // Indices 0 to 5 map to labels, so 2 gives "40000Coins"; any other index returns an empty
        // string.
        switch(index)
        {
        case 0:
            coinStr = 10000 + "Coins";
            break;
        case 1:
            coinStr = 20000 + "Coins";
            break;
        case 2:
            coinStr = 40000 + "Coins";
            break;
        case 3:
            coinStr = 60000 + "Coins";
            break;
        case 4:
            coinStr = 100000 + "Coins";
            break;
        case 5:
            coinStr = 200000 + "Coins";
            break;
        }
        return coinStr;
    }

    public static int getCoinPriceInt(int index)
    {
        int count = 0;
        // Indices here run from 1 to 6, so 1 gives 10000 and 6 gives 200000; any other index,
        // including 0, returns 0.
        switch(index)
        {
        case 1:
            count = 10000;
            break;
        case 2:
            count = 20000;
            break;
        case 3:
            count = 40000;
            break;
        case 4:
            count = 60000;
            break;
        case 5:
            count = 100000;
            break;
        case 6:
            count = 200000;
            break;
        }
        return count;
    }

    //视频是否可以进行播放
    public static bool isRewardLoaded(string tag)
    {
        Debug.Log ("xxz, isAvailable");
            // 安卓平台才可调用
            if (Application.platform != RuntimePlatform.Android) return false;
            AndroidJNIHelper.debug = false;
            bool admPlaying = false;
            // The using block releases the Java class reference once the availability query
            // returns.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.studio.shell.assist.SDKAssist"))
            {
                admPlaying = jc.CallStatic<bool>("isIncentivizedAvailable",tag);
            }
            
            return admPlaying;
    }

    public static void ThrowNull()
    {
        // For testing android native exception.
        throw new System.NullReferenceException();
    }

	public static void isRemoveAds()
	{
	    Debug.Log ("xxz, RemoveAds");
            using AndroidJavaObject jc = new AndroidJavaObject("com.studio.shell.assist.SDKAssist");
            jc.CallStatic("onNoAd");
	}
}
