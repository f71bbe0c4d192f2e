using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// One thread runs every window of the tests, one after another: Mono's WinForms posts
// a BackgroundWorker's events to the first thread that ran a message loop.
static class UiThread
{
    static readonly BlockingCollection<Action> jobs = new BlockingCollection<Action>();
    static readonly Control marshal;
    static ApplicationContext context;
    static Form current;

    static UiThread()
    {
        var ready = new ManualResetEvent(false);
        Control control = null;
        var thread = new Thread(() =>
        {
            control = new Control();
            control.Handle.ToString();
            ready.Set();
            foreach (var job in jobs.GetConsumingEnumerable())
                job();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.WaitOne();
        marshal = control;
    }

    /// <summary>Creates the window on the UI thread and runs it; the task ends when its message loop does.</summary>
    public static Task Run<T>(Func<T> create, out T window) where T : Form
    {
        var closed = new TaskCompletionSource<bool>();
        var created = new BlockingCollection<T>();
        jobs.Add(() =>
        {
            var form = create();
            form.Handle.ToString();
            context = new ApplicationContext(form);
            current = form;
            created.Add(form);
            try
            {
                Application.Run(context);
            }
            finally
            {
                current = null;
                closed.SetResult(true);
            }
        });
        if (!created.TryTake(out window, 60000))
            throw new TimeoutException("The previous window's loop is still running");
        return closed.Task;
    }

    /// <summary>Disposes the window and waits until its loop has ended. Mono posts the quit to the main form,
    /// and a dialog's loop that was still ending may have taken it: then the quit is posted again, but only
    /// from within this window's own loop, so that no later window receives it.</summary>
    public static bool Close(Form window, Task closed)
    {
        for (int i = 0; i < 30 && !closed.Wait(i == 0 ? 0 : 1000); i++)
            marshal.BeginInvoke(new MethodInvoker(() =>
            {
                if (current != window)
                    return;
                if (!window.IsDisposed)
                    window.Dispose();
                else
                {
                    context.MainForm = null;
                    Application.ExitThread();
                }
            }));
        return closed.Wait(30000);
    }
}
