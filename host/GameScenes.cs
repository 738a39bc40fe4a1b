// The scenes of the game, built as Unity would load them from the project's scene files.
using UnityEngine;

public static class GameScenes
{
    public static void Register()
    {
        Engine.RegisterScene("Launch", () => new GameObject("Launch").AddComponent<Launch>());
        Engine.RegisterScene("Main", BuildMain);
    }

    private static void BuildMain()
    {
        new GameObject("StartGame").AddComponent<StartGame>();
    }
}
