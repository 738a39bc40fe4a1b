/*
 * Adds activity, milestone reward, mail and feedback requests to ServerConnection, each built as a
 * request object, configured and sent. GetActivityResp, which ServerConnection.Init registers
 * under id 1536, routes activity replies by type into AccountSystem.
 */
using UnityEngine;

public partial class ServerConnection
{
	public void SendActivityData(int activityid , int f , string data)
	{
		// Activity 2 sends no ActivityRequest; it buys goods 4003 through BuyInStores, with its
		// loading panel and payment flow.
		if(activityid == 2)
		{
			BuyInStores(4003);
		}else{
			ActivityRequest request = new ActivityRequest();
			request.ActivityFinction(activityid , f , data);
			request.Send();
		}
	}

	public void GetActivityResp(Resp resp)
	{
			ActivityResp data = (ActivityResp)resp;

			// Type 0 passes the whole response, 1 passes only its pad field and 2 goes to
			// GetChangeGift; other types are ignored.
			switch(data.type)
			{
			case 0:
				Singleton<AccountSystem>.Instance.GetActivityData(data);
				break;
			case 1:
				Singleton<AccountSystem>.Instance.GetActivityData(data.pad);
				break;
			case 2:
				Singleton<AccountSystem>.Instance.GetChangeGift(data);
				break;

			}
	}

	public void GetActivityData(int id , int f , string data)
	{
		ActivityRequest request = new ActivityRequest();

		// Same request as the non-2 branch of SendActivityData, sent for any id.
		request.ActivityFinction(id , f , data);
		
		request.Send();
	}

	public void GetChangeGift(string code)
	{
		ActivityRequest request = new ActivityRequest ();

		request.ConverCode (code);

		request.Send ();
	}

	#region 任务

	/// <summary>
	/// 获取任务奖励道具
	/// </summary>
	public void GetAchieveProp(int achieveId)
	{
		PlayerRequest request = new PlayerRequest();
		request.GetMilestoneReward(achieveId);
		request.Send();
	}

	#endregion

	#region 邮箱

	public void GetMailProp(long id)
	{
		PlayerRequest request = new PlayerRequest();
		
		request.MailGetGift(id);
		
		request.Send();

	}

	public void RemoveMail(long id)
	{
		PlayerRequest request = new PlayerRequest();
		
		request.MailDel(id);
		
		request.Send();
	}
	#endregion


    #region 反馈

    public void FeedBack(string str)
    {
        PlayerRequest request = new PlayerRequest();

        request.Feedback(str);

        request.Send();
    }

    #endregion
}
