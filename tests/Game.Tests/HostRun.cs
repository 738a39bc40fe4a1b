// Runs the host (the game's start) as a user would: commands on standard input, what it prints back.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HostRun : IDisposable
{
    private readonly Process _process;

    /// <param name="p_server">"127.0.0.1:port" of a servers stand-in the test runs, or null for the host's own</param>
    /// <param name="p_dataPath">the persistentDataPath to keep between starts, or null for a fresh one</param>
    public HostRun(string p_server = null, string p_dataPath = null)
    {
        string l_dll = Path.Combine(Path.GetDirectoryName(typeof(HostRun).Assembly.Location), "host.dll");
        ProcessStartInfo l_info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = Encoding.UTF8 };
        l_info.ArgumentList.Add(l_dll);
        if (p_dataPath != null)
        {
            l_info.ArgumentList.Add(p_dataPath);
        }
        if (p_server != null)
        {
            l_info.Environment["HIDESEEK_HOST"] = p_server;
        }
        _process = Process.Start(l_info);
    }

    /// <summary> Sends commands (one a line) and returns what the host printed while running them. </summary>
    public string Send(string p_commands)
    {
        _process.StandardInput.Write(p_commands + "\nwait 0\n");
        _process.StandardInput.Flush();
        StringBuilder l_output = new StringBuilder();
        string l_line;
        while ((l_line = _process.StandardOutput.ReadLine()) != null && l_line != "> wait 0")
        {
            l_output.AppendLine(l_line);
        }
        return l_output.ToString();
    }

    public void Dispose()
    {
        _process.StandardInput.Close();
        _process.StandardOutput.ReadToEnd();
        _process.WaitForExit();
        _process.Dispose();
    }

    /// <summary> One start of the game with these commands. </summary>
    public static string Run(string p_commands, string p_server = null, string p_dataPath = null)
    {
        using (HostRun l_run = new HostRun(p_server, p_dataPath))
        {
            return l_run.Send(p_commands);
        }
    }

    /// <summary> Commands that register an account from the cover (once it has downloaded its tables and maps) and give it a nickname. </summary>
    public const string REGISTER = "wait 5\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_13\nwait 0.3\n"
        + "type UIRegister/common_0zhuce_main1/font_zhanghao2 alice\ntype UIRegister/common_0zhuce_main1/font_mima2 secret\n"
        + "tap UIRegister/common_0zhuce_main1/common_button_14\nwait 2\n"
        + "type CreateNickName/common_name_main1/font_name Bobby\ntap CreateNickName/common_name_main1/common_button_01\nwait 1";

    /// <summary> Commands that register a new account (REGISTER) and reach the uncovered hall: the tutorial goes on to its level,
    /// is skipped there (back in the hall, named `uiMain` as the room's exit makes it), its last two steps are tapped on,
    /// the VS list and the notice are closed. The server then holds guide progress 4, so a second entry goes straight to the hall. </summary>
    public const string HALL = REGISTER + "\ntap TeachManagerUI/Button\nwait 1\ntap TeachManagerUI/Button\nwait 1\ntap TeachManagerUI/Button\nwait 1\ntap TeachManagerUI/Button\nwait 3\n"
        + "tap TeachManagerUI/skipbutton\nwait 0.5\ntap ViewTeachTips/common_button_01\nwait 2\n"
        + "tap TeachManagerUI/Button\nwait 1\ntap TeachManagerUI/Button\nwait 1\ntap TeachManagerUI/Button\nwait 1\ntap TeachManagerUI/Button\nwait 1\n"
        + "tap VS/common_back_button\nwait 1\ntap ViewGongGao/common_close_button\nwait 0.5";

    /// <summary> HALL for a second account on the same server: account bob, nickname Carol. </summary>
    public static readonly string SECOND_HALL = HALL.Replace("alice", "bob").Replace("Bobby", "Carol");

    /// <summary> Sends each host its commands at the same time (both keep their frames going); their outputs in that order. </summary>
    public static string[] Both(HostRun p_first, string p_firstCommands, HostRun p_second, string p_secondCommands)
    {
        System.Threading.Tasks.Task<string> l_first = System.Threading.Tasks.Task.Run(() => p_first.Send(p_firstCommands));
        string l_second = p_second.Send(p_secondCommands);
        return new[] { l_first.Result, l_second };
    }

    /// <summary> What the N-th `screen` of a run printed (from 1). </summary>
    public static string Screen(string p_output, int p_index)
    {
        return p_output.Split("> screen")[p_index];
    }

    public static string TempFolder()
    {
        string l_path = Path.Combine(Path.GetTempPath(), "hideseek-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(l_path);
        return l_path;
    }
}
