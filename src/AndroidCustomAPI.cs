/*
 * Receives reward-video results as an adtype string and hands each one to the matching game state.
 * "Shop" goes to the coins shop, "Double" to the lose screen and "Continue" to the continue
 * screen. Awake publishes the component through the static instance that Module uses to reach it.
 */
using UnityEngine;


public class AndroidCustomAPI : MonoBehaviour
{
    public static AndroidCustomAPI instance = null;
    void Awake()
    {
        instance = this;
        // The type has no namespace, so the object is renamed to "AndroidCustomAPI".
        gameObject.name = GetType().ToString();
        DontDestroyOnLoad(this);
    }

    public void OnRewardCall(string adtype)
    {
        Debug.Log("xxz, AndroidCustomAPI.OnRewardCallback(), adtype is " + adtype);
        // A string matching none of the three values does nothing, and a null adtype throws at
        // Equals.
        bool isShop = adtype.Equals("Shop");
        bool isDouble = adtype.Equals("Double");
        bool isContinue = adtype.Equals("Continue");
        if(isShop)
        {
            Debug.Log("xxz, AndroidCustomAPI.OnRewardCallback(), rewardVideo");
            CoinsShopState.mInstance.OnShowRewarded(true);
        }
        if(isDouble) 
        {
            Debug.Log("xxz, RewardVideo Double..");
            LoseState.g_instance.DoubleReward();
        }
        if(isContinue)
        {
            Debug.Log("xxz, RewardVideo Continue...");
            ContinueForAdsState.mInstance.ContinueReward();
        }
    }

    // For test.
    public void OnTestCall(string str)
    {
    }
}
