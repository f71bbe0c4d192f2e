/*
 * Starts the upgrade window after hooking assembly resolution, so that a request for the Ionic.Zip
 * library is answered from a copy embedded in this executable.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace belviVexUpgmgr
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handler is registered before FrmMain is created, since the form uses Ionic.Zip
            // types.
            AppDomain.CurrentDomain.AssemblyResolve += Resolver;
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Any name containing "Ionic.Zip" is loaded from the embedded resource bytes; other names,
        /// and failures, return null so normal resolution fails as usual.
        /// </summary>
        private static Assembly Resolver(Object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains("Ionic.Zip"))
            {
                try
                {
                    var exAssembly = Assembly.GetExecutingAssembly();
                    using (var stream = exAssembly.GetManifestResourceStream("belviVexUpgMgr.Ionic.Zip.dll"))
                    {
                        var assmBytes = new byte[stream.Length];
                        stream.Read(assmBytes, 0, assmBytes.Length);
                        return Assembly.Load(assmBytes);
                    }
                }
                catch (Exception e)
                {
                    return null;
                }
            }

            return null;
        }
    }
}
