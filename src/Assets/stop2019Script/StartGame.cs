/*
 * At scene start, runs BindAll, initialises ServerConnection, then opens the cover panel.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	void Start () {
        BindAll.bindAll();
        Singleton<ServerConnection>.Instance.Init();
        BasePanelManager.CreatePanel<ViewCover>("UICover", true);
	}
}
