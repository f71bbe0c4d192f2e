using System;
using System.IO;
using System.Windows.Forms;

namespace DALTENIA
{
    static class Program
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// A .gtx argument is a server file to add; other arguments that are files or folders are
        /// uploaded. The upgrade manager restarts the program with the argument "upgrade".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Costura.AssemblyLoader.Attach();
            foreach (string arg in args)
            {
                if (arg == "upgrade")
                    continue;
                if (arg.EndsWith(".gtx", StringComparison.OrdinalIgnoreCase))
                    Common.GTX_FilePath = arg;
                else if (File.Exists(arg) || Directory.Exists(arg))
                    Common.FilesToUpload.Add(arg);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        /// <summary>
        /// Appends a line to the log file in the data folder; never throws.
        /// </summary>
        internal static void AddLog(string text)
        {
            lock (logLock)
            {
                try
                {
                    Directory.CreateDirectory(Common.dalteniaDataFolder);
                    File.AppendAllText(Path.Combine(Common.dalteniaDataFolder, "goTransfer.log"), DateTime.Now + " " + text + Environment.NewLine);
                }
                catch
                {
                }
            }
        }
    }
}
