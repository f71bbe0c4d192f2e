/*
 * A borderless, textless Krypton check button that shows a collapse image, sizes itself to its
 * content, stays at its parent's top-right corner and gets a background only on hover.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DALTENIA.Properties;

namespace DALTENIA.KrypControls
{
  public class ExpandButton : KryptonCheckButton
  {
    public ExpandButton()
    {
      Text = string.Empty;
      Values.Image = Resources.Collapse;
      Values.Text = string.Empty;
      StateCommon.Content.Padding = new Padding(2);
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      AutoSize = true;
      ButtonStyle = ButtonStyle.CalendarDay;
      // With no back drawn in the normal states, the tracking color set below is the only
      // background that appears.
      StateNormal.Back.Draw = StateCheckedNormal.Back.Draw = InheritBool.False;
      StateCommon.Border.Draw = InheritBool.False;
      StateTracking.Back.Color1 = StateCheckedTracking.Back.Color1 = Color.FromArgb(219, 225, 231);
      Anchor = (AnchorStyles.Top | AnchorStyles.Right);
    }

    protected override void InitLayout()
    {
      base.InitLayout();
    }

    /// <summary>
    /// Matches the empty text set in the constructor, so the designer treats it as the default
    /// value.
    /// </summary>
    [DefaultValue("")]
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
      }
    }
  }
}
