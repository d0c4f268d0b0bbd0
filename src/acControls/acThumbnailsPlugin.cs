using System.Windows.Forms;
using Cyritra.acControls.Properties;

namespace Cyritra.acControls
{
    /// <summary>
    /// Plug-in that asks only for the horizontal side panel and fills it with the thumbnail host.
    /// </summary>
    public class acThumbnailsPlugin : acPDFCreactiveDocPlugin
    {

        public acThumbnailsPlugin()
        {
			m_panelsNeeded = acPDFCreactiveDocPanelType.Horizontal;
			this.m_title = Resources.PluginTitleThumbnails;
        }

        protected override void OnSetPanels()
        {
            acPDFCreactiveDocPanel hp = this.m_horizontalPanel;

            if (hp != null)
            {
                // Replaces anything already in the panel, so repeated SetPanels calls do not stack
                // hosts.
                hp.Controls.Clear();

                acThumbnailHostControl thhc = new acThumbnailHostControl();
                hp.Controls.Add(thhc);
                thhc.Dock = System.Windows.Forms.DockStyle.Fill;

                hp.Name = "ThumbnailsPanel";
                thhc.Name = "ThumbnailHostCtrl";
            }
        }

    }
}
