/*
 * Base for owner-drawn buttons that swap between an up and a down image as the mouse presses and
 * releases. Mouse handlers change InnerButtonState and fCurrentImage together, and ButtonMode
 * decides what a release does: Normal pops back, Switch stays down until a second click,
 * StayPushed keeps it down. OnPaint composes background, image, border and text in an offscreen
 * bitmap, placing the caption with GetTextPosition. Subclasses fill fImageUp and fImageDown and
 * set fDrawGraphics so the image is drawn.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Cyritra.acControls
{
	public abstract class acButton : acControl
	{
		/// <summary>
		/// Raised on mouse release in Normal and Switch modes, carrying the state after the
		/// release.
		/// </summary>
		public event OnButtonStateChanged ButtonStateChanged;

		protected bool fPaintBorders = true;
		protected System.Drawing.Image fImageUp;
		protected System.Drawing.Image fImageDown;
		private ButtonState fButtonState;
		protected ButtonMode fButtonMode;
		protected EItemAlign fTextPosition;
		/// <summary>
		/// Flipped on each press in Switch mode; while true, a release leaves the button pushed.
		/// </summary>
		private bool fSwitchPushed;

		protected Padding fTextPadding;
		/// <summary>
		/// The current image is painted only while this is true.
		/// </summary>
		protected bool fDrawGraphics;

		/// <summary>
		/// Returns the location where the control text is to be printed
		/// </summary>
		/// <param name="aGraphics">Graphics object used for printing</param>
		/// <returns>Position</returns>
		protected Point GetTextPosition(Graphics aGraphics)
		{
			Point Result= new Point();

			SizeF txtSize= aGraphics.MeasureString(this.Text, this.Font);
			Size s= txtSize.ToSize();

			// Centering halves both sizes, e.g. a 100-pixel-wide button with 40-pixel text gives X
			// = 50 - 20 = 30; padding then shifts the text rather than shrinking the area, so Left
			// 4 and Right 1 move it 3 pixels right.
			switch (fTextPosition)
			{
				case EItemAlign.Up:
					Result.X= Width / 2 - s.Width / 2;
					Result.Y= 0;
					break;
				case EItemAlign.Down:
					Result.X= Width / 2 - s.Width / 2;
					Result.Y= Height - s.Height;
					break;
				case EItemAlign.Left:
					Result.X= 0;
					Result.Y= Height / 2 - s.Height / 2;
					break;
				case EItemAlign.Right:
					Result.X= Width - s.Width;
					Result.Y= Height / 2 - s.Height / 2;
					break;
				case EItemAlign.Center:
					Result.X= Width / 2 - s.Width / 2;
					Result.Y= Height / 2 - s.Height / 2;
					break;
				case EItemAlign.Hidden:
					Result.X= 0;
					Result.Y= 0;
					break;
			} // switch


			// add the TextPadding to the position
			Result.X+= TextPadding.Left - TextPadding.Right;
			Result.Y+= TextPadding.Top - TextPadding.Bottom;

			return Result;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Refresh();
		}

		// Property used internaly to update the current button state
		protected ButtonState InnerButtonState {
			// Clearing fMouseHoverEnabled while pushed stops acControl's hover image from
			// replacing the down image.
			set { 
				fButtonState= value;
				fMouseHoverEnabled= (value != ButtonState.Pushed);
			}
			get { return fButtonState; }
		}


		public ButtonState ButtonState {
			get { return InnerButtonState; }
			// The public setter also picks the matching image and repaints; InnerButtonState alone
			// changes neither.
			set { 
				InnerButtonState= value;

				// set the current image
				if (InnerButtonState == ButtonState.Normal)
					fCurrentImage= fImageUp;
				else
					fCurrentImage= fImageDown;

				Refresh();
			} // set
		}

		public ButtonMode ButtonMode {
			get { return fButtonMode; }
			// Changing the mode releases the button and clears the switch flag, so the new mode
			// starts released.
			set { 
				fButtonMode= value;
				InnerButtonState= ButtonState.Normal;
				fCurrentImage= fImageUp;

				if (value == ButtonMode.Switch)
					fSwitchPushed= false;

				Refresh();
			} // set
		}


		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (InnerButtonState == ButtonState.Normal)
			{
				InnerButtonState= ButtonState.Pushed;
				fCurrentImage= fImageDown;
				Refresh();
			}

			// Runs even when the press above was skipped, so a second click on a pushed switch
			// flips the flag back to false before the release.
			if (fButtonMode == ButtonMode.Switch)
			{
				fSwitchPushed= !fSwitchPushed;
				Refresh();
			}

			// Capturing the mouse makes OnMouseUp arrive even when the pointer is released outside
			// the button; failures are ignored.
			try { Capture= true; } catch {}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try { Capture= false; } catch {}
			base.OnMouseUp(e);

			switch (fButtonMode)
			{
				case ButtonMode.Switch:
					if (!fSwitchPushed)
					{
						InnerButtonState= ButtonState.Normal;
						fCurrentImage= fImageUp;
						Refresh();
					}
					if (ButtonStateChanged != null)
						ButtonStateChanged(InnerButtonState);
					break;
				case ButtonMode.Normal:
					InnerButtonState= ButtonState.Normal;
					fCurrentImage= fImageUp;
					Refresh();
					if (ButtonStateChanged != null)
						ButtonStateChanged(InnerButtonState);
					break;
				// Stays pushed until ButtonState is set from code, and no event is raised.
				case ButtonMode.StayPushed:
					break;
			}
		}


		protected override void OnPaint(PaintEventArgs pe)
		{
			// A null image, as left by acGradientButton after rebuilding its bitmaps, is replaced
			// by the one matching the state.
			if (fCurrentImage == null)
			{
				if (InnerButtonState == ButtonState.Normal)
					fCurrentImage= fImageUp;
				else
					fCurrentImage= fImageDown;
			}
			// create a graphics image
			Bitmap Doublebuffer= new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			Graphics g= Graphics.FromImage(Doublebuffer);

			// find the parent, check for graphics operations
			Image parentImage= null;
			// A parent exposing an image lends the patch under this button, offset by Left and
			// Top, so the button seems see-through; otherwise BackColor fills it.
			if (Parent is IHasImage)
				parentImage= (Parent as IHasImage).Image;

			if (parentImage != null)
				g.DrawImage(parentImage, new Rectangle(0,0,Width,Height),
					new Rectangle(Left, Top,Width,Height), GraphicsUnit.Pixel);
			else
			{
				Brush br= new SolidBrush(BackColor);
				Rectangle rect= new Rectangle(0,0,Width,Height);
				g.FillRectangle(br, rect);
				br.Dispose();
			}
			

			// check if it display the image
			if (fCurrentImage != null && fDrawGraphics)
				DrawActiveImage(g);

			// check if we must draw the borders
			if (fPaintBorders)
			{
				Pen p= new Pen(ForeColor);
				// The pushed state draws the frame one pixel down and right so the button looks
				// pressed.
				if (InnerButtonState == ButtonState.Normal)
					g.DrawRectangle(p, new Rectangle(0,0,Size.Width - 1, Size.Height - 1));
				else
					g.DrawRectangle(p, new Rectangle(1,1,Size.Width - 1, Size.Height - 1));
				p.Dispose();
			}

			// draw the string
			if (this.fTextPosition != EItemAlign.Hidden)
			{
				Point pos= GetTextPosition(g);
				SmoothingMode sMode= g.SmoothingMode;
				g.SmoothingMode= SmoothingMode.AntiAlias;
				// Disabled buttons draw their text in the shared cDisabledColor.
				Brush textBrush= Enabled? new SolidBrush(ForeColor) : new SolidBrush(cDisabledColor);
				g.DrawString(this.Text, this.Font, textBrush,
					pos.X, pos.Y);
				textBrush.Dispose();
				g.SmoothingMode= sMode;
			}

			// draw the image
			pe.Graphics.DrawImage(Doublebuffer,0,0);

			// free memory
			g.Dispose();
			Doublebuffer.Dispose();

			base.OnPaint(pe);
		}

		[Browsable(true)]
		public EItemAlign TextPosition { 
			get { return fTextPosition; }
			set { fTextPosition= value; Refresh(); }
		}

		[Browsable(true)]
		public bool PaintBorders {
			get {return fPaintBorders;}
			set {fPaintBorders= value; Refresh();}
		}

		[Browsable(true)]
		public Padding TextPadding {
			get { return fTextPadding; }
			set { fTextPadding= value; Refresh(); }
		}
	}

}
