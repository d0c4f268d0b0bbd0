/*
 * Button whose state images are built at runtime from a transparent icon laid over a solid
 * background color. The up, down and hover states each have an optional color. When a color is
 * set, GenerateImage renders a control-sized bitmap filled with it, with the icon centered, and
 * the color setters, TransparentIcon, Enabled changes and resizes rebuild those bitmaps. When a
 * color is null, OnPaint instead rebuilds that state's image from a fixed color on every paint.
 * GetImagePosition places the resulting image by ImagePosition and ImagePadding.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyritra.acControls
{
	public class acTransparentImageButton: acButton
	{			

        private int fNonTranspImageTopPadding = 0;
        private int fNonTranspImageLeftPadding = 0;
		protected Padding fImagePadding = new Padding ();
		protected EItemAlign fImagePosition = EItemAlign.Center;

		/// <summary>
		/// Public nullable fields where null selects the OnPaint fallback; the color properties
		/// below never store null and only read it back as Transparent.
		/// </summary>
		public Color? fUpStateColor = Color.FromKnownColor(KnownColor.ControlDark);
		public Color? fDownStateColor = Color.FromKnownColor(KnownColor.Control);
		public Color? fHoverStateColor = null;
		private Image fTransparentIcon = null;

		public acTransparentImageButton()
        {
            
            fSimulateDisabled = false;
        }
    
		protected override System.Drawing.Point GetImagePosition(Image aImage)
		{
			Point vImagePosition = new Point ();
			// Example: Center on a 40x30 button with a 16x16 image gives (12, 7); an ImagePadding
			// of Left 3 and Right 1 then moves it to (14, 7).
			switch (fImagePosition)
			{
				case EItemAlign.Up:
					vImagePosition.X = Width / 2 - aImage.Width / 2;
					vImagePosition.Y = 0;
				    break;
				case EItemAlign.Down:
					vImagePosition.X = Width / 2 - aImage.Width / 2;
					vImagePosition.Y = Height - aImage.Height;
				    break;
				case EItemAlign.Left:
					vImagePosition.X = 0;
					vImagePosition.Y = Height / 2 - aImage.Height / 2;
				    break;
				case EItemAlign.Right:
					vImagePosition.X = Width - aImage.Width;
					vImagePosition.Y = Height / 2 - aImage.Height / 2;
				    break;
				case EItemAlign.Center:
					vImagePosition.X = Width / 2 - aImage.Width / 2;
					vImagePosition.Y = Height / 2 - aImage.Height / 2;
				    break;
				// Hidden returns the origin; OnPaint also clears fDrawGraphics for this case
				// before the base paint runs.
				case EItemAlign.Hidden:
					vImagePosition.X = 0;
					vImagePosition.Y = 0;
					break;
			}

			// Apply custom padding
			vImagePosition.X += fImagePadding.Left - fImagePadding.Right;
			vImagePosition.Y += fImagePadding.Top - fImagePadding.Bottom;

			return vImagePosition;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			if (!fUpStateColor.HasValue) 
				fImageUp = GenerateImage(System.Drawing.Color.Red, !this.Enabled);

			if (!fDownStateColor.HasValue) 
				fImageDown = GenerateImage(System.Drawing.Color.Green);

			if (!fHoverStateColor.HasValue) 
				fMouseHoverImage = GenerateImage(Color.Blue);

			fDrawGraphics = fImagePosition != Cyritra.acControls.EItemAlign.Hidden;

			base.OnPaint(pe);
		}

        private Image ImageUp
        {
            get
            {
                return fImageUp;
            }
            set
            {
                fImageUp = value;
                fCurrentImage = value;
				// Borders are flagged for painting only while there is no up image, for example
				// when no icon is set or the button is smaller than the icon.
				fPaintBorders = (value == null);
                this.Refresh();
            }
        }

        private Image ImageDown
        {
            get
            {
                return fImageDown;
            }
            set
            {
                fImageDown = value;
                this.Refresh();
            }
        }

		[Browsable(true)]
		public EItemAlign ImagePosition
        {
            get
            {
				return fImagePosition;
            }
            set
            {
				fImagePosition = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        public Padding ImagePadding
        {
            get
            {
                return fImagePadding;
            }
            set
            {
                fImagePadding = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Hides the base property. Setting base.Enabled raises EnabledChanged, so OnEnabledChanged
        /// below rebuilds the up image as well, and callers holding the control as a base type
        /// reach only that override.
        /// </summary>
        new public bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                if (base.Enabled != value)
                {
                    base.Enabled = value;
					
					if (fUpStateColor.HasValue)
						ImageUp = GenerateImage (fUpStateColor.Value, !this.Enabled);
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

			if (fUpStateColor.HasValue)
				ImageUp = GenerateImage (fUpStateColor.Value, !this.Enabled);
        }

		/// <summary>
		/// Returns null when there is no icon or the button is smaller than the icon in either
		/// dimension. Otherwise the bitmap matches the button size and is cleared to the given
		/// color. The icon is then drawn centered and shifted by the non-transparent paddings: a
		/// 40x30 button, a 16x16 icon and a left padding of 2 give center_x 14 and center_y 7.
		/// </summary>
		private Image GenerateImage(System.Drawing.Color value, bool useAlpha = false)
		{
			Image returnedImage = null;

			if (fTransparentIcon != null)
			{
				int imageWidth = fTransparentIcon.Width, imageHeight = fTransparentIcon.Height;

				if (this.Width >= imageWidth && this.Height >= imageHeight)
				{
					int center_x = ((this.Width - imageWidth) / 2) + this.fNonTranspImageLeftPadding;
					int center_y = ((this.Height - imageHeight) / 2) + this.fNonTranspImageTopPadding;

					returnedImage = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					Graphics g = Graphics.FromImage(returnedImage);

					g.Clear(value);

					// Used for the disabled up image. Toolbar buttons keep the icon colors and
					// halve its alpha, while other buttons keep the alpha and scale red, green and
					// blue to 0.49, darkening the icon.
					if (useAlpha)
					{
	                    System.Drawing.Imaging.ImageAttributes attrs = new System.Drawing.Imaging.ImageAttributes();

						System.Drawing.Imaging.ColorMatrix matrix;

						if (this is acToolbarButton)
						{
							matrix = new System.Drawing.Imaging.ColorMatrix(new float[][]
                        {
							new float[] {1, 0, 0, 0, 0},
							new float[] {0, 1, 0, 0, 0},
							new float[] {0, 0, 1, 0, 0},
							new float[] {0, 0, 0, .5f, 0},
							new float[] {0, 0, 0, 0, 1}
                    	});
						}
						else
						{
							matrix = new System.Drawing.Imaging.ColorMatrix(new float[][]
                        {
							new float[] {.49f, 0, 0, 0, 0},
							new float[] {0, .49f, 0, 0, 0},
							new float[] {0, 0, .49f, 0, 0},
							new float[] {0, 0, 0, 1f, 0},
							new float[] {0, 0, 0, 0, 1}
                    	});
						}
	                    attrs.SetColorMatrix(matrix);

	                    g.DrawImage(fTransparentIcon, 
	                    				new Rectangle(center_x, center_y, imageWidth, imageHeight),
	                    				0,
	                    				0,
	                    				imageWidth,
	                    				imageHeight,
	                    				GraphicsUnit.Pixel,
	                    				attrs);
						attrs.Dispose();
                    }
					else
						g.DrawImage(fTransparentIcon, center_x, center_y, imageWidth, imageHeight);
					g.Dispose();
				}
			}
			return returnedImage;
		}

        /// <summary>
        /// Both paddings are read only by GenerateImage, so a change takes effect at the next
        /// rebuild, such as a resize, an icon or color change, or an Enabled change.
        /// </summary>
        [Browsable(true)]
        [Description("This is the top padding of the non-transparent part of an image.  It allows such part to be drawn with a vertical offset from the center. A negative value will move the object up. Default value is zero")]
        [DefaultValue(0)]
        public int NonTransImageTopPadding
        {
            get { return fNonTranspImageTopPadding; }
            set { fNonTranspImageTopPadding = value;}
        }

        [Browsable(true)]
        [Description("This is the left padding of the non-transparent part of an image. It allows such part to be drawn with a horizontal offset from the center. A negative value will move the object left. Default value is zero")]
        [DefaultValue(0)]
        public int NonTransImageLeftPadding
        {
            get { return fNonTranspImageLeftPadding; }
            set { fNonTranspImageLeftPadding = value; }
        }
		public Color UpStateColor
		{
			get { return fUpStateColor.GetValueOrDefault(Color.Transparent); }
			set 
			{ 
				// Assigning always stores a value, which moves this state from the OnPaint
				// fallback to the generated image.
				fUpStateColor = value; 
				this.ImageUp = GenerateImage (fUpStateColor.Value, !this.Enabled);		
			}
		}

		public Color DownStateColor
		{
			get { return fDownStateColor.GetValueOrDefault(Color.Transparent); }
			set 
			{ 
				fDownStateColor = value; 
				this.ImageDown = GenerateImage (fDownStateColor.Value);		
			}
		}
		public Color HoverStateColor
		{
			get { return fHoverStateColor.GetValueOrDefault(Color.Transparent); }
			set 
			{ 
				fHoverStateColor = value; 
				// Writes the field directly without Refresh, unlike the up and down setters, so
				// nothing is repainted here.
				this.fMouseHoverImage = GenerateImage (fHoverStateColor.Value);		
			}
		}

		public Image TransparentIcon
		{
			get { return fTransparentIcon; }
			set 
			{ 
				// Only states with a color are rebuilt. Setting null makes GenerateImage return
				// null, which clears those images and, through ImageUp, flags borders.
				fTransparentIcon = value;
				if (fUpStateColor.HasValue)
					this.ImageUp = GenerateImage (fUpStateColor.Value, !this.Enabled);

				if (fDownStateColor.HasValue)
					this.ImageDown = GenerateImage (fDownStateColor.Value);

				if (fHoverStateColor.HasValue)
					this.fMouseHoverImage = GenerateImage (fHoverStateColor.Value);		
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// The generated bitmaps match the old size, so each colored state is rebuilt before
			// the base resize; the fields are assigned directly, so no Refresh happens here.
			if (this.TransparentIcon != null)
			{
				if (fUpStateColor.HasValue) 
					fImageUp = GenerateImage(fUpStateColor.Value, !this.Enabled);

				if (fDownStateColor.HasValue) 
					fImageDown = GenerateImage(fDownStateColor.Value);

				if (fHoverStateColor.HasValue) 
					fMouseHoverImage = GenerateImage(fHoverStateColor.Value);
			}

			base.OnResize(e);
		}
	}
}
