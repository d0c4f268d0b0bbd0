/*
 * Panel that paints itself with a two-color linear gradient and exposes that picture through
 * IHasImage, so child controls can draw the part that lies behind them. UpdateGradientImage
 * renders the gradient once into a cached bitmap, both when painting and when Image is read.
 * Changing either color, the direction or the size disposes the cache through ClearGradientImage,
 * so the next paint or read rebuilds it at the current size.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Cyritra.acControls
{
    /// <summary>
    /// Class combining the properties of any panel (parent control to other controls) and gradient fill properties
    /// </summary>
    public class acGradientPanel: Panel, IHasImage
    {
        /// <summary>
        /// Cached gradient bitmap sized to the panel; null means it must be rebuilt.
        /// </summary>
        private Image fBackGroundImage;

        /// <summary>
        /// Left empty because OnPaint draws the cached bitmap over the whole client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }

        protected override void OnPaint(PaintEventArgs pe)
        {
            UpdateGradientImage();
            pe.Graphics.DrawImage(fBackGroundImage, new Point(0,0));
            base.OnPaint(pe);
        }

        private void UpdateGradientImage()
        {
            if (fBackGroundImage == null)
            {
                fBackGroundImage = new Bitmap(this.Width, this.Height);
                Graphics graph = Graphics.FromImage(fBackGroundImage);

                // Vertical runs from Color1 at the top to Color2 at the bottom; any other
                // direction is treated as horizontal, left to right.
                System.Drawing.Drawing2D.LinearGradientBrush LGBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, this.Width - 1, this.Height - 1), Color1, Color2,
                    (fGradientMode == GradientDirection.Vertical ? System.Drawing.Drawing2D.LinearGradientMode.Vertical : System.Drawing.Drawing2D.LinearGradientMode.Horizontal));

                graph.FillRectangle(LGBrush, this.ClientRectangle);
                LGBrush.Dispose();
                graph.Dispose();
            }
        }
        System.Drawing.Color fColor1 = Color.LightBlue;
        System.Drawing.Color fColor2 = Color.White;
        
        GradientDirection fGradientMode = GradientDirection.Vertical;

        public System.Drawing.Color Color1
        {
            get { return fColor1; }
            set
            {
                fColor1 = value;
                ClearGradientImage();
                this.Refresh();
            }

        }

        public System.Drawing.Color Color2
        {
            get { return fColor2; }
            set
            {
                fColor2 = value;
                ClearGradientImage();
                this.Refresh();
            }

        }
        
        public GradientDirection GradientMode
        {
            get { return fGradientMode; }
            set               
            {
                fGradientMode = value;
                ClearGradientImage();
                this.Refresh();
            
            }
        }


        protected override void OnResize(EventArgs e)
        {
            // The cached bitmap still has the old size, so it is dropped here and rebuilt at the
            // new size on the next paint.
            ClearGradientImage();
            base.OnResize(e);
        }

        private void ClearGradientImage()
        {
            if (fBackGroundImage != null)
                fBackGroundImage.Dispose();
            fBackGroundImage = null;
        }
        #region IHasImage Members

        public Image Image
        {
            get {
            UpdateGradientImage();
                return fBackGroundImage; }
        }

        #endregion
    }

}
