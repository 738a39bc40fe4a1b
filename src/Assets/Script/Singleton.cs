/// <summary>
/// 单例基类: 第一次使用时创建实例
/// </summary>
public class Singleton<T> where T : new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // T needs a public parameterless constructor; the first read creates the instance, and
            // later reads return it.
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }
}
