/*
 * Starts goTransfer's frmMain on its own UI thread against a wiped data folder, optionally seeded
 * with a saved servers list, and gives tests helpers for driving it. The helpers reach controls
 * and private fields by name through reflection and run their reads and writes on the forms'
 * threads. Clicks are only posted, so a modal dialog they open never blocks the test, and
 * everything asynchronous is awaited with WaitFor, which polls every 50 ms. DataFolder is static
 * and each constructor deletes it, so two instances at once would share and wipe the same folder.
 * Dispose closes the other open forms, newest first, before closing the main window.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DALTENIA;
using Xunit;

// goTransfer's main window as Program.Main runs it, with its data folder under XDG_CONFIG_HOME
// (the README's test command points that at a new folder).
class GoTransferApp : IDisposable
{
    public static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "belviVex", "goTransferConsole");
    /// <summary>
    /// The saved servers list that the constructor seeds and SavedServers reads back.
    /// </summary>
    public static readonly string ServersXml = Path.Combine(DataFolder, "ServersList.xml");

    public readonly frmMain Main;
    /// <summary>
    /// Handed back to UiThread.Close together with Main in Dispose.
    /// </summary>
    readonly Task closed;

    /// <summary>Starts the window on a clean data folder holding these saved servers.</summary>
    public GoTransferApp(params string[][] servers) : this(servers, null)
    {
    }

    /// <summary>Also runs prepare after the data folder is laid, before the window starts.</summary>
    public GoTransferApp(string[][] servers, Action prepare)
    {
        if (Directory.Exists(DataFolder))
            Directory.Delete(DataFolder, true);
        Directory.CreateDirectory(DataFolder);
        // An empty array writes no list at all, so the app starts with no saved servers.
        if (servers.Length > 0)
        {
            var table = NewServersTable();
            foreach (var server in servers)
                table.Rows.Add(server);
            table.WriteXml(ServersXml);
        }
        if (prepare != null)
            prepare();
        // The form is built on the UI thread that UiThread.Run starts and handed back through out.
        closed = UiThread.Run(() => new frmMain(), out Main);
        try
        {
            // The navigation is enabled from the start too: wait until Load has shown the Servers page and its load has ended.
            WaitFor(() => Ui(() => Get<object>(Main, "_activePage") != null && Get<Control>(Main, "pnlModulesNav").Enabled));
        }
        catch
        {
            // Closes whatever did start before rethrowing, so a failed start does not leave a
            // window thread running.
            Dispose();
            throw;
        }
    }

    /// <summary>A saved server: name, address, port, pass key, username, password, role, status, auto login, user id.</summary>
    public static string[] Server(string name, string ip, int port, string passKey, string username, string password, bool autoLogin = false, int userId = 1, string role = "ADMIN")
    {
        // The password is stored encrypted and the status always "Offline"; the bools give "True"
        // or "False" through ToString.
        return new[] { name, ip, port.ToString(), passKey, username, goLib.Classes.Utils.GetEncryptedString(password), role, "Offline", autoLogin.ToString(), userId.ToString() };
    }

    static DataTable NewServersTable()
    {
        var table = new DataTable("tblServers");
        foreach (var column in "ServerName ServerIP Port Passkey Username Password UserRole ServerStatus AutoLogin UserId".Split(' '))
            table.Columns.Add(column);
        return table;
    }

    /// <summary>The saved list, read again while goTransfer is still writing it.</summary>
    public static DataTable SavedServers()
    {
        // Attempts 0 to 19 swallow a failure and sleep 100 ms, about two seconds in all; at
        // attempt 20 the filter is false, so that exception reaches the caller.
        for (int attempt = 0; ; attempt++)
        {
            try
            {
                var table = NewServersTable();
                table.ReadXml(ServersXml);
                return table;
            }
            catch (Exception) when (attempt < 20)
            {
                Thread.Sleep(100);
            }
        }
    }

    public static int FreePort()
    {
        // Port 0 lets the OS choose a free port; the listener is stopped again, so the port is
        // only free at that moment.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static T Get<T>(object owner, string name)
    {
        // Walks the base types because GetField does not return private fields declared in a base
        // class; a wrong T throws InvalidCastException.
        for (var type = owner.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
                return (T)field.GetValue(owner);
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    public T Ui<T>(Func<T> read)
    {
        // Invoke blocks until read has run on the UI thread, and an exception it throws reaches
        // the caller.
        return (T)Main.Invoke(read);
    }

    /// <summary>Clicks without waiting, since a click may open a modal dialog.</summary>
    public static void Click(Control button)
    {
        button.BeginInvoke(new MethodInvoker(() => ((IButtonControl)button).PerformClick()));
    }

    /// <summary>Clicks the module's button in the navigation panel, again if its page is not shown yet.</summary>
    public void ShowModule(string text, string page)
    {
        // The button is found by its visible text. It is clicked again every half second until the
        // main form's _activePage is the named page, as one click may not switch it.
        var button = Ui(() => All(Get<Control>(Main, "pnlModulesNav")).First(c => c.Text == text));
        WaitFor(() =>
        {
            Click(button);
            Thread.Sleep(500);
            return Ui(() => Get<object>(Main, "_activePage") == Get<object>(Main, page));
        });
    }

    public void ClickRibbon(string name)
    {
        var button = Get<Control>(Main, name);
        // Waits until the button is enabled and visible, as a click before then would do nothing.
        WaitFor(() => Ui(() => button.Enabled && button.Visible));
        Click(button);
    }

    public static void ClickButton(Form form, string text)
    {
        Click(form.Invoke(new Func<Control>(() => All(form).First(c => c is IButtonControl && c.Text == text))) as Control);
    }

    public static void SetText(Form form, string field, string text)
    {
        form.Invoke(new MethodInvoker(() => Get<Control>(form, field).Text = text));
    }

    public static string GetText(Form form, string field)
    {
        return (string)form.Invoke(new Func<string>(() => Get<Control>(form, field).Text));
    }

    public static void SetChecked(Form form, string field, int item)
    {
        // Only ever checks the item; it never unchecks one.
        form.Invoke(new MethodInvoker(() => Get<CheckedListBox>(form, field).SetItemChecked(item, true)));
    }

    public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
    {
        // Depth first, each control before its children.
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (var grandChild in All(child))
                yield return grandChild;
        }
    }

    public static T WaitForForm<T>(Func<T, bool> match = null) where T : Form
    {
        T form = null;
        WaitFor(() =>
        {
            try
            {
                // OpenForms can change while it is being enumerated; the InvalidOperationException
                // that causes counts as not found yet and is tried again.
                return (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)))) != null;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        });
        return form;
    }

    /// <summary>Answers the message box with this text in it.</summary>
    public static void Answer(string text, string button)
    {
        // A message box is recognised by its type name MessageBoxForm and by its private
        // msgbox_text field holding the text.
        var box = WaitForForm<Form>(f => f.GetType().Name == "MessageBoxForm" && Get<string>(f, "msgbox_text").Contains(text));
        ClickButton(box, button);
    }

    public static void WaitFor(Func<bool> condition, int seconds = 30)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                throw new TimeoutException();
            Thread.Sleep(50);
        }
    }

    public DataGridView ServersGrid
    {
        get { return Get<DataGridView>(Get<object>(Main, "_serversPanel"), "DGViewServers"); }
    }

    public DataGridView UsersGrid
    {
        get { return Get<DataGridView>(Get<object>(Main, "_serversPanel"), "DGVUsersList"); }
    }

    /// <summary>Selects the first server and opens its users list.</summary>
    public void OpenUsersList()
    {
        Select(ServersGrid, 0);
        ClickRibbon("rbtnUsersList");
        // Waits until the users grid has at least one row.
        WaitFor(() => Column(UsersGrid, "colUsername_UsersGrid").Length > 0);
    }

    public string[] Column(DataGridView grid, string column)
    {
        // Convert.ToString turns a null cell into "".
        return Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray());
    }

    public void Select(DataGridView grid, int row)
    {
        // Returns true only because Ui takes a Func.
        Ui(() => { grid.ClearSelection(); grid.Rows[row].Selected = true; return true; });
    }

    public void Dispose()
    {
        // Newest forms close first, such as a dialog opened over another, and each close is
        // awaited before the next.
        foreach (var form in Ui(() => Application.OpenForms.Cast<Form>().Where(f => f != Main).Reverse().ToArray()))
        {
            form.BeginInvoke(new MethodInvoker(form.Close));
            WaitFor(() => Ui(() => !Application.OpenForms.Cast<Form>().Contains(form)));
        }
        // Fails the test if UiThread.Close reports that the main window did not close.
        Assert.True(UiThread.Close(Main, closed));
    }
}
