// Runs the host (the game's start) as a user would: commands on standard input, what it prints back.
using System.Diagnostics;
using System.IO;

public static class HostRun
{
    public static string Run(string p_commands, string p_dataPath = null)
    {
        string l_dll = Path.Combine(Path.GetDirectoryName(typeof(HostRun).Assembly.Location), "host.dll");
        ProcessStartInfo l_info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        l_info.ArgumentList.Add(l_dll);
        if (p_dataPath != null)
        {
            l_info.ArgumentList.Add(p_dataPath);
        }
        using (Process l_process = Process.Start(l_info))
        {
            l_process.StandardInput.Write(p_commands.Replace(";", "\n") + "\n");
            l_process.StandardInput.Close();
            string l_output = l_process.StandardOutput.ReadToEnd();
            l_process.WaitForExit();
            return l_output;
        }
    }
}
