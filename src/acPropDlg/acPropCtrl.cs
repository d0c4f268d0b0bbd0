using System.Drawing;
using System.Windows.Forms;
using Cyritra.acControls;

namespace Cyritra.acPropDlg
{
    /// <summary>
    /// Holds the tab control that acPropClass fills. The tab control sizes itself to its tabs and
    /// panels, so a parent that sizes itself shows every editor.
    /// </summary>
    public class acPropCtrl : UserControl
    {
        private acTabControl fTabControl;

        public acPropCtrl()
        {
            fTabControl = new acTabControl();
            fTabControl.Location = new Point(0, 0);
            fTabControl.MinimumSize = new Size(225, 100);
            fTabControl.AutoSize = true;
            Controls.Add(fTabControl);
        }

        public acTabControl TabControl
        {
            get { return fTabControl; }
        }

        public Point Position
        {
            get { return new Point(Left, Top); }
            set
            {
                Left = value.X;
                Top = value.Y;
            }
        }
    }
}
