// Stand-ins for the ActiveX bookmark and thumbnail controls (namespace AxACPDFCREXTLib), which need
// COM and can't run here: plain empty controls that their host controls' designer code can set up.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxACPDFCREXTLib
{
    public class AxacBookmarkCtrl : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class AxacThumbnailCtrl : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
