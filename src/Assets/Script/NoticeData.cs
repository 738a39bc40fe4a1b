/*
 * Builds a notice either from a JSON array string with eleven positional elements or from eleven
 * separate strings; both decode title and content as URL-escaped UTF-8. The string constructor
 * also unescapes image, type, interval and hours, while the JSON constructor copies those as they
 * are. Numeric fields use int.Parse and long.Parse, so non-numeric text throws.
 */
using LitJson;

public class NoticeData
{

    public string noticetype = string.Empty;
    public string interval = string.Empty;
    public string starthour = string.Empty;
    public string endhour = string.Empty;

    public NoticeData(string data)
    {
        UnityEngine.Debug.Log(data);
        JsonData info = JsonMapper.ToObject(data);
        // Positions are fixed: 0 id, 1 title, 2 content, 3 start, 4 end, 5 daily time, 6 image, 7
        // type, 8 interval, 9 start hour, 10 end hour.
        noticeid = int.Parse(info[0].ToString());
        title = UnityEngine.WWW.UnEscapeURL(info[1].ToString(),  System.Text.Encoding.GetEncoding("utf-8"));
        content = UnityEngine.WWW.UnEscapeURL(info[2].ToString(), System.Text.Encoding.GetEncoding("utf-8"));
        // NoticeMono compares starttime and overtime with the server time divided by 1000.
        starttime =long.Parse(info[3].ToString());
        overtime = long.Parse(info[4].ToString());
        dailytime = int.Parse(info[5].ToString());
        image = info[6].ToString();
        noticetype = info[7].ToString();
        // NoticeMono parses interval as whole seconds between shows, and splits starthour and
        // endhour on ':' into hour and minute.
        interval = info[8].ToString();
        starthour = info[9].ToString();
        endhour = info[10].ToString();
    }

    public NoticeData(string noticeid, string title, string content, string starttime, string overtime, string dailytime, string image, string noticetype, string interval, string starthour, string endhour)
    {
        this.noticeid = int.Parse(noticeid);
        this.title = UnityEngine.WWW.UnEscapeURL(title, System.Text.Encoding.GetEncoding("utf-8"));
        this.content = UnityEngine.WWW.UnEscapeURL(content, System.Text.Encoding.GetEncoding("utf-8"));
        this.starttime = long.Parse(starttime);
        this.overtime = long.Parse(overtime);
        this.dailytime =int.Parse(dailytime);
        this.image = UnityEngine.WWW.UnEscapeURL(image, System.Text.Encoding.GetEncoding("utf-8"));
        this.noticetype = UnityEngine.WWW.UnEscapeURL(noticetype, System.Text.Encoding.GetEncoding("utf-8"));
        this.interval = UnityEngine.WWW.UnEscapeURL(interval, System.Text.Encoding.GetEncoding("utf-8"));
        this.starthour = UnityEngine.WWW.UnEscapeURL(starthour, System.Text.Encoding.GetEncoding("utf-8"));
        this.endhour = UnityEngine.WWW.UnEscapeURL(endhour, System.Text.Encoding.GetEncoding("utf-8"));
    }

    /// <summary>
    /// 公告id
    /// </summary>
    public int noticeid { get; private set; }
    /// <summary>
    /// 标题
    /// </summary>
    public string title { get; private set; }
    /// <summary>
    /// 内容
    /// </summary>
    public string content { get; private set; }
    /// <summary>
    /// 开始时间戳  ms
    /// </summary>
    public long starttime { get; private set; }
    /// <summary>
    /// 结束时间戳  ms
    /// </summary>
    public long overtime { get; private set; }
    /// <summary>
    /// 剩余时间   s 
    /// </summary>
    public int dailytime { get; private set; }
    /// <summary>
    /// 图片
    /// </summary>
    public string image { get; private set; }
}
