namespace Cyritra.acControls
{
    /// <summary>
    /// Toolbar kind of acTransparentImageButton: when disabled, its icon is dimmed by alpha instead
    /// of darkened.
    /// </summary>
    public class acToolbarButton : acTransparentImageButton
    {
    }
}
