using System.Drawing;
using System.Windows.Forms;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// A label that shows what lies behind it.
    /// </summary>
    public class TransparentLabel : Label
    {
        public TransparentLabel()
        {
            this.BackColor = Color.Transparent;
        }
    }
}
