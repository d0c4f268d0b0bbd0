/*
 * Hosts the bookmark ActiveX control, docked to fill this user control.
 */
using System.Windows.Forms;

namespace Cyritra.acControls
{
  public partial class acBookmarkHostControl : UserControl
  {
    public acBookmarkHostControl()
    {
      InitializeComponent();
    }
  }
}
