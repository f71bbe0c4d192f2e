using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Base of goTransfer's dialogs. The dialogs put their controls into kryptonPanel and set their
    /// own size, buttons and title.
    /// </summary>
    public class DialogBase : Form
    {
        protected KryptonPanel kryptonPanel;

        public DialogBase()
        {
            this.kryptonPanel = new KryptonPanel();
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected void ShowErrorMsg(string msg)
        {
            KryptonMessageBox.Show(this, msg, Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
