// The servers stand-in on its own: `dotnet run --project stubs/GameServer` serves until stopped and prints its address.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main()
        {
            Server l_server = new Server();
            l_server.Start();
            Console.WriteLine("HIDESEEK_HOST=" + l_server.Host);
            ManualResetEvent l_stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; l_stop.Set(); };
            l_stop.WaitOne();
            l_server.Stop();
        }
    }
}
