/*
 * Holds named colours shared by the controls.
 */
using System.Drawing;

namespace Cyritra.acControls
{
    /// <summary>
    /// Colours shared by the controls and the properties window.
    /// </summary>
    public static class acColorConstants
    {
        /// <summary>
        /// Declared static readonly rather than const, because Color is a struct that can't be a
        /// compile-time constant.
        /// </summary>
        public static readonly Color FLOATFORM_BACKCOLOR = Color.FromArgb(45, 55, 68);
        public static readonly Color UNDERLINE_PEN_COLOR = Color.FromArgb(120, 140, 160);
        public static readonly Color BACKGROUND_GRADIENT_COLOR1 = Color.FromArgb(64, 78, 96);
        public static readonly Color BACKGROUND_GRADIENT_COLOR2 = Color.FromArgb(104, 120, 140);
        public static readonly Color TABS_BACKCOLOR = Color.FromArgb(45, 55, 68);
        public static readonly Color SPLITTER_LINE_COLOR = Color.FromArgb(160, 180, 200);
    }
}
