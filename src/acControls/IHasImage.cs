/*
 * Declares a contract for objects that expose one read-only image.
 */
using System.Drawing;

namespace Cyritra.acControls
{
    public interface IHasImage
    {
        Image Image { get; }
    }
}
