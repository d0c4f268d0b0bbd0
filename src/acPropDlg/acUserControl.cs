using System.Windows.Forms;
using AxACPDFCREACTIVEX;
using System.ComponentModel;


namespace Cyritra.acPropDlg
{
	/// <summary>
	/// Base of the property editors and group headings: it paints the part of its parent's image
	/// that it covers, or its BackColor, and its own children copy their background from it.
	/// </summary>
	public class acUserControl : UserControl, acControls.IHasImage
	{
    System.Drawing.Image fBackGroundImage;
    System.Drawing.Image fBackGroundSource;
    System.Drawing.Color fBackGroundColor;
    #region "Constructor/Destructors"
    public acUserControl()
    {
      InitializeComponent();
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing && fBackGroundImage != null)
        fBackGroundImage.Dispose();
      base.Dispose(disposing);
    }
    #endregion

    #region "Component Designer generated code"

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // acUserControl
        // 
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "acUserControl";
        this.ResumeLayout(false);

    }

    #endregion
    private System.ComponentModel.IContainer components;
    #region "Properties"
    [Browsable(true)]
    public System.Drawing.Point Position
    {
      get { return new System.Drawing.Point(Left, Top); }
      set
      {
        Left = value.X;
        Top = value.Y;
      }
    }
    #endregion
    #region "Variables internes"
    protected bool fEventsEnabled = true;
    #endregion
    #region "Méthodes internes"
    protected void DisableEvents()
    {
      fEventsEnabled = false;
    }

    protected void EnableEvents()
    {
      fEventsEnabled = true;
    }
    #endregion

    #region IHasImage Members

    /// <summary>
    /// Child panels read this to copy their own region, so nested panels chain from the outermost
    /// image.
    /// </summary>
    public System.Drawing.Image Image
    {
      get 
      {
        CheckBackgroundImage();
        return fBackGroundImage; 
      }
    }

    #endregion

    #region Custom background management
    /// <summary>
    /// OnPaint draws the whole cached image, so the default fill would only paint the area twice.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      
      //No default background painting for this control
    }
    protected override void OnPaint(PaintEventArgs e)
    {
      CheckBackgroundImage();
      e.Graphics.DrawImage(this.fBackGroundImage,new System.Drawing.Point(0,0));
      base.OnPaint(e);
    }
    private void CheckBackgroundImage()
    {
      System.Drawing.Image oParentImage = null;
      if (this.Parent is acControls.IHasImage)
      {
        oParentImage = (this.Parent as acControls.IHasImage).Image;
      }
      // Built on first use and reused by every later paint and by Image, until the size, the
      // colour or the parent's image it was made from changes.
      if (this.fBackGroundImage == null || this.fBackGroundImage.Size != this.ClientSize
        || this.fBackGroundSource != oParentImage || this.fBackGroundColor != this.BackColor)
      {
        if (this.fBackGroundImage != null)
          this.fBackGroundImage.Dispose();
        // A zero client width or height makes the Bitmap constructor throw.
        this.fBackGroundImage = new System.Drawing.Bitmap(this.ClientSize.Width,this.ClientSize.Height );
        this.fBackGroundSource = oParentImage;
        this.fBackGroundColor = this.BackColor;

        System.Drawing.Graphics oGr = System.Drawing.Graphics.FromImage(fBackGroundImage);
        if (oParentImage != null)
        {
          // Copies the parent's pixels under this panel into its own bitmap so the panel blends
          // with the parent. A panel at (10,20) sized 100x50 takes parent pixels 10..110 by
          // 20..70.
          oGr.DrawImage(oParentImage, new System.Drawing.Rectangle(0, 0, this.Width, this.Height), new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height), System.Drawing.GraphicsUnit.Pixel);
        }
        else
        {
          // Used when the parent offers no image.
          System.Drawing.Brush oBr = new System.Drawing.SolidBrush(this.BackColor);
          System.Drawing.Rectangle oRect = new System.Drawing.Rectangle(0, 0, this.Width, this.Height);
          oGr.FillRectangle(oBr, oRect);
          oBr.Dispose();
        }
        oGr.Dispose();
      }
    }
    #endregion
	}
}
