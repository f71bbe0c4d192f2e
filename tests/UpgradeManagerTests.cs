/*
 * Runs the Upgrade Manager window on the shared UI thread against Python's http.server serving a
 * temporary host folder, with a shell script as the main program that records its arguments. The
 * constructor fills that folder with version.txt and two upgrade zips for builds 4 and 5; the
 * second zip holds a small CustomUpgrade.exe compiled at run time. Each test brings the host into
 * some state, opens the window, whose Load starts the background worker, and then checks the
 * labels' recorded texts, the target folder and that main.sh ran with "upgrade". Dispose closes
 * the window, resumes and kills the host and deletes the temporary folder.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using belviVexUpgmgr;
using belviVexUpgmgrLib;
using Xunit;

// The Upgrade Manager against a local upgrade host (Python's http.server) at the address of its settings.
public class UpgradeManagerTests : IDisposable
{
    // FrmMain as its Load joins it to UpgMgr, with the values Load takes from the command line.
    class Window : FrmMain
    {
        /// <summary>
        /// TextChanged fires on the UI thread while the test thread reads the queue, so a
        /// concurrent queue holds each text in order.
        /// </summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Texts = new System.Collections.Concurrent.ConcurrentQueue<string>();

        public Window(string target, string main)
        {
            TargetDir = target;
            MainFilePath = main;
            ProcessId = -1;
            UpgManager = new UpgMgr(target, new Version("1.0.3.0"));
            foreach (var name in new[] { "lblStatus", "lblUpgrades", "lblAvailableVer" })
                Get<Control>(name).TextChanged += (s, e) => Texts.Enqueue(((Control)s).Text);
        }

        public T Get<T>(string name)
        {
            // Private FrmMain fields are read through reflection, so a wrong name makes GetField
            // return null and the call fail.
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        }

        public void Call(string method)
        {
            // The private handler runs on the window's thread with the window as sender and null
            // event args.
            Invoke(new MethodInvoker(() => typeof(FrmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { this, null })));
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad is not called, so FrmMain's own Load handling is skipped; the
            // constructor has already set what it needs, and only the worker is started.
            Get<BackgroundWorker>("bg1").RunWorkerAsync();
        }
    }

    readonly string dir = Path.Combine(Path.GetTempPath(), "upg" + Guid.NewGuid().ToString("N"));
    readonly string hostDir, target, mainArgs;
    Process host;
    Window window;
    System.Threading.Tasks.Task closed;

    public UpgradeManagerTests()
    {
        hostDir = Directory.CreateDirectory(Path.Combine(dir, "host")).FullName;
        target = Directory.CreateDirectory(Path.Combine(dir, "target")).FullName;
        mainArgs = Path.Combine(dir, "main_args.txt");
        // main.sh writes its arguments to main_args.txt, which MainStartedWithUpgrade reads.
        File.WriteAllText(Path.Combine(dir, "main.sh"), "#!/bin/sh\necho \"$@\" > " + mainArgs + "\n");
        // The script must be executable before the manager can run it.
        Process.Start("chmod", "+x " + Path.Combine(dir, "main.sh")).WaitForExit();
        File.WriteAllText(Path.Combine(hostDir, "version.txt"), "1.0.5.0");
        Zip(4, "four.txt", Encoding("four"));
        var exe = Path.Combine(dir, "CustomUpgrade.exe");
        // The program writes custom_ran.txt to a relative path, that is, into its working
        // directory; AssertUpgradesApplied looks for it in the target folder.
        new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
            "class P { static void Main() { System.IO.File.WriteAllText(\"custom_ran.txt\", \"ran\"); } }");
        Zip(5, "five.txt", Encoding("five"), "CustomUpgrade.exe", File.ReadAllBytes(exe));
    }

    static byte[] Encoding(string text)
    {
        return System.Text.Encoding.UTF8.GetBytes(text);
    }

    void Zip(int build, params object[] entries)
    {
        using (var zip = new Ionic.Zip.ZipFile())
        {
            // Entries come in pairs of name and bytes, so an odd count would index past the end.
            for (int i = 0; i < entries.Length; i += 2)
                zip.AddEntry((string)entries[i], (byte[])entries[i + 1]);
            zip.Save(Path.Combine(hostDir, "upgrade" + build + ".zip"));
        }
    }

    /// <summary>Serves hostDir with Python's http.server; without sendLength its answers carry no Content-Length.</summary>
    void StartHost(bool sendLength = true)
    {
        // Formatting the manager's URL format with 0 yields its address, and the host listens on
        // that URL's port.
        var port = new Uri(string.Format(new UpgMgr(target, new Version()).UpgradesUrlFormat, 0)).Port;
        var arguments = "-m http.server " + port + " --bind 127.0.0.1 --directory " + hostDir;
        if (!sendLength)
        {
            // Here a script replaces the module call: its handler drops the Content-Length header
            // and passes every other header through.
            arguments = Path.Combine(dir, "host.py");
            File.WriteAllText(arguments, "import functools, http.server\n"
                + "class Handler(http.server.SimpleHTTPRequestHandler):\n"
                + "    def send_header(self, keyword, value):\n"
                + "        if keyword != 'Content-Length': super().send_header(keyword, value)\n"
                + "http.server.test(functools.partial(Handler, directory=r'" + hostDir + "'), port=" + port + ", bind='127.0.0.1')\n");
        }
        // With -u, output is unbuffered, so the first line reaches ReadLine at once and serves as
        // the ready signal.
        host = Process.Start(new ProcessStartInfo("python3", "-u " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        host.StandardOutput.ReadLine();
    }

    void Signal(string signal)
    {
        // STOP and CONT pause and resume the host process.
        Process.Start("kill", "-" + signal + " " + host.Id).WaitForExit();
    }

    void StartWindow()
    {
        // The window is created on the shared UI thread; closed completes when its message loop
        // ends.
        closed = UiThread.Run(() => new Window(target, Path.Combine(dir, "main.sh")), out window);
    }

    void WaitFor(Func<bool> condition)
    {
        // A 30-second deadline, with the labels' texts in the failure message.
        var end = DateTime.Now.AddSeconds(30);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out; window showed: " + string.Join(" | ", window.Texts.ToArray()));
            Thread.Sleep(50);
        }
    }

    bool MainStartedWithUpgrade()
    {
        return File.Exists(mainArgs) && File.ReadAllText(mainArgs).Trim() == "upgrade";
    }

    void AssertUpgradesApplied()
    {
        Assert.Equal("four", File.ReadAllText(Path.Combine(target, "four.txt")));
        Assert.Equal("five", File.ReadAllText(Path.Combine(target, "five.txt")));
        Assert.True(File.Exists(Path.Combine(target, "custom_ran.txt")), "CustomUpgrade.exe did not run");
        // After applying, the upgrades folder under the target must hold no files.
        Assert.Empty(Directory.GetFiles(Path.Combine(target, "upgrades")));
    }

    [Fact]
    public void DownloadsAndAppliesEachUpgradeThenStartsMain()
    {
        StartHost();
        StartWindow();
        // The window closes itself once it is done, which ends its loop.
        Assert.True(closed.Wait(60000));
        Assert.Contains("1.0.5.0", window.Texts);
        Assert.Contains("1 of 2", window.Texts);
        Assert.Contains("2 of 2", window.Texts);
        Assert.Contains("Applied. Going back to main...", window.Texts);
        AssertUpgradesApplied();
        // main.sh runs as a separate process, so its output file is polled.
        WaitFor(MainStartedWithUpgrade);
    }

    [Fact]
    public void HostThatSendsNoLengthStillDeliversTheUpgrades()
    {
        StartHost(sendLength: false);
        StartWindow();
        WaitFor(MainStartedWithUpgrade);
        AssertUpgradesApplied();
    }

    [Fact]
    public void NothingNewerStartsMain()
    {
        // A host version equal to the current one means nothing is newer.
        File.WriteAllText(Path.Combine(hostDir, "version.txt"), "1.0.3.0");
        StartHost();
        StartWindow();
        Assert.True(closed.Wait(60000));
        Assert.Contains("No upgrade available", window.Texts);
        Assert.False(File.Exists(Path.Combine(target, "four.txt")));
        // Even with no upgrade, main is still started with the upgrade argument.
        WaitFor(MainStartedWithUpgrade);
    }

    [Fact]
    public void HostDownShowsErrorAndRetrySucceedsOnceItIsUp()
    {
        // No host is started, so the check fails and shows the error with its retry link.
        StartWindow();
        WaitFor(() => window.Texts.Any(t => t.StartsWith("An error occured: ")));
        WaitFor(() => window.Get<LinkLabel>("lnkRetry").Visible);
        Assert.False(MainStartedWithUpgrade());
        StartHost();
        // The retry runs only after the host is up, and must then apply everything.
        window.Call("lnkRetry_LinkClicked");
        Assert.True(closed.Wait(60000));
        AssertUpgradesApplied();
        WaitFor(MainStartedWithUpgrade);
    }

    [Fact]
    public void CancelAsksForConfirmationAndStopsTheDownload()
    {
        StartHost();
        // The paused host leaves the request hanging at "Checking upgrades...", which gives time
        // to cancel.
        Signal("STOP");
        StartWindow();
        WaitFor(() => window.Texts.Contains("Checking upgrades..."));
        // PerformClick opens a modal question, so it is queued with BeginInvoke rather than waited
        // on.
        window.BeginInvoke(new MethodInvoker(() => window.Get<Button>("btnCancel").PerformClick()));
        Form question = null;
        // The confirmation box is found among the open forms by its caption.
        WaitFor(() => (question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "belviVex UpgMgr")) != null);
        question.Invoke(new MethodInvoker(() => question.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick()));
        // Resuming the host lets the pending request end, so the worker can see the cancellation.
        Signal("CONT");
        Assert.True(closed.Wait(60000));
        Assert.Contains("An error occured: User canceled", window.Texts);
        Assert.False(File.Exists(Path.Combine(target, "four.txt")));
        // The cancelled download leaves no files in the upgrades folder.
        Assert.Empty(Directory.GetFiles(Path.Combine(target, "upgrades")));
        WaitFor(MainStartedWithUpgrade);
    }

    public void Dispose()
    {
        // Close disposes the window and waits for its loop to end before the host and the folder
        // go.
        UiThread.Close(window, closed);
        if (host != null)
        {
            // The host is resumed in case a test left it paused, then killed and waited on.
            Signal("CONT");
            host.Kill();
            host.WaitForExit();
        }
        Directory.Delete(dir, true);
    }
}
