// Stand-in for the TalkingData game analytics SDK: no service here, so every call records nothing.
using System;
using System.Collections.Generic;

public class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
    }

    public static void OnEnd()
    {
    }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        // Each call hands back a new, empty object, so the setters below keep nothing. The
        // TalkingData SDK instead reports later events under the account set here.
        return new TDGAAccount();
    }

    public void SetAccountName(string accountName)
    {
    }

    // AccountType and Gender are the game's own enums.
    public void SetAccountType(Enum type)
    {
    }

    public void SetLevel(int level)
    {
    }

    public void SetGender(Enum gender)
    {
    }

    public void SetGameServer(string gameServer)
    {
    }
}

public class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
    }

    public static void OnChargeSuccess(string orderId)
    {
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
    }
}

public class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
    }

    public static void OnUse(string item, int itemNumber)
    {
    }
}

public class TDGAMission
{
    public static void OnBegin(string missionId)
    {
    }

    public static void OnCompleted(string missionId)
    {
    }

    public static void OnFailed(string missionId, string cause)
    {
    }
}
