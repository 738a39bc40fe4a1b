using UnityEngine;

public class StartGame : MonoBehaviour {

	void Start () {
        BindAll.bindAll();
	}
}
