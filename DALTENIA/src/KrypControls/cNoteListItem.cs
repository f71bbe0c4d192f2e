using System.Drawing;
using System.Windows.Forms;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// One note of a file: who added it and when, over the note's text.
    /// </summary>
    public class cNoteListItem : UserControl
    {
        internal Label lblNote;
        internal Label lblNoteHeader;

        public cNoteListItem()
        {
            this.lblNote = new Label { Dock = DockStyle.Top, AutoSize = true, MaximumSize = new Size(400, 0) };
            this.lblNoteHeader = new Label { Dock = DockStyle.Top, AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblNoteHeader);
        }
    }
}
