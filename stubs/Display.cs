// Plain stand-in for the host program: the graphics that the user edits on the image display.

namespace Cognex.InSight.Controls.Display.Internal
{
    #region Using Directives

    using System.Drawing;

    #endregion

    public abstract class CvsEditableDisplayGraphic
    {
        public abstract RectangleF BoundingBox { get; }
    }
}

namespace Cognex.InSight.Controls.Display
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Linq;

    using Cognex.InSight.Controls.Display.Internal;

    #endregion

    public class CvsDisplayableRegion : CvsEditableDisplayGraphic
    {
        public CvsDisplayableRegion(CvsRegion region)
        {
            Region = region;
        }

        public CvsRegion Region { get; }

        /// <summary>
        /// The rectangle at Location, Width by Height, turned by Angle degrees about Location.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get
            {
                double cos = Math.Cos(Region.Angle * Math.PI / 180);
                double sin = Math.Sin(Region.Angle * Math.PI / 180);
                double[] columns = { 0, Region.Width * cos, (Region.Width * cos) - (Region.Height * sin), -Region.Height * sin };
                double[] rows = { 0, Region.Width * sin, (Region.Width * sin) + (Region.Height * cos), Region.Height * cos };

                return RectangleF.FromLTRB(
                    (float)(Region.Location.Column + columns.Min()),
                    (float)(Region.Location.Row + rows.Min()),
                    (float)(Region.Location.Column + columns.Max()),
                    (float)(Region.Location.Row + rows.Max()));
            }
        }
    }
}
