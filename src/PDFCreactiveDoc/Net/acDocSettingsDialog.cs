/*
 * A modal dialog with a single Security tab bound to the PDF control. OK first asks the tab to
 * write its settings, if the tab has loaded, and stays open when that fails. Cancel closes through
 * its DialogResult without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFCreactiveDoc.Net
{
  /// <summary>
  /// Document settings: hosts the Security tab on the main window's PDF control. OK writes the
  /// settings back and closes only when that succeeds; Cancel closes without writing.
  /// </summary>
  public class acDocSettingsDialog : Form
  {
    private acDocSettingsTab2Security fSecurityTab;

    public acDocSettingsDialog(AxACPDFCREACTIVEX.AxPDFCreactiveX aPDF)
    {
      Text = "Document Settings";
      ClientSize = new Size(420, 330);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      fSecurityTab = new acDocSettingsTab2Security();
      // Set before the tab goes on its page, because the tab reads and writes its settings through
      // this control.
      fSecurityTab.m_pdf = aPDF;
      fSecurityTab.Dock = DockStyle.Fill;
      TabPage lPage = new TabPage("Security");
      lPage.Controls.Add(fSecurityTab);
      TabControl lTabs = new TabControl();
      lTabs.Size = new Size(420, 290);
      lTabs.TabPages.Add(lPage);
      Controls.Add(lTabs);

      Button lOK = new Button();
      lOK.Name = "buttonOK";
      lOK.Text = "OK";
      lOK.Location = new Point(250, 298);
      lOK.Click += new EventHandler(buttonOK_Click);
      Button lCancel = new Button();
      lCancel.Text = "Cancel";
      lCancel.Location = new Point(335, 298);
      // In a modal dialog, a button's DialogResult closes it on click. As CancelButton it also
      // answers Esc.
      lCancel.DialogResult = DialogResult.Cancel;
      Controls.Add(lOK);
      Controls.Add(lCancel);
      // Enter routes through buttonOK_Click, so it gets the same check as a click.
      AcceptButton = lOK;
      CancelButton = lCancel;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      // A tab that never loaded has nothing to write and closes as OK. A failed write returns with
      // DialogResult unchanged, and the dialog stays open.
      if (fSecurityTab.m_formLoaded && !fSecurityTab.UpdateData(true))
        return;
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
