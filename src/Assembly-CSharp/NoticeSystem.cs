/*
 * Downloads notices and notice images from the game server and exposes them to other code. Awake
 * publishes the component through Instance. Start then requests the notice text, parses it into
 * NoticeData and fires NoticeListener, so GetNotice is filled once that event arrives.
 * GetImg(string) downloads one image, stores it for GetImg() and fires NoticeImageListener.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

public class NoticeSystem : MonoBehaviour
{
    private static NoticeSystem _instance;
    /// <summary>
    /// These static listeners are fired after each successful download and are not tied to any one
    /// instance.
    /// </summary>
    public static FreeEventListener NoticeListener = new FreeEventListener();
	public static FreeEventListener NoticeImageListener = new FreeEventListener();
    //图片
    protected Texture m_img;
	
	//存放的公告
    private List<NoticeData> m_allData = new List<NoticeData>();
	
	private bool m_canShow = false;

    private string downPath = string.Empty;
	
    /// <summary>
    /// Null until Awake has run; a later instance replaces an earlier one.
    /// </summary>
    public static NoticeSystem Instance
    {
        get
        {
            return _instance;
        }
    }

    public void Awake()
    {
        _instance = this;
        
        downPath = Application.persistentDataPath + "/IMG/";
         
        Debug.Log(downPath);
    }
    
	void Start () 
	{
		
        StartCoroutine(GET("http://" + NetProtocols.HOST + "/hideseek/backstage/resource/notice/notice.txt"));
    }
    public Texture GetImg()
    {
        return m_img;
    }
    IEnumerator GET(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        // A failed notice request is reported through PromptManager, while a failed image request
        // below is only logged.
        if (www.error != null)
        {
            PromptManager.Instance.NetConnectFail();
            Debug.Log(www.error);
        }
        else
        {
            Debug.Log("[NoticeExample] notice data : " + www.text);
            SerializeNotice(www.text);
            NoticeListener.SendEvent();
        }
    }
    public void GetImg(string imgName)
    {
        StartCoroutine(GETIMG("http://" + NetProtocols.HOST + "/hideseek/backstage/resource/notice/", imgName));
    }
    IEnumerator GETIMG(string url, string imgName)
    {
        WWW www =new WWW(url+imgName);
        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            m_img = www.texture;
            NoticeImageListener.SendEvent();
        }

    }
	/// <summary>
	/// 暴露出去，需要显示公告时调用
	/// </summary>
	/// <returns></returns>
	public List<NoticeData> GetNotice()
	{
		return m_allData;
	}
	
	/// <summary>
	/// 解析公告
	/// </summary>
	/// <param name="data"></param>
	private void SerializeNotice(string data)
	{
		m_allData.Clear();
		// The text must be a JSON array of arrays with at least 11 fields each; every field is
		// turned into a string.
		JsonData temdata = new JsonData();
		temdata=JsonMapper.ToObject(data);
     
        for (int i = 0; i < temdata.Count; i++)
        {
            JsonData t_v = temdata[i];
            NoticeData d = new NoticeData(t_v[0].ToString(), t_v[1].ToString(), t_v[2].ToString(), t_v[3].ToString(), t_v[4].ToString(), t_v[5].ToString(), t_v[6].ToString(), t_v[7].ToString(), t_v[8].ToString(), t_v[9].ToString(), t_v[10].ToString());
            
            // When field 7 equals 1, the notice goes to NoticeDataManager instead of this list. A
            // non-numeric field 7 makes int.Parse throw.
            if (int.Parse(t_v[7].ToString())==1)
            {
                Singleton<NoticeDataManager>.Instance.AddNoticeData(d);
            }
            else
            {
                // Skips an entry that Contains already finds in the list.
                if (!m_allData.Contains(d))
                {
                    m_allData.Add(d);
                }
            }
        }
		SortOfNotice(m_allData);
        Debug.Log("[NoticeExample] client data : " + JsonMapper.ToJson(m_allData));
    }
	/// <summary>
	/// Bubble sort, ascending by dailytime, that stops after a pass with no swap; equal items keep
	/// their order. Example with dailytime 3,1,2: the first pass swaps to 1,3,2 and then 1,2,3; the
	/// second pass swaps nothing, which ends the loop.
	/// </summary>
	private void SortOfNotice(List<NoticeData> list)
    { 
	    int i,j;    
	    bool flag = false;    //flag用来作为标记
		NoticeData temp;
 
	    for(j=1;j < list.Count && !flag; j++)    
	    {    
	        flag = true;        //将flag设为真
	           
	        for(i=0; i < list.Count-j; i++)    
	        {    
                if(list[i].dailytime > list[i+1].dailytime)       //比较相邻两个元素的大小，并进行交换
	            {    
		            flag = false;   //如果发生交换，则设置标记flag为假
		            temp = list[i];   
		            list[i] = list[i+1];   
		            list[i+1] = temp;   
	            }  
	        }  
	     }  
	 }
    
}
