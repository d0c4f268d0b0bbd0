/*
 * Abstract base control that paints an active image, greying it when disabled and keying out a
 * colour band, and swaps in a hover image while the mouse is over it. Subclasses give the image
 * position through GetImagePosition and call DrawActiveImage from their paint code, sharing
 * fCurrentImage with this class. Background painting is suppressed, so subclasses fill the whole
 * area themselves. The tooltip lives in the components container, which Dispose releases.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cyritra.acControls
{
	public abstract class acControl : Control
	{
		protected IContainer components= null;
		protected Image fCurrentImage;
		protected bool fTransparent;
		protected Color fTransparentColor;
		protected static Color cDisabledColor= Color.DarkGray;
		/// <summary>
		/// Subclasses clear this to stop hover swaps, as acButton does while pushed.
		/// </summary>
		protected bool fMouseHoverEnabled;
		/// <summary>
		/// When false, images keep their colour even if the control is disabled.
		/// </summary>
		protected bool fSimulateDisabled;

		protected Image fMouseHoverImage;
		private Image fBeforeMouseHover;

		protected string fHintText;
		private ToolTip fToolTip;

		public acControl()
		{
			// Must come before the ToolTip so the tooltip joins components and is released with
			// it.
			InitializeComponent();
			fToolTip= new ToolTip(components);
			fToolTip.ToolTipTitle= "";
			fMouseHoverEnabled= true;
			fSimulateDisabled= true;
		}

		#region Paint-related items

		abstract protected Point GetImagePosition(Image aActiveImage);

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Prevent base.OnPaintBackground()
			// because it causes a flicker problem
		}

		protected virtual void DrawActiveImage(Graphics aGraphics)
		{
			Point pos= GetImagePosition(fCurrentImage);
			DrawActiveImage(aGraphics, fCurrentImage, pos, (Enabled || !fSimulateDisabled), fTransparent, fTransparentColor);
		}

		protected static void DrawActiveImage(Graphics aGraphics, Image aImage, Point aPos, bool isEnabled, bool isTransparent,
			Color aTransparentColor)
		{
			Rectangle rect= new Rectangle(aPos.X, aPos.Y, aImage.Width, aImage.Height);
			// Carries both effects: a grey matrix when disabled and a colour key band of 15 either
			// side of the transparent colour, clamped to 0..255, so R 250 keys 235..255 and G 10
			// keys 0..25.
			ImageAttributes attrs= new ImageAttributes();

			// check if the image should be greeyed
			if (!isEnabled)
			{
				// Each of R, G and B becomes 0.29R + 0.29G + 0.19B, giving grey, and the fourth
				// row halves alpha.
				float[][] cMatrix= { 
					new float[] {.29f, .29f, .29f, 0.0F, 0.0F}, 
					new float[] {.29f, .29f, .29f, 0.0F, 0.0F}, 
					new float[] {0.19f, 0.19f, 0.19f, 0.0F, 0.0F}, 
					new float[] {0, 0, 0, 0.5f, 0}, 
					new float[] {0.0F, 0.0F, 0.0F, 0F, 1.0F} 
				};

				ColorMatrix cm= new ColorMatrix(cMatrix);
				attrs.SetColorMatrix(cm);
			}

			// check if transparency
			if (isTransparent)
				attrs.SetColorKey(
					// Min transparent
					Color.FromArgb(
									Math.Max(0, aTransparentColor.A - 15),
									Math.Max(0, aTransparentColor.R - 15),
									Math.Max(0, aTransparentColor.G - 15),
									Math.Max(0, aTransparentColor.B - 15)),
					// Max transparent
					Color.FromArgb(
									Math.Min(255, aTransparentColor.A + 15),
									Math.Min(255, aTransparentColor.R + 15),
									Math.Min(255, aTransparentColor.G + 15),
									Math.Min(255, aTransparentColor.B + 15))
									);

			// draw the image
			aGraphics.DrawImage(aImage, rect, 0, 0, aImage.Width, aImage.Height, GraphicsUnit.Pixel, attrs);
			attrs.Dispose();
		}

		#endregion

		#region Mouse Actions

		protected override void OnMouseEnter(EventArgs e)
		{
			if (fMouseHoverImage != null && fMouseHoverEnabled)
			{
				// Remembers the image shown before hovering so OnMouseLeave can put it back.
				fBeforeMouseHover= fCurrentImage;
				fCurrentImage= fMouseHoverImage;
				this.Invalidate();
			}

			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Restores only if the hover image is still shown, so an image set during the hover is
			// kept.
			if (fMouseHoverImage != null && fMouseHoverEnabled && fCurrentImage == fMouseHoverImage)
			{
				fCurrentImage= fBeforeMouseHover;
				fBeforeMouseHover= null;
				this.Refresh();
			}
			base.OnMouseLeave(e);
		}

		#endregion

		#region HintText

		// Property-Field (fHintText)
		public string HintText
		{
			get { return fHintText; }
			set
			{
				fHintText= value;
				// A null or empty text turns the tooltip off instead of showing an empty tip.
				if (fHintText != null && fHintText != "")
					EnableHint();
				else
					DisableHint();
			}
		}

		private void DisableHint()
		{
			fToolTip.Active= false;
		}

		private void EnableHint()
		{
			fToolTip.SetToolTip(this, fHintText);
			fToolTip.Active= true;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected void InitializeComponent()
		{
			this.components= new System.ComponentModel.Container();
		}
	}
}
