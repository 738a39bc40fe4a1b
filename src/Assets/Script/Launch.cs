/*
 * Clears the EffectBuider singleton, then loads the "Main" scene on start.
 */
using UnityEngine;

public class Launch : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		Singleton<EffectBuider> .Instance.Clear();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
	}
}
