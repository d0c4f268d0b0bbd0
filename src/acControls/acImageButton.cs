using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cyritra.acControls
{
  [System.ComponentModel.ToolboxItem(true)]
  public partial class acImageButton : acButton
  {
    protected Padding fImagePadding;
    protected EItemAlign fImagePosition;
    protected bool fStretchToImageSize;

    public acImageButton()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Integer halves truncate, so a 51-pixel image in a 100-pixel button gets X = 50 - 25 = 25; a
    /// larger image gives negative coordinates.
    /// </summary>
    protected override Point GetImagePosition(Image aImage)
    {
      Point lPoint = new Point();
      switch(fImagePosition)
      {
        case EItemAlign.Up: // the image will be centered in the width of the client area, and the top of the image will be set against the top edge of the button
          {
            lPoint.X = (this.Width / 2) - (aImage.Width / 2);
            lPoint.Y = 0;
            break;
          }
        case EItemAlign.Down: // the image will be centered in the width of the client area, and the bottom edge of the image will be set against the bottom edge of the button
          {
            lPoint.X = (this.Width / 2) - (aImage.Width / 2);
            lPoint.Y = this.Height - aImage.Height;
            break;
          }
        case EItemAlign.Left: // the image will be set against the left edge of the button, and the image will be centered vertically
          {
            lPoint.X = 0;
            lPoint.Y = (this.Height / 2) - (aImage.Height / 2);
            break;
          }
        case EItemAlign.Right: // the image will be set against the right edge of the button, and the image will be centered vertically
          {
            lPoint.X = this.Width  - aImage.Width;
            lPoint.Y = (this.Height / 2) - (aImage.Height / 2);
            break;
          }
        case EItemAlign.Center: // the image will be centered in the client area
          {
            lPoint.X = (this.Width / 2) - (aImage.Width / 2);
            lPoint.Y = (this.Height / 2) - (aImage.Height / 2);
            break;
          }
        case EItemAlign.Hidden: // the image should not be drawn
          {
            lPoint.X = 0;
            lPoint.Y = 0;
            break;
          }
      }
      // Padding shifts rather than shrinks: Left and Top push the image right and down, Right and
      // Bottom push it back, so Left 4 and Right 1 move X by 3.
      lPoint.X += fImagePadding.Left - fImagePadding.Right;
      lPoint.Y += fImagePadding.Top - fImagePadding.Bottom;
      return lPoint;
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      // Hidden only turns off image drawing; GetImagePosition still returns the padding offset for
      // it.
      fDrawGraphics = fImagePosition != EItemAlign.Hidden;
      base.OnPaint(pe);
    }

    public Image ImageUp
    {
      get { return fImageUp; }
      set 
      {
        // ImageUp also becomes the current image, and a non-null image turns border painting off;
        // clearing it turns borders back on.
        fImageUp = value;
        fCurrentImage = value;
        if (value != null)
          fPaintBorders = false;
        else
          fPaintBorders = true;
        Refresh();
      }
    }

    public Image ImageDown
    {
      get { return fImageDown; }
      set
      {
        fImageDown = value;
        Refresh();
      }
    }

    public Image MouseHoverImage
    {
      get { return fMouseHoverImage; }
      set
      {
        // Unlike the other image setters, this one does not repaint.
        fMouseHoverImage = value;
      }
    }
     

    [Browsable(true)]
    public EItemAlign ImagePosition
    {
      get { return fImagePosition; }
      set 
      { 
        fImagePosition = value; 
        Refresh();
      }
    }

    [Browsable(true)]
    public Padding ImagePadding
    {
      get { return fImagePadding; }
      set 
      { 
        fImagePadding = value; 
        Refresh();
      }
    }

    public virtual bool Transparent
    {
      get { return fTransparent; }
      set
      {
        fTransparent = value;
        Refresh();
      }
    }

    public virtual Color TransparentColor
    {
      get { return fTransparentColor; }
      set
      {
        fTransparentColor = value;
        Refresh();
      }
    }

    public override void Refresh()
    {
      // Sizing runs before the repaint: ImageUp's size wins, then ImageDown's; with neither image
      // the size is left as is.
      if(fStretchToImageSize)
      {
        if (ImageUp != null)
          Size = ImageUp.Size;
        else if (ImageDown != null)
          Size = ImageDown.Size;
      }
      base.Refresh();
    }

    [Browsable(true)]
    public bool StretchToImageSize
    {
      get { return fStretchToImageSize; }
      set
      {
        fStretchToImageSize = value;
        Refresh();
      }
    }

    /// <summary>
    /// This hides the base property, so a call through a base-type reference skips the state reset.
    /// </summary>
    public new bool Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
        // Disabling resets the button state to Normal so a pressed look does not remain.
        if (!Enabled)
          ButtonState = ButtonState.Normal;
      }
    }
  }
}
