/*
 * Declares what a document plugin hosted with an AxPDFCreactiveX control must supply: the panels
 * it needs and receives, a title, a reset, and hooks called around file-name changes, document
 * opening and application closing.
 */
using System;

using ACPDFCREACTIVEX;
using AxACPDFCREACTIVEX;

namespace Cyritra.acControls
{
    public interface IacPDFCreactiveDocPlugin
    {
        acPDFCreactiveDocPanelType PanelsNeeded { get;}
        acPDFCreactiveDocPanel HorizontalPanel { get; set; }
        acPDFCreactiveDocPanel VerticalPanel { get; set; }
        string Title { get; }
        void SetPanels(acPDFCreactiveDocPanel horizontalPanel, acPDFCreactiveDocPanel verticalPanel);
        AxPDFCreactiveX PDF { get; set; }
        void Reset();
        void NotifyCurrentFileNameChanged(String currentFileName);
        bool NotifyOpenDocPre();
        void NotifyOpenDocPost();
        bool NotifyAppClosingPre();
    }
}
