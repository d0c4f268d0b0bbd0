using System.Windows.Forms;

namespace Cyritra.acControls
{
    /// <summary>
    /// Side panel that the host hands to a plug-in to fill; its Text shows the plug-in's title.
    /// </summary>
    public class acPDFCreactiveDocPanel : GroupBox
    {
    }
}
