namespace Cyritra.acControls
{
  partial class acBookmarkHostControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(acBookmarkHostControl));
      this.m_bookmarkCtrl = new AxACPDFCREXTLib.AxacBookmarkCtrl();
      ((System.ComponentModel.ISupportInitialize)(this.m_bookmarkCtrl)).BeginInit();
      this.SuspendLayout();
      // 
      // m_bookmarkCtrl
      // 
      this.m_bookmarkCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_bookmarkCtrl.Enabled = true;
      this.m_bookmarkCtrl.Location = new System.Drawing.Point(0, 0);
      this.m_bookmarkCtrl.Name = "m_bookmarkCtrl";
      this.m_bookmarkCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_bookmarkCtrl.OcxState")));
      this.m_bookmarkCtrl.Size = new System.Drawing.Size(299, 351);
      this.m_bookmarkCtrl.TabIndex = 0;
      // 
      // acBookmarkHostControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_bookmarkCtrl);
      this.Name = "acBookmarkHostControl";
      this.Size = new System.Drawing.Size(299, 351);
      ((System.ComponentModel.ISupportInitialize)(this.m_bookmarkCtrl)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private AxACPDFCREXTLib.AxacBookmarkCtrl m_bookmarkCtrl;
  }
}
