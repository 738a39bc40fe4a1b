/*
 * Reads activity_sign_in rows and answers sign-in questions: which rows belong to the server's
 * current month, how many rows are marked signed, and whether signing is allowed now, judged from
 * the account's stored daily_time and the configured update hour.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class SignPropManager
{
    public List<activity_sign_in> datas;
	public void Load()
	{
        if (datas != null)
            datas.Clear();

        datas = ConfigManager.Load<activity_sign_in>();
	}

    public List<activity_sign_in> GetMouthInfo()
    {
        string mouth = Singleton<ServerConnection>.Instance.serverDate.Month.ToString();
        List<activity_sign_in> list = new List<activity_sign_in>();
        for (int i = 0; i < datas.Count; i++)
        {
            // Takes the middle dash-separated part of sign_in_time and compares it as text with
            // the month number, so "3" matches but "03" does not.
            string m = datas[i].sign_in_time.Split('-')[1];
            if (mouth == m)
            {
                list.Add(datas[i]);
            }
        }
        return list;
    }

    public int GetDayNum()
    {
        int dayNum = 0;
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].sign_in == 1)
                dayNum++;
        }
        return dayNum;
    }

    public bool CanSign()
    {
        DateTime dtStart = new DateTime(1970, 1, 1, 8, 0, 0);
        // daily_time is read as milliseconds and turned into a time counted from the Unix epoch
        // shifted by eight hours.
        DateTime time = dtStart.AddSeconds(Singleton<AccountSystem>.Instance.m_activityData.pad.daily_time / 1000);
        string w = time.ToShortDateString().ToString();
        string now = Singleton<ServerConnection>.Instance.serverDate.ToShortDateString().ToString();

        // A stored value of -1 returns true before any date comparison.
        if(Singleton<AccountSystem>.Instance.m_activityData.pad.daily_time == -1)
        {
            return true;
        }
        
        if(w == now)
        {
            return false;
        }
        else
        {
            int t = time.Hour;
            // A stored time on another day still blocks signing if its hour is before
            // activity_update_time; e.g. hour 3 against 5 returns false.
            if(t < ConfigManager.m_setManager.GetSetInfo().activity_update_time)
            {
                return false;
            }
            return true;
        }
    }
}
