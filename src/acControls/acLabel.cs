/*
 * Label that draws its text in regular style with a thin underline, over either its parent's image
 * or BackColor, through an offscreen bitmap. Setting Text while AutoSize is on, or setting
 * AutoSize at all, resizes it to the measured text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Cyritra.acControls
{
	public class acLabel : Control
	{
		public acLabel() {
			// Setting AutoSize here already runs AdjustSize, which creates the window handle.
			this.AutoSize= true;
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Don't paint background
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// create a graphics image
			Bitmap Doublebuffer= new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			this.DrawBitmap(Doublebuffer);
			
			// draw the image
			pe.Graphics.DrawImage(Doublebuffer,0,0);

			// delete resources
			Doublebuffer.Dispose();
		}

		private void DrawBitmap(Bitmap aBitmap) {
			Graphics g= Graphics.FromImage(aBitmap);

			// Copy parent image, if any
			if (Parent is IHasImage) {
				IHasImage parentWithImg= Parent as IHasImage;
				if (parentWithImg.Image != null) {
					g.DrawImage(parentWithImg.Image, new Rectangle(0,0,Width,Height),
						new Rectangle(Left, Top,Width,Height), GraphicsUnit.Pixel);
				} else {
					Brush br= new SolidBrush(BackColor);
					Rectangle rect= new Rectangle(0,0,Width,Height);
					g.FillRectangle(br, rect);
					br.Dispose();
				}
			} else {
				Brush br= new SolidBrush(BackColor);
				Rectangle rect= new Rectangle(0,0,Width,Height);
				g.FillRectangle(br, rect);
				br.Dispose();
			}

			// Get text rendering font
			Font font= new Font(Font.Name, Font.Size, FontStyle.Regular);

			// Render text
			g.SmoothingMode= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Brush textBrush= new SolidBrush(ForeColor);
			g.DrawString(Text, font, textBrush, new Point());

			// Render text underline
			Pen underlinePen= new Pen(acColorConstants.UNDERLINE_PEN_COLOR, 1);
			// The underline sits one pixel below the font height and is as wide as the measured
			// text.
			g.DrawLine(underlinePen, 0, font.Height + 1, TextRenderer.MeasureText(Text, font).Width,
				font.Height + 1);

			// Free resources
			underlinePen.Dispose();
			textBrush.Dispose();
			font.Dispose();
			g.Dispose();
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				if (AutoSize)
					AdjustSize();
			}
		}

		private void AdjustSize() {
			// Resize to fit text
			Graphics g= Graphics.FromHwnd(this.Handle);
			// Measured on a Graphics taken from the window handle, which reading Handle creates if
			// needed.
			SizeF size= g.MeasureString(Text, Font);
			// The extra pixels leave room for the underline; text measured at 60 by 15 gives a 61
			// by 17 label.
			Size s= size.ToSize();

			// adjust label height
			Width= s.Width + 1;
			Height= s.Height + 2;

			g.Dispose();

		}

		public override bool AutoSize {
			get {
				return base.AutoSize;
			}
			set {
				base.AutoSize = value;
				// Resizes even when AutoSize is set to false.
				AdjustSize();
			}
		}
	}
}
