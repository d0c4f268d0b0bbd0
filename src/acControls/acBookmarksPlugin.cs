/*
 * Supplies the bookmarks view as a plugin: it asks the host for a vertical panel only, and once
 * the base SetPanels stores the panels and calls OnSetPanels, it fills that panel with a docked
 * bookmark host control.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using Cyritra.acControls.Properties;

namespace Cyritra.acControls
{
    public class acBookmarksPlugin : acPDFCreactiveDocPlugin 
    {

        public acBookmarksPlugin()
        {
			m_panelsNeeded = acPDFCreactiveDocPanelType.Vertical;
			this.m_title = Resources.PluginTitleBookmarks;
        }

        protected override void OnSetPanels()
        {
            acPDFCreactiveDocPanel vp = this.m_verticalPanel;

            if (vp != null)
            {
                vp.Controls.Clear();

                acBookmarkHostControl bkhc = new acBookmarkHostControl();
                vp.Controls.Add(bkhc);
                bkhc.Dock = System.Windows.Forms.DockStyle.Fill;

                vp.Name = "BookmarksPanel";
                bkhc.Name = "BookmarkHostCtrl";
                // Relies on acBookmarkHostControl owning a child control at index 0.
                bkhc.Controls[0].Name = "BookmarkCtrl";
            }
        }

    }
}
