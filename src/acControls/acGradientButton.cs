/*
 * Button whose up and down images are gradient bitmaps built in code from two colour pairs and a
 * direction. Any colour, direction or size change rebuilds the affected bitmap at the control's
 * size and clears fCurrentImage, so acButton's paint picks the right bitmap for the current state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Cyritra.acControls
{
	public class acGradientButton : acButton
	{

		protected Color fPushedColor1;
		protected Color fPushedColor2;
		protected Color fNormalColor1;
		protected Color fNormalColor2;
		protected GradientDirection fGradientDirection;

		public acGradientButton()
		{
			// Borders off and graphics on, since the gradient bitmap is the button's whole look.
			base.fPaintBorders= false;
			base.fDrawGraphics= true;
		}

		protected override Point GetImagePosition(Image aImage)
		{
			// The bitmaps match the control's size, so they are drawn from the top-left corner.
			return new Point(0, 0);
		}


		#region Properties

		public Color PushedColor1
		{
			get { return fPushedColor1; }
			set {
				fPushedColor1= value;
				UpdatePushedGradient();
			}
		}

		public Color PushedColor2
		{
			get { return fPushedColor2; }
			set
			{
				fPushedColor2 = value;
				UpdatePushedGradient();
			}
		}

		public Color NormalColor1
		{
			get { return fNormalColor1; }
			set
			{
				fNormalColor1= value;
				UpdateNormalGradient();
			}
		}

		public Color NormalColor2
		{
			get { return fNormalColor2; }
			set
			{
				fNormalColor2= value;
				UpdateNormalGradient();
			}
		}

		public GradientDirection GradientDirection {
			get { return fGradientDirection; }
			set {
				// A direction change redraws both states.
				fGradientDirection= value;
				UpdateGradients();
			}
		}

		#endregion

		protected override void OnResize(EventArgs e)
		{
			// Both bitmaps are rebuilt at the new size before the base resize handling.
			UpdateGradients();
			base.OnResize(e);
		}

		private void UpdateGradients()
		{
			this.UpdatePushedGradient();
			this.UpdateNormalGradient();
		}

		private void DrawGradient(Image aImage, Color aColor1, Color aColor2, GradientDirection aGradientDirection)
		{
			Graphics gr= Graphics.FromImage(aImage);
			// The gradient spans Width-1 by Height-1 while the fill covers the full client area;
			// the brush tiles past its rectangle.
			LinearGradientBrush br= new LinearGradientBrush(
					new Rectangle(0, 0, Width -1, Height -1),
					aColor1, aColor2,
					aGradientDirection == GradientDirection.Vertical ?
						LinearGradientMode.Vertical :
						LinearGradientMode.Horizontal
				);

			gr.FillRectangle(br, base.ClientRectangle);
			br.Dispose();
			gr.Dispose();
		}

		/// <summary>
		/// Makes a fresh bitmap on every colour, direction or size change and releases the earlier
		/// one; the next paint picks the new one for the button's state. A button with no area gets
		/// its bitmaps once it is sized.
		/// </summary>
		private void UpdatePushedGradient()
		{
			base.fDrawGraphics= true;
			if (Width == 0 || Height == 0)
				return;
			if (fImageDown != null)
				fImageDown.Dispose();
			base.fImageDown= new Bitmap(Width, Height);
			this.DrawGradient(fImageDown, this.PushedColor1, this.PushedColor2, this.GradientDirection);
			fCurrentImage= null;
			Invalidate();
		}

		private void UpdateNormalGradient()
		{
			// Same steps as UpdatePushedGradient, for the up image from the normal colours.
			base.fDrawGraphics= true;
			if (Width == 0 || Height == 0)
				return;
			if (fImageUp != null)
				fImageUp.Dispose();
			base.fImageUp= new Bitmap(Width, Height);
			this.DrawGradient(fImageUp, this.NormalColor1, this.NormalColor2, this.GradientDirection);
			fCurrentImage= null;
			Invalidate();
		}

	}
}
