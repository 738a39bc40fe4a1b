/*
 * Bridges the game to an Android host activity: login and payment requests call named methods on
 * Unity's current activity, and the host reports results back through the public callback methods.
 * One instance registers itself in Awake and is reached through the static Instance property.
 * Logging out or quitting clears the UI pool and reloads the Launch scene. In the editor no native
 * calls are made.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SDKManager : MonoBehaviour {
	
	static SDKManager _instance;

	//平台==================================================================
	public bool defultLogin;							//默认是否登录按钮的状态
	public static SDKManager Instance{
		get{
			return _instance;
		}
	}
	
	//==================================================================

	void Awake(){
		// Each Awake overwrites the static, so a later SDKManager replaces an earlier one.
		_instance = this;
	}

	//强行退出
	public void RestartApplication(){
		BindAll.ClearUIPool();
		SceneManager.LoadScene("Launch");
	}
	//平台1----------------------------------------------------------------------------------

	//连接登陆接口-------------------------------
	public void Login(){
		if(ViewCover.Instance){
			ViewCover.Instance.gameObject.SetActive(false);
		}
		ConnectAndroid("Login");
	}

	//安卓登录第二步回调
	public void LoginFinishCallback(string p_uid){
        if(ViewCover.Instance){
            ViewCover.Instance.gameObject.SetActive(false);
        }

        // The uid from the host is handed to LoginManager to exchange.
        LoginManager.Instance().ExchangeUID(p_uid);
    }
	/*
     *  登录服务器失败
     */
    public void LoginFailCallback(string p_p)
    {
        if (ViewCover.Instance)
        {
            // On failure the cover is shown again, after Login and success hid it.
            ViewCover.Instance.gameObject.SetActive(true);
        }
    }
	//退出游戏
	public void LogQuit(){
		RestartApplication();
	}
	//退出游戏
	public void LogQuit_time(float p_time){
		// Invoke finds LogQuit by its name, so renaming that method silently stops the delayed
		// quit.
		Invoke("LogQuit",p_time);
	}

    /*
     *  登出回调-重启游戏
     */
    public void LogoutCallBack(string p_p)
    {
        RestartApplication();
    }


	public void PayCallback(int p_ret){
		if(p_ret == 1){
			TalkingDataManager.Instance.playerOnChargeSuccess();
		}
	}

    //连接支付接口--------------------------------
	public void Pay(string p_roleid,string p_rolename,string p_gameOrderId,int p_amount){
		
		if(Application.isEditor){
			return;
		}

        // The role id is parsed as an int and used as the shop table key; a non-numeric string or
        // unknown key throws before any native call.
        shop p_shop = ConfigManager.shopManager.dic[int.Parse(p_roleid)];

        int p_rmb = 0;
        if (p_shop.shop_type == 1)
        {
            p_rmb = int.Parse(p_shop.goods_num);
        }
        else
        {
            // Ids and counts are parallel lists split on ';', e.g. itemid "101;205" with num
            // "30;2" gives p_rmb 30.
            if (p_shop.goods_id == 4003)
            {
                string[] strs = p_shop.goods_itemid.Split(';');
                string[] nums = p_shop.goods_num.Split(';');
                for (int i = 0; i < strs.Length; i++)
                {
                    if (strs[i] == 101.ToString())
                    {
                        p_rmb += int.Parse(nums[i]);
                    }
                }
            }
        }

        TalkingDataManager.Instance.playerOnChargeRequset(p_rolename,p_shop.goods_price,p_rmb);
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("Pay",p_roleid,p_rolename,p_gameOrderId,p_amount);
		}
	}
	
	//平台1----------------------------------------------------------------------------------
	
	//调用android
	public	void ConnectAndroid(string p_fun){

	 	if(Application.isEditor){
			return;
		}
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
            // The activity needs a parameterless Java method with exactly this name.
            jo.Call(p_fun);
        }
	}

}
