using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// A module page of frmMain. frmMain calls Hiding on the page it leaves, then Showing and
    /// InitContents on the page it shows; ResetPanel makes the next InitContents load anew.
    /// </summary>
    public class KrBasePanel : UserControl
    {
        protected KryptonGroup krPanel;

        public KrBasePanel()
        {
            this.krPanel = new KryptonGroup();
            this.krPanel.Dock = DockStyle.Fill;
            this.krPanel.Name = "krPanel";
            this.Controls.Add(this.krPanel);
        }

        internal bool IsInitilized { get; set; }

        internal bool IsInitilizing { get; set; }

        public virtual void Showing()
        {
        }

        public virtual void Hiding()
        {
        }

        public virtual void InitContents()
        {
        }

        public virtual void ResetPanel()
        {
            IsInitilized = false;
        }

        internal static void SetSplitter(KryptonSplitContainer splitter)
        {
            splitter.SplitterWidth = 5;
        }
    }
}
