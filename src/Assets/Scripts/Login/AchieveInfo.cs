/// <summary>
/// Holds an id and a value, both assigned by its constructor.
/// </summary>
public class AchieveInfo
{
    public int m_id;
    public int m_val;

    public AchieveInfo(int id, int val)
    {
        m_id = id;
        m_val = val;
    }
}
