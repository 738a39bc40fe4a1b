using UnityEngine;

public class GetTest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Logs whether this object has an MSBaseObject component.
        MSBaseObject box = transform.GetComponent<MSBaseObject>();
        if (box == null)
        {
            Debug.Log("null");
        }
        else
        {
            Debug.Log("finded");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
