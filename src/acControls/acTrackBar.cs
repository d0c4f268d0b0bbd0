using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Cyritra.acControls.Properties;

namespace Cyritra.acControls
{
	/// <summary>
	/// Slider whose Position maps onto a thumb X between 0 and fThumbXMax, on a linear or
	/// logarithmic scale.
	/// </summary>
	public class acTrackBar: acControl
    {
        protected Image fActivatedImage = null ;
        // Represents the minimum value of the trackbar
        private int fMinValue = 0;

        // Represents the current position of the trackbar
        private int fPosition = 0;

        // These two numbers are for the thumb position ... The origin is at the topleft of the trackbar.
        private int fThumbX = 0, fThumbY = 0;

        // The minimum value that the thumbnail's X can take
        private int fThumbXMin = 0;

        // Represents the maximum value that the thumbnail's X can take.
        private int fThumbXMax = 1;

        private ScaleType fScaleType= ScaleType.Linear;

        // This defines the width and height of the thumb. It is necessary because it represents the hotspot of the thumb.
        private Image fThumbImage = null;

        private bool fUpdatingSize = false;
        // This event is used to pass off the value to the main form
        public event System.EventHandler PositionChanged;

        // Used to determine whether the scalebar is tracking (when the user is holding the LMB down).
        protected bool fTracking = false;

        // Accessors to the max value of the trackbar
        public int MaxValue
        {
            get
            {
                return fMaxValue;
            }
            set
            {
                fMaxValue = value;
            }
        }

        // Accessors to the min value of the trackbar
        public int MinValue
        {
            get
            {
                return fMinValue;
            }
            set
            {
                fMinValue = value;
            }
        }

        // Accessors to the current position of the trackbar
        public int Position
        {
            get
            {
                return fPosition;
            }

            set
            {
                int vOldPosition = fPosition;

                fPosition = value;

                // Quick conversion to convert the new fPosition int the new fThumbX
                // The idea: (Position - MinValue) / (MaxValue - MinValue) = ThumbX / ThumbXMax

                // Asked for a flog (reversed log) scale hence the following changes  ... if exponential is desired, it could be done the same way.
                if (fScaleType == ScaleType.Logaritmic)
                {
                    // Log scale: ThumbX = ThumbXMax - ThumbXMax^(1 - t), with t the fraction of
                    // the range. Example: ThumbXMax 100, t 0.5 gives 100 - 10 = 90, so the thumb
                    // moves fastest near the minimum.
                    double dValue = System.Math.Pow(fThumbXMax, 1 - ( (fPosition - fMinValue + 0.0) / (fMaxValue - fMinValue)));
                    fThumbX = (int)(fThumbXMax - dValue);
                }
                else fThumbX = (int)((fPosition - fMinValue + 0.0) * (fThumbXMax) / (fMaxValue  - fMinValue));

                // The event fires only on a real change, and only while events are enabled, so
                // code can set Position without a feedback loop.
                if (fPosition != vOldPosition && PositionChanged != null && fEventsEnabled)
                {
                    PositionChanged(this, new EventArgs());
                }
                this.Invalidate();

            }

        }

        private bool fEventsEnabled = true;
        /// <summary>
        /// Starts at 1, not 0, so with MinValue 0 the range is never zero by default.
        /// </summary>
        private int fMaxValue = 1;

        public acTrackBar()
        {
            InitializeComponent();
        }

        // Quick routine to update the thumb's Y position.
        private void UpdateThumbY ()
		{
			if (fThumbImage != null)
			{
				fThumbY = ClientSize.Height / 2 - fThumbImage.Height / 2;
			}
			else
				fThumbY = 0;
		}

        // Update the ThumbX position on a specified X.
        private void UpdateThumbX (int aNewX)
		{
            // Converts a mouse X into thumb X by removing half the thumb width, then clamps it to
            // 0..fThumbXMax.
            fThumbX = Math.Min(fThumbXMax, Math.Max(0, aNewX - fThumbXMin));

            UpdatePosition();
		}

        public ScaleType ScaleType
        {
            get { return fScaleType; }
            set {  fScaleType = value; }
        }

        /// <summary>
        /// Inverse of the Position setter. The user-driven path ignores fEventsEnabled and always
        /// raises PositionChanged on a change.
        /// </summary>
        private void UpdatePosition ()
        {
            int vOldPosition = fPosition;

            if (fScaleType == ScaleType.Logaritmic)
            {
                // Math.Max(1, ...) keeps the log argument at least 1, so a thumb at the far end
                // reads as log 0 and maps to MaxValue instead of an infinite value.
                double dValue = 1 - Math.Log(Math.Max(1, fThumbXMax - fThumbX), fThumbXMax);
                fPosition = fMinValue + (int)((fMaxValue - fMinValue) * dValue);
            }
            else fPosition = fMinValue + (int)(fThumbX * (fMaxValue - fMinValue + 0.0) / fThumbXMax);

            if (fPosition != vOldPosition && PositionChanged != null)
                PositionChanged(this, new EventArgs());
        }

        // Sets the maximum X position on a control's resize.
        private void UpdateBoundaries ()
		{
			if (fThumbImage != null)
			{
				// The thumb can travel the client width less its own width. fThumbXMin is the
				// half-width offset between the cursor and the thumb's left edge.
				fThumbXMax = ClientSize.Width - fThumbImage.Width;
				fThumbXMin = (fThumbImage.Width / 2);
			}

            // The thumb X is recomputed from the current Position, so a resize or a later thumb
            // image keeps the value already set.
            Position = fPosition;
		}

