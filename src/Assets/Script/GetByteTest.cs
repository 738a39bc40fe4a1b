using UnityEngine;

public class GetByteTest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Mathf.Pow(2, 0) is 1, so this tests bit 0 of 2 and logs 0.
        int s = getbyteval(2, (int)Mathf.Pow(2, 0));
        Debug.Log(s);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns 1 when a and b share any set bit, else 0.
    /// </summary>
    public int getbyteval(int a, int b)
    {
        int s;
        if ((a & b) != 0)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }

        return s;
    }
}
