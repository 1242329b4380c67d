// Plain stand-in for the host program: keeps an edited region on the image.

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    #region Using Directives

    using System;
    using System.Drawing;

    #endregion

    public static class EasyEditRegion
    {
        public static double ImageHeight { get; set; } = 480;

        public static double ImageWidth { get; set; } = 640;

        public static void FitRegion(CvsDisplayableRegion graphic)
        {
            CvsRegion region = graphic.Region;

            region.Width = Math.Min(region.Width, ImageWidth);
            region.Height = Math.Min(region.Height, ImageHeight);

            RectangleF bounds = graphic.BoundingBox;
            CvsImageLocation location = region.Location;

            location.Column += Overhang(bounds.Left, bounds.Right, ImageWidth);
            location.Row += Overhang(bounds.Top, bounds.Bottom, ImageHeight);
            region.Location = location;
        }

        private static double Overhang(double low, double high, double size) =>
            (low < 0) ? -low : (high > size) ? size - high : 0;
    }
}
