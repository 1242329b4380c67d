/*
 * Loads each icon from a PNG resource embedded in this type's assembly under its namespace,
 * creating a new Bitmap on every read.
 */
namespace IntegratedVision
{
    #region Using Directives

    using System.Drawing;

    #endregion

    internal static class IconResources
    {
        public static Bitmap ezbv_locate_16 => new Bitmap(typeof(IconResources), "ezbv_locate_16.png");

        public static Bitmap ezbv_locptrnMax_16 => new Bitmap(typeof(IconResources), "ezbv_locptrnMax_16.png");

        public static Bitmap ezbv_locptrnMax_32 => new Bitmap(typeof(IconResources), "ezbv_locptrnMax_32.png");
    }
}
