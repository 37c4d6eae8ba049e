/*
 * Builds a one-pixel-wide bar background image filled with the system control color, with fixed
 * colors on its top two rows drawn as a border line.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
    public static class CGuiHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image CreateBarBackground(int height)
        {
            var bitmap = new Bitmap(1, height);
            var graph = Graphics.FromImage(bitmap);
            graph.Clear(System.Drawing.SystemColors.Control);
            graph.Dispose();
            // Height must be at least 2, because rows 0 and 1 are both written, and the caller
            // owns the returned bitmap.
            bitmap.SetPixel(0, 0, Color.FromArgb(137, 140, 149));
            bitmap.SetPixel(0, 1, SystemColors.ControlLight);
            return bitmap;
        }
    }
}
