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

    /// <summary>Runs the action on the UI thread, whatever window is open.</summary>
    public static void Invoke(Action action)
    {
        marshal.Invoke(action);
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
            created.Add(form);
            try
            {
                Application.Run(form);
            }
            finally
            {
                closed.SetResult(true);
            }
        });
        window = created.Take();
        return closed.Task;
    }
}
