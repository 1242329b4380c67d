// Plain stand-in for the host program: the vision system, its sensor and its image geometry.

namespace Cognex.InSight
{
    #region Using Directives

    using Cognex.InSight.Sensor;

    #endregion

    public class CvsInSight
    {
        public CvsSensor Sensor { get; set; }
    }

    public struct CvsImageLocation
    {
        public double Column { get; set; }

        public double Row { get; set; }
    }

    public class CvsRegion
    {
        public double Angle { get; set; }

        public double Curve { get; set; }

        public double Height { get; set; }

        public CvsImageLocation Location { get; set; }

        public double Width { get; set; }
    }
}

namespace Cognex.InSight.Sensor
{
    #region Using Directives

    using System.Linq;

    #endregion

    public enum CvsSupportedTools
    {
        LocateLooping,
        Located
    }

    public class CvsSensor
    {
        private readonly CvsSupportedTools[] tools;

        public CvsSensor(bool supportsComposites, params CvsSupportedTools[] tools)
        {
            SupportsComposites = supportsComposites;
            this.tools = tools;
        }

        public bool SupportsComposites { get; }

        public bool SupportsTool(CvsSupportedTools tool) => tools.Contains(tool);
    }
}
