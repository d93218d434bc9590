/*
 * Exposes the client's named icons as 16 by 16 bitmaps, each filled with a single colour. Every
 * property read runs Square again, so each read builds a new Bitmap, which the caller owns and may
 * dispose.
 */
using System.Drawing;

namespace VxConnect.Client.Properties
{
    /// <summary>
    /// The client's images: plain one-colour 16 px squares standing in for the artwork.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap delete => Square(Color.FromArgb(200, 60, 60));
        internal static Bitmap unknown => Square(Color.Gray);
        internal static Bitmap spinner => Square(Color.FromArgb(53, 184, 232));
        internal static Bitmap online => Square(Color.FromArgb(60, 180, 75));
        internal static Bitmap offline => Square(Color.FromArgb(220, 50, 50));
        internal static Bitmap lockedKey => Square(Color.Orange);
        internal static Bitmap locked => Square(Color.FromArgb(140, 20, 20));
        internal static Bitmap eyeLight => Square(Color.FromArgb(200, 200, 200));
        internal static Bitmap hideeyeLight => Square(Color.FromArgb(120, 120, 120));
        internal static Bitmap addDark => Square(Color.FromArgb(60, 140, 60));
        internal static Bitmap editDark => Square(Color.FromArgb(64, 64, 64));
        internal static Bitmap deleteDark => Square(Color.FromArgb(140, 40, 40));
        internal static Bitmap refreshLicense => Square(Color.FromArgb(40, 90, 160));

        /// <summary>
        /// The Graphics is disposed right after Clear, while the returned bitmap stays alive for
        /// the caller.
        /// </summary>
        private static Bitmap Square(Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.Clear(color);
            return bitmap;
        }
    }
}
