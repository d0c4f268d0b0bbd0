/*
 * Draws a bold group header for the property tabs: its caption, with a line in the splitter colour
 * under it. Setting Text resizes the control to three times the caption height, and BuildControls
 * uses that height to stack editors below the header.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Cyritra.acPropDlg
{
    public class acSplitter : acUserControl
    {
        private System.ComponentModel.IContainer components;

        public acSplitter()
        {
            // InitializeComponent, called next, replaces this with a Tahoma 8.25 bold font.
            this.Font = new Font(this.Font.Name, 8, FontStyle.Bold);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // The line sits 5 px below the caption's measured height and runs from x 2 to Width +
            // 20, so its end lies past the right edge, where painting is clipped.
            Brush aBrush = new SolidBrush(ForeColor);
            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            pe.Graphics.DrawString(this.Text, this.Font, aBrush, 0, 0);

            SizeF aSizeF = pe.Graphics.MeasureString(this.Text, this.Font);

            int aMarginTop = 5;
            int aGap = 20;
            Pen aPen = new Pen(Cyritra.acControls.acColorConstants.SPLITTER_LINE_COLOR);
            pe.Graphics.DrawLine(aPen, 2, (int)aSizeF.Height + aMarginTop, Width + aGap, (int)aSizeF.Height + aMarginTop);
            aPen.Dispose();
            aBrush.Dispose();
        }

        public override string Text
        {
            set
            {
                base.Text = value;
                // Uses the window handle, so setting Text creates the handle if it does not exist
                // yet.
                Graphics aGraphics = Graphics.FromHwnd(this.Handle);
                SizeF aSizeF = aGraphics.MeasureString(this.Text, this.Font);
                // The height is truncated before tripling; for example, 13.8 gives 13, which gives
                // 39 px.
                this.Height = (int)aSizeF.Height * 3;
                aGraphics.Dispose();
            }
            get
            {
                return base.Text;
            }
        }

        /// <summary>
        /// Moves the control by its top-left corner; BuildControls places headers through it.
        /// </summary>
        public Point Position
        {
            get { return new Point(this.Left, this.Top); }
            set
            {
                this.Left = value.X;
                this.Top = value.Y;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // acSplitter
            // 
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "acSplitter";
            this.Position = new System.Drawing.Point(15, 15);
            this.ResumeLayout(false);
        }
    }
}
