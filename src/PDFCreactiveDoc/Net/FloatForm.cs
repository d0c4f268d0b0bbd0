/*
 * Shows a fixed, always-on-top Properties tool window around a property control. Initialize hands
 * the viewer to the control and subscribes to its object changes, so the caption names the current
 * object. Closing only hides the window.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PDFCreactiveDoc.Net
{
  public partial class FloatForm : Form
  {
    public FloatForm()
    {
      InitializeComponent();
      BackColor = Cyritra.acControls.acColorConstants.FLOATFORM_BACKCOLOR;
    }

    public void Initialize(AxACPDFCREACTIVEX.AxPDFCreactiveX aPDFCreactiveX)
    {
      facPropClass.AxPDFCreactiveX = aPDFCreactiveX;
      acPropClass.ObjectChanged += new Cyritra.acPropDlg.OnObjectChangedHandler(acPropClass_ObjectChanged);
    }

    /// <summary>
    /// Runs on each object change; a null object gives an empty caption rather than a bare
    /// "Properties for ".
    /// </summary>
    void acPropClass_ObjectChanged(ACPDFCREACTIVEX.IacObject aNewObject)
    {
      if (aNewObject != null)
        Text = "Properties for " + aNewObject.Name;
      else
        Text = "";
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      e.Cancel = true; //So that the form is only hidden and stays in memory
      this.Hide();
      base.OnClosing(e);
    }

    public Cyritra.acPropDlg.acPropClass acPropClass
    {
      get { return facPropClass; }
    }

    public ACPDFCREACTIVEX.IacObject SelectedObject
    {
      get
      {
        if (facPropClass == null)
          return null;
        return facPropClass.acObject;
      }
      set { facPropClass.acObject = value; }
    }
  }
}