        ///<summary>Accessors for the thumb images</summary>
        public Image ThumbImage
        {
            get
            {
                return fThumbImage;
            }
            set
            {
                fThumbImage = value;
                // The thumb is drawn through the base class's current image, so that image is
                // replaced too.
                fCurrentImage = fThumbImage;
                this.UpdateThumbY ();
                this.UpdateBoundaries ();
            }
        }

        public Image MouseHoverImage 
        { 
            get { return fMouseHoverImage; } 
            set { fMouseHoverImage = value; } 
        }

        public Image ActivatedImage 
        { 
            get { return fActivatedImage; } 
            set { fActivatedImage = value; } 
        }

        [Browsable(true)]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set
			{
                // AutoSize can only be on while a BackgroundImage exists to size from.
                base.AutoSize = value && BackgroundImage != null;
				this.UpdateSize ();
			}
		}

		// Sets the size to the size of the background image
		protected void UpdateSize ()
		{
			// Setting Size raises OnResize, which calls back here. The flag stops that recursion.
			if (AutoSize && BackgroundImage != null && !fUpdatingSize)
			{
				fUpdatingSize = true;
				this.Size = this.BackgroundImage.Size;
				fUpdatingSize = false;
			}
        }

        #region Paint/Size/Mouse Events

        /// <summary>
        /// Left empty because OnPaint fills the whole client area. This avoids flicker from a
        /// separate background erase.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
		{
            // The background is rendered into an off-screen bitmap first and then drawn onto the control.

            Bitmap b = new Bitmap(ClientSize.Width, ClientSize.Height);
            Graphics g = Graphics.FromImage(b);

            // Copies the parent's image region under this control so the slider looks transparent
            // over a gradient parent.
            if (Parent is IHasImage)
            {
                var parent = Parent as IHasImage;
                if (parent.Image != null)
                    g.DrawImage(parent.Image, new Rectangle(0, 0, this.Width, this.Height), new Rectangle(this.Left, this.Top, this.Width, this.Height), GraphicsUnit.Pixel);
                else
                {
                    Brush brush = new SolidBrush(BackColor);

                    Rectangle r = new Rectangle(0, 0, Width, Height);
                    g.FillRectangle(brush, r);
                    brush.Dispose();
                }
            }
            else
            {
                Brush brush = new SolidBrush(BackColor);

                Rectangle r = new Rectangle(0, 0, Width, Height);

                g.FillRectangle(brush, r);
                brush.Dispose();
            } 

            if (BackgroundImage != null)
            {
                acControl.DrawActiveImage(g, BackgroundImage, new Point(), this.Enabled, this.fTransparent, this.fTransparentColor);
            }
            else
            {
                // Draw the marker line
                Brush brush = null;
                if (Enabled) brush = new SolidBrush(ForeColor);
                else brush = new SolidBrush(cDisabledColor);
                Pen pen = new Pen(brush);
                g.DrawLine(pen, new Point(0, ClientSize.Height / 2), new Point(ClientSize.Width, ClientSize.Height / 2));
                pen.Dispose();
                brush.Dispose();
            }

            // Draw the thumb
            if (this.fCurrentImage != null)
            {
                DrawActiveImage(g);
            }

            // Composing into one bitmap and blitting it once avoids flicker.
            pe.Graphics.DrawImage (b, 0, 0);

            g.Dispose ();
            b.Dispose ();

            base.OnPaint(pe);
        }

        /// <summary>
        /// The base class draws the active image at the thumb coordinates.
        /// </summary>
        protected override Point GetImagePosition(Image aActiveImage)
        {
            return new Point(fThumbX, fThumbY);
        }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// Y must be updated before the boundaries, and both before the size check, because
			// each step reads the new ClientSize.
			this.UpdateThumbY ();
			this.UpdateBoundaries ();
			this.UpdateSize ();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (fTracking)
			{
				this.UpdateThumbX (e.X);
				this.Refresh ();
			}

			base.OnMouseMove(e);
		}
    
		protected override void OnMouseDown(MouseEventArgs e)
		{
            try
            {
			fTracking = true;
			// Clicking also jumps the thumb to the cursor, not only dragging. Capture keeps the
			// mouse up arriving here even when it is released outside the control.
			this.Capture = true;
			this.UpdateThumbX (e.X);			
			this.Refresh ();
            }
            catch
            {
            }
			
			base.OnMouseDown(e);
        }

		protected override void OnMouseUp(MouseEventArgs e)
		{
            try
            {
		
			// The final mouse X is applied before tracking stops, so the released position is
			// kept.
			this.UpdateThumbX (e.X);
			fTracking = false;
			this.Capture = false;
			this.Refresh ();
            }
            catch
            {
            }

			base.OnMouseUp(e);
		}
		#endregion

        /// <summary>
        /// Only affects the Position setter's event, not drag-driven changes.
        /// </summary>
        public void DisableEvents()
        {
            fEventsEnabled = false;
        }

        public void EnableEvents()
        {
            fEventsEnabled = true;
        }

        public virtual bool Transparent
        {
            get
            {
                return fTransparent;
            }
            set
            {
                fTransparent = value;
                this.Refresh();
            }
        }

        /// <summary>Sets or gets the transparent color </summary>
        public virtual Color TransparentColor
        {
            get
            {
                return fTransparentColor;
            }
            set
            {
                fTransparentColor = value;
                this.Refresh();
            }
        }
    }

}
