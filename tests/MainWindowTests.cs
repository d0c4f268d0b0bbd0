/*
 * Tests check how the main window works with plugins. RecordingPlugin logs each notification
 * MainForm sends around opening a document and closing the application, and its Answer lets a test
 * accept or veto either one. The first test also checks the properties window owned by MainForm.
 * The second test checks that the bookmarks and thumbnails plugins each build one panel and share
 * the same PDF control.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ACPDFCREACTIVEX;
using Cyritra.acControls;
using PDFCreactiveDoc.Net;
using Xunit;

namespace PDFCreactiveDoc.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Answer is returned by both pre hooks, so one instance can accept or refuse both opening
        /// and closing.
        /// </summary>
        private class RecordingPlugin : acPDFCreactiveDocPlugin
        {
            public List<string> Calls = new List<string>();
            public bool Answer = true;
            public override bool NotifyOpenDocPre() { Calls.Add("Pre"); return Answer; }
            public override void NotifyCurrentFileNameChanged(string aFileName) { Calls.Add(aFileName); }
            public override void NotifyOpenDocPost() { Calls.Add("Post"); }
            public override bool NotifyAppClosingPre() { Calls.Add("Closing"); return Answer; }
        }

        [Fact]
        public void OpeningTellsPluginsAroundItAndAnyPluginCanRefuse()
        {
            RecordingPlugin lPlugin = new RecordingPlugin();
            MainForm lWindow = new MainForm(lPlugin);
            PDFCreactiveX lDocument = (PDFCreactiveX)lPlugin.PDF.GetOcx();

            // The expected order is Pre, then the file name change carrying the full path, then
            // Post. The sample holds two objects.
            Assert.True(lWindow.OpenDocument(PropertiesWindowTests.Sample));
            Assert.Equal(new[] { "Pre", PropertiesWindowTests.Sample, "Post" }, lPlugin.Calls);
            Assert.Equal(2, lDocument.Objects.Count);

            lWindow.Show();
            // Queued window messages are processed after Show, before the owned properties form is
            // inspected.
            Application.DoEvents();
            FloatForm lProperties = Assert.IsType<FloatForm>(lWindow.OwnedForms[0]);
            // The selection is changed while the properties form is still open.
            lDocument.SelectedObject = lDocument.Objects[1];
            lProperties.Close();
            // Closing only hides the form. The same instance comes back through the Properties
            // menu item, with a caption that names the selected object.
            Assert.False(lProperties.Visible);
            foreach (ToolStripItem lItem in lWindow.Controls.OfType<MenuStrip>().Single().Items)
                if (lItem.Text == "Properties")
                    lItem.PerformClick();
            Assert.True(lProperties.Visible);
            Assert.Equal("Properties for Rectangle", lProperties.Text);
            lWindow.Close();

            RecordingPlugin lRefusing = new RecordingPlugin { Answer = false };
            // With two plugins, one refusal is enough to make OpenDocument return false and load
            // no objects. The refusing plugin then sees only Pre, with no name change and no Post.
            MainForm lOther = new MainForm(new RecordingPlugin(), lRefusing);
            Assert.False(lOther.OpenDocument(PropertiesWindowTests.Sample));
            Assert.Empty(((PDFCreactiveX)lRefusing.PDF.GetOcx()).Objects);
            Assert.Equal(new[] { "Pre" }, lRefusing.Calls);

            lOther.Show();
            lOther.Close();
            // The refusing plugin's answer to the closing notification keeps the window open.
            Assert.True(lOther.Visible);
        }

        [Fact]
        public void BookmarksAndThumbnailsFillTheirPanels()
        {
            // The bookmarks plugin supplies only a vertical panel and the thumbnails plugin only a
            // horizontal one. Both report the same PDF object, so plugins given to one MainForm
            // share its control.
            acBookmarksPlugin lBookmarks = new acBookmarksPlugin();
            acThumbnailsPlugin lThumbnails = new acThumbnailsPlugin();
            MainForm lWindow = new MainForm(lBookmarks, lThumbnails);

            Assert.Equal("BookmarksPanel", lBookmarks.VerticalPanel.Name);
            Assert.Equal("Bookmarks", lBookmarks.VerticalPanel.Text);
            Assert.Equal("BookmarkHostCtrl", lBookmarks.VerticalPanel.Controls[0].Name);
            Assert.IsType<AxACPDFCREXTLib.AxacBookmarkCtrl>(lWindow.Controls.Find("BookmarkCtrl", true)[0]);
            Assert.Null(lBookmarks.HorizontalPanel);

            Assert.Equal("Thumbnails", lThumbnails.HorizontalPanel.Text);
            acThumbnailHostControl lHost = Assert.IsType<acThumbnailHostControl>(lThumbnails.HorizontalPanel.Controls[0]);
            Assert.IsType<AxACPDFCREXTLib.AxacThumbnailCtrl>(lHost.Controls["ThumbnailCtrl"]);
            Assert.Null(lThumbnails.VerticalPanel);
            Assert.Same(lBookmarks.PDF, lThumbnails.PDF);
        }
    }
}
