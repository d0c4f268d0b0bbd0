/*
 * Shared delegate and enums for the control library, covering button behavior, alignment, gradient
 * direction, image states and scale types.
 */
namespace Cyritra.acControls
{
    public delegate void OnButtonStateChanged(System.Windows.Forms.ButtonState buttonState);

    public enum ButtonMode
    {
        /// <summary>
        /// Normal is pinned to 0, so it is a ButtonMode field's default.
        /// </summary>
        Normal = 0,
        StayPushed,
        Switch
    }

    public enum EItemAlign
    {
        Center,
        Left,
        Right,
        Up,
        Down,
        Hidden
    }

    public enum GradientDirection
    {
        Horizontal,
        Vertical
    }

    public enum ImageType
    {
        DOWN,
        UP,
        HOVER
    }

    public enum ScaleType
    {
        Linear,
        Logaritmic
    }

    public enum TabsAlign
    {
        Left,
        Right,
        Center
    }
}
