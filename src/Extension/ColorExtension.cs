using System.Drawing;

namespace Extensions
{
    internal static class ColorExtension
    {
        /// <summary>
        /// Black on a light colour, white on a dark one, by the colour's perceived brightness.
        /// </summary>
        public static Color ContrastColor(this Color color)
        {
            double brightness = (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;
            return brightness > 0.5 ? Color.Black : Color.White;
        }
    }
}
