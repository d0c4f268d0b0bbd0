/*
 * Hosts the PDF control in a window, with side panels, a properties window and a menu. Each
 * plug-in receives the panels it asks for, then the shared PDF control. Opening a document asks
 * every plug-in in turn; the first refusal stops it, otherwise every plug-in gets the file name
 * and then a post-open notice. Closing is cancelled if any plug-in refuses, and every plug-in is
 * asked either way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ACPDFCREACTIVEX;
using AxACPDFCREACTIVEX;
using Cyritra.acControls;

namespace PDFCreactiveDoc.Net
{
  /// <summary>
  /// Main window: the PDF control, a side panel for each plug-in that asks for one, and the
  /// floating properties window bound to the control.
  /// </summary>
  public class MainForm : Form
  {
    /// <summary>
    /// One control shared by every plug-in, the properties window and the settings dialog.
    /// </summary>
    private AxPDFCreactiveX fPDF;
    /// <summary>
    /// The constructor's argument order is the order in which plug-ins are notified.
    /// </summary>
    private IacPDFCreactiveDocPlugin[] fPlugins;
    private FloatForm fFloatForm;

    public MainForm(params IacPDFCreactiveDocPlugin[] aPlugins)
    {
      Text = "PDFCreactiveDoc.Net";
      Size = new Size(700, 560);
      fPDF = new AxPDFCreactiveX();
      fPDF.Dock = DockStyle.Fill;
      // Added first, so it is first in Controls. WinForms docks from the last control in the
      // collection back to the first, so this Fill control takes what the later panels and the
      // menu leave.
      Controls.Add(fPDF);
      fPlugins = aPlugins;
      foreach (IacPDFCreactiveDocPlugin lPlugin in fPlugins)
      {
        acPDFCreactiveDocPanelType lNeeded = lPlugin.PanelsNeeded;
        acPDFCreactiveDocPanel lHorizontal = null;
        acPDFCreactiveDocPanel lVertical = null;
        if (lNeeded == acPDFCreactiveDocPanelType.Horizontal || lNeeded == acPDFCreactiveDocPanelType.HorizontalAndVertical)
          lHorizontal = AddPanel(lPlugin.Title, DockStyle.Bottom);
        if (lNeeded == acPDFCreactiveDocPanelType.Vertical || lNeeded == acPDFCreactiveDocPanelType.HorizontalAndVertical)
          lVertical = AddPanel(lPlugin.Title, DockStyle.Left);
        lPlugin.SetPanels(lHorizontal, lVertical);
        lPlugin.PDF = fPDF;
      }
      fFloatForm = new FloatForm();
      fFloatForm.Initialize(fPDF);
      MenuStrip lMenu = new MenuStrip();
      lMenu.Items.Add("Document Settings\u2026", null, delegate
      {
        using (acDocSettingsDialog lDialog = new acDocSettingsDialog(fPDF))
          lDialog.ShowDialog(this);
      });
      lMenu.Items.Add("Properties", null, delegate { fFloatForm.Show(); });
      Controls.Add(lMenu);
    }

    /// <summary>
    /// Only the height, 120, matters for a Bottom dock, and only the width, 180, for a Left dock.
    /// </summary>
    private acPDFCreactiveDocPanel AddPanel(string aTitle, DockStyle aDock)
    {
      acPDFCreactiveDocPanel lPanel = new acPDFCreactiveDocPanel();
      lPanel.Text = aTitle;
      lPanel.Dock = aDock;
      lPanel.Size = new Size(180, 120);
      Controls.Add(lPanel);
      return lPanel;
    }

    /// <summary>
    /// Opens a document when every plug-in agrees, then tells them its name and that it is open.
    /// </summary>
    public bool OpenDocument(string aFileName)
    {
      // The first refusal returns false before the file is read. Plug-ins that agreed earlier hear
      // nothing more.
      foreach (IacPDFCreactiveDocPlugin lPlugin in fPlugins)
        if (!lPlugin.NotifyOpenDocPre())
          return false;
      ((PDFCreactiveX)fPDF.GetOcx()).OpenDoc(aFileName);
      // Every plug-in learns the name before any of them gets NotifyOpenDocPost.
      foreach (IacPDFCreactiveDocPlugin lPlugin in fPlugins)
        lPlugin.NotifyCurrentFileNameChanged(aFileName);
      foreach (IacPDFCreactiveDocPlugin lPlugin in fPlugins)
        lPlugin.NotifyOpenDocPost();
      return true;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Manual start position makes the Location below take effect: the top-left corner sits at
      // the main window's right edge, level with its top.
      fFloatForm.StartPosition = FormStartPosition.Manual;
      fFloatForm.Location = new Point(Right, Top);
      // Showing with this window as owner keeps the properties window above it.
      fFloatForm.Show(this);
    }

    /// <summary>
    /// The window stays open unless every plug-in agrees to close.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      // There is no break, so every plug-in is asked even after a refusal. Cancel is only ever set
      // to true, so one refusal is enough to keep the window open.
      foreach (IacPDFCreactiveDocPlugin lPlugin in fPlugins)
        if (!lPlugin.NotifyAppClosingPre())
          e.Cancel = true;
      base.OnClosing(e);
    }
  }
}
