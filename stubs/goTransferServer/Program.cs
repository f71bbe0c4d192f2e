// Stand-in for the goTransfer server, which cannot be had: serves the remote object
// "DALTENIADac.Servers" on 127.0.0.1:port and file transfers on port + 1.
// Settings are in goTransferServer.exe.config; a "key=value" argument overrides one.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using belviVexDataAccessLib.FTServer;
using belviVexDataAccessLib.Server;

namespace goTransferServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            Func<string, string> setting = key =>
            {
                string arg = args.FirstOrDefault(a => a.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
                return arg != null ? arg.Substring(key.Length + 1) : ConfigurationManager.AppSettings[key];
            };
            int port = int.Parse(setting("port"));
            string passKey = setting("passkey");
            string dataFolder = Path.GetFullPath(setting("datafolder"));

            Store store = new Store(dataFolder, setting("servername"), setting("adminusername"), setting("adminpassword"), setting("adminemail"));
            DataAccessServerCore core = new DataAccessServerCore(port, passKey);
            core.Register("DALTENIADac.Servers", new ServersService(store));
            new FileTransferServer(port + 1, passKey, store.FilesFolder).Start();
            Console.WriteLine("goTransfer server listening on 127.0.0.1:" + port + " (data in " + dataFolder + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
