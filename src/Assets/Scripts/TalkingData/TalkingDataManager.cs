/*
 * Wraps TalkingData game analytics calls in a Unity component that exposes itself through a static
 * Instance. Every public method and OnDestroy return at once in the editor or when
 * SDKManager.Instance.defultLogin is true. Awake starts the SDK and OnDestroy ends it.
 * initPlayerData registers the account. The charge methods share orderId, so playerOnChargeSuccess
 * reports the id built by the most recent playerOnChargeRequset.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Only REGISTERED is passed to the SDK in this class.
/// </summary>
public enum AccountType {
    ANONYMOUS=0,
    REGISTERED=1,
    SINA_WEIBO=2,
    QQ=3,
    QQ_WEIBO=4,
    ND91=5,
    TYPE1=11,
    TYPE2=12,
    TYPE3=13,
    TYPE4=14,
    TYPE5=15,
    TYPE6=16,
    TYPE7=17,
    TYPE8=18,
    TYPE9=19,
    TYPE10=20
}

public class TalkingDataManager : MonoBehaviour {

    /// <summary>
    /// This stays null until an Awake runs. If more than one instance exists, the last to wake
    /// wins.
    /// </summary>
    private static TalkingDataManager instance;

    private TDGAAccount account;
    /// <summary>
    /// This stays empty until the first charge request, so a success reported before any request
    /// sends an empty id.
    /// </summary>
    private string orderId = string.Empty;

    public static TalkingDataManager Instance {
        get {
            return instance;
        }
    }

    void Awake()
    {
        // The instance is assigned before the early return, so Instance works even when the SDK is
        // never started.
        instance = this;

        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "TalkingData");
    }

    public void initPlayerData(string playerid, string playerName, int playerLevel, string serverid)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        // The account object comes from SetAccount, and the setters below apply to that object.
        account = TDGAAccount.SetAccount(playerid);
        account.SetAccountName(playerName);
        account.SetAccountType(AccountType.REGISTERED);
        account.SetLevel(playerLevel);
        account.SetGender(Gender.UNKNOW);
        account.SetGameServer(serverid);
    }

    public void playerOnChargeRequset(string iapId, double currencyAmount, double virtualCurrencyAmount = 0)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        System.DateTime currentTime = System.DateTime.Now;

        // The id joins local time fields with no separators or zero padding. For example, month 3
        // and minute 7 give "3" and "7", so the id length varies.
        orderId = "account-" + currentTime.Year + currentTime.Month + currentTime.Day
                        + currentTime.Hour + currentTime.Minute + currentTime.Second;
        Debug.LogError("orderId>>" + orderId);
        // The currency is fixed to CNY, and virtualCurrencyAmount defaults to 0 when callers omit
        // it.
        TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, "CNY", virtualCurrencyAmount, string.Empty);
    }

    public void playerOnChargeSuccess()
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        // This reports the orderId from the latest playerOnChargeRequset, so it must follow that
        // request.
        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }

    /// <summary>
    /// Here the parameter account is the reward amount passed to OnReward. It hides the TDGAAccount
    /// field of the same name.
    /// </summary>
    public void playerGetSystemReward(double account, string reason)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TDGAVirtualCurrency.OnReward(account, reason);
    }

    /// <summary>
    /// 道具购买
    /// </summary>
    public void playerOnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
    }

    /// <summary>
    /// 道具使用
    /// </summary>
    public void playerOnUse(string item, int itemNumber)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TDGAItem.OnUse(item, itemNumber);
    }

    public void playerMissionOnBegin(string missionId)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TDGAMission.OnBegin(missionId);
    }

    public void playerMissionOnCompleted(string missionId)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TDGAMission.OnCompleted(missionId);
    }

    public void playerMissionOnFail(string missionId, string cause)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TDGAMission.OnFailed(missionId, cause);
    }

    /// <summary>
    /// 自定义事件
    /// </summary>
    public void onEvent(string actionId, Dictionary<string, object> parameters)
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        TalkingDataGA.OnEvent(actionId, parameters);
    }

    void OnDestroy()
    {
        if (Application.isEditor || SDKManager.Instance.defultLogin)
            return;

        // This closes the session opened by OnStart in Awake, under the same editor and
        // defultLogin check.
        TalkingDataGA.OnEnd();
    }
}
