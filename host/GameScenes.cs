// The scenes of the game, built as Unity would load them from the project's scene files.
using UnityEngine;

public static class GameScenes
{
    public static void Register()
    {
        // Program calls Register before loading "Launch", so both scene names must be registered
        // before any scene load.
        Engine.RegisterScene("Launch", () => new GameObject("Launch").AddComponent<Launch>());
        Engine.RegisterScene("Main", BuildMain);
    }

    private static void BuildMain()
    {
        new GameObject("SDKManager").AddComponent<SDKManager>().defultLogin = true;
        new GameObject("PromptManager").AddComponent<PromptManager>();
        new GameObject("GetPromptManager").AddComponent<GetPromptManager>();
        new GameObject("TalkingDataManager").AddComponent<TalkingDataManager>();
        new GameObject("NoticeSystem").AddComponent<NoticeSystem>();
        new GameObject("RoomDatRecorder").AddComponent<RoomDatRecorder>().gameModel = GameModel.None;
        new GameObject("TeachManager").AddComponent<TeachManager>();

        GameObject l_global = new GameObject("Global");
        // Global survives scene loads, so its audio source and its four GlobalBase components
        // outlive the Main scene.
        Object.DontDestroyOnLoad(l_global);
        l_global.AddComponent<AudioSource>();
        // The array is built with all four components added before the loop runs, so every Init,
        // run in array order, finds the others and the AudioSource already on the object.
        foreach (GlobalBase l_base in new GlobalBase[] { l_global.AddComponent<AudioBuilder>(), l_global.AddComponent<Heartbeat>(), l_global.AddComponent<MapUpdate>(), l_global.AddComponent<ConfigUpdate>() })
        {
            l_base.Init();
        }

        // StartGame is added last, after the managers and Global are set up.
        new GameObject("StartGame").AddComponent<StartGame>();
    }
}
