namespace PDFCreactiveDoc.Net
{
  partial class FloatForm
  {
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloatForm));
      this.facPropCtrl = new Cyritra.acPropDlg.acPropCtrl();
      this.facPropClass = new Cyritra.acPropDlg.acPropClass();
      this.SuspendLayout();
      // 
      // facPropCtrl
      // 
      this.facPropCtrl.AutoSize = true;
      this.facPropCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.facPropCtrl.BackColor = System.Drawing.SystemColors.Control;
      this.facPropCtrl.Location = new System.Drawing.Point(0, 0);
      this.facPropCtrl.Margin = new System.Windows.Forms.Padding(0);
      this.facPropCtrl.MinimumSize = new System.Drawing.Size(225, 100);
      this.facPropCtrl.Name = "facPropCtrl";
      this.facPropCtrl.Position = new System.Drawing.Point(0, 0);
      this.facPropCtrl.Size = new System.Drawing.Size(225, 100);
      this.facPropCtrl.TabIndex = 0;
      // 
      // facPropClass
      // 
      this.facPropClass.acObject = null;
      this.facPropClass.PropCtrl = this.facPropCtrl;
      // 
      // FloatForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(284, 264);
      this.Controls.Add(this.facPropCtrl);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(232, 100);
      this.Name = "FloatForm";
      this.ShowInTaskbar = false;
      this.Text = "Properties";
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private Cyritra.acPropDlg.acPropClass facPropClass;
    private Cyritra.acPropDlg.acPropCtrl facPropCtrl;
  }
}
