/*
 * Supplies the location-tool entry that finds PatMax patterns in a loop, built from a snippet file
 * and offered only when the connected sensor can run it. Enabled, AddTool and CreateBackup all use
 * the same SnippetFile, which names a file only when the sensor supports composites. AddTool
 * defines a region from that snippet. The static AdjustSearchAndModelRegions is called after one
 * region is edited and moves or resizes the other so that the model stays inside the search
 * region.
 */
#pragma warning disable CS0108, CS0114

namespace IntegratedVision
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;

    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.EZBuilderView.Tools;
    using Cognex.InSight.Sensor;

    #endregion

    public class PatMaxPatternLoopingLocation : PatMaxToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// The manager is not an inspection tool; it reports itself as a locate tool through
        /// IsLocateTool instead.
        /// </summary>
        public override bool IsInspectTool
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the flag that indicates whether the tool is enabled (available for use).
        /// </summary>
        /// <value><b>true</b> if the tool is enabled; otherwise <b>false</b>.</value>
        public override bool Enabled
        {
            get
            {
                // The null-conditional chain compared with == true makes a missing system, InSight
                // object or sensor count as unsupported instead of throwing.
                var loopingSupported =
                    EZSystem?.InSight?.Sensor?
                    .SupportsTool(CvsSupportedTools.LocateLooping) == true;

                var locatedSupported =
                    EZSystem?.InSight?.Sensor?
                    .SupportsTool(CvsSupportedTools.Located) == true;

                // All three conditions must hold: both sensor capabilities and an existing snippet
                // file.
                return loopingSupported && locatedSupported && SnippetFileExists(SnippetFile);
            }
        }

        public override string Instructions =>
            (SensorSupportsComposites)
                ? Strings.PatMaxPatternLocationModelRegionInstructions
                : Strings.PatMaxPatternLocationInstructions;

        /// <summary>
        /// Every family other than Snippet and Source is accepted.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.Snippet) &&
                   (family != EasyBuilderFamily.Source);
        }

        /// <summary>
        /// A file path is given only when the sensor supports composites; otherwise the result is
        /// an empty string.
        /// </summary>
        private string SnippetFile =>
            (SensorSupportsComposites)
                ? @"EasyBuilder\PatMaxPatternLoopingLocation4_5.cxd"
                : string.Empty;

        public override string BrowseName { get; } =
            @"Location Tools|PatMax Patterns (1-50)";

        public override string Description { get; } =
            Strings.PatMaxPatternsLocationDescription;

        public override string[] Groups { get; } =
            new[] { Strings.LocationTools };

        public override bool IsLocateTool { get; } = true;

        public override string Name { get; } =
            Strings.PatmaxPatterns;

        public override int SortId { get; } = 1000;

        public override bool SupportsImageInput { get; } = true;

        public override void AddTool()
        {
            // When EnglishOnlyTags is set, the fixed tag "Pattern" is used instead of the
            // localized default name.
            string snippetName =
                (EZSystem.EnglishOnlyTags == false)
                    ? Strings.PatternLocationDefaultName
                    : "Pattern";

            // The region comes from the same snippet file that Enabled checks and that
            // CreateBackup hands to the backup.
            DefineRegion(SnippetFile, snippetName);
        }

        #region Public Methods

        #region Public Static Methods

        /// <summary>
        /// currentRegion is the region that was just edited and is fitted first; the other region
        /// then follows it. Nothing more is done when either region is null, or when the search
        /// region is rotated or curved, because its edges below are taken as an axis-aligned
        /// location plus width and height.
        /// </summary>
        public static void AdjustSearchAndModelRegions(
            CvsDisplayableRegion searchRegion,
            CvsDisplayableRegion modelRegion,
            CvsDisplayableRegion currentRegion)
        {
            if (currentRegion != null)
            {
                EasyEditRegion.FitRegion(currentRegion);
            }

            if ((searchRegion == null) || (modelRegion == null))
            {
                return;
            }

            if ((searchRegion.Region.Angle != .0) || (searchRegion.Region.Curve != .0))
            {
                return;
            }

            RectangleF modelBounds;

            // The model was edited, so the search region grows and shifts to enclose the model's
            // bounding box, and the model is left alone. Example: with search column 100 and width
            // 50, and model bounds from 90 to 130, the width stays 50 and the column moves to 90;
            // the new right edge, 140, already covers 130.
            if (currentRegion == modelRegion)
            {
                modelBounds = ((CvsEditableDisplayGraphic)modelRegion).BoundingBox;

                // Growing first to at least the model's size lets the shifts below keep it enclosed.
                searchRegion.Region.Width = Math.Max(searchRegion.Region.Width, modelBounds.Width);
                searchRegion.Region.Height = Math.Max(searchRegion.Region.Height, modelBounds.Height);

                if (modelBounds.Left < searchRegion.Region.Location.Column)
                {
                    CvsImageLocation location = searchRegion.Region.Location;

                    location.Column = modelBounds.Location.X;
                    searchRegion.Region.Location = location;
                }

                if (modelBounds.Top < searchRegion.Region.Location.Row)
                {
                    CvsImageLocation location = searchRegion.Region.Location;

                    location.Row = modelBounds.Location.Y;
                    searchRegion.Region.Location = location;
                }

                // Because the width is now at least the model's width, moving right by the
                // overhang cannot push the left edge past the model's left edge.
                if (modelBounds.Right > searchRegion.Region.Location.Column + searchRegion.Region.Width)
                {
                    CvsImageLocation location = searchRegion.Region.Location;

                    location.Column +=
                        (modelBounds.Right - (searchRegion.Region.Location.Column +
                                              searchRegion.Region.Width));

                    searchRegion.Region.Location = location;
                }

                if (modelBounds.Bottom > searchRegion.Region.Location.Row + searchRegion.Region.Height)
                {
                    CvsImageLocation location = searchRegion.Region.Location;

                    location.Row +=
                        (modelBounds.Bottom - (searchRegion.Region.Location.Row +
                                               searchRegion.Region.Height));

                    searchRegion.Region.Location = location;
                }

                // The search region is fitted again because its size and location changed after
                // the first FitRegion call, which acted only on the edited region.
                EasyEditRegion.FitRegion(searchRegion);
            }
            else if (currentRegion == searchRegion)
            {

                // Width and height are clamped first, and only for a plain rectangle; a rotated or
                // curved model's bounding box differs from its width and height.
                if ((modelRegion.Region.Angle == .0) && (modelRegion.Region.Curve == .0))
                {
                    modelRegion.Region.Width = Math.Min(modelRegion.Region.Width, searchRegion.Region.Width);
                    modelRegion.Region.Height =
                        Math.Min(modelRegion.Region.Height, searchRegion.Region.Height);
                }

                // The bounding box is read after the clamp, so the shifts below use the clamped
                // size.
                modelBounds = ((CvsEditableDisplayGraphic)modelRegion).BoundingBox;

                if (modelBounds.Left < searchRegion.Region.Location.Column)
                {
                    CvsImageLocation location = modelRegion.Region.Location;

                    // The model moves right by the gap. Example: with search column 100 and model
                    // left edge 95, the column grows by 5.
                    location.Column += searchRegion.Region.Location.Column - modelBounds.Left;
                    modelRegion.Region.Location = location;
                }

                if (modelBounds.Top < searchRegion.Region.Location.Row)
                {
                    CvsImageLocation location = modelRegion.Region.Location;

                    // The model moves down by the gap between the search region's top row and the
                    // model's top edge.
                    location.Row += searchRegion.Region.Location.Row - modelBounds.Top;
                    modelRegion.Region.Location = location;
                }

                if (modelBounds.Right > searchRegion.Region.Location.Column + searchRegion.Region.Width)
                {
                    CvsImageLocation location = modelRegion.Region.Location;

                    // Only a rotated or curved model wider than the search region, which the clamp
                    // above leaves as it is, can be moved by both checks and still overhang.
                    location.Column -=
                        modelBounds.Right - (searchRegion.Region.Location.Column +
                                             searchRegion.Region.Width);

                    modelRegion.Region.Location = location;
                }

                if (modelBounds.Bottom > searchRegion.Region.Location.Row + searchRegion.Region.Height)
                {
                    CvsImageLocation location = modelRegion.Region.Location;

                    // The model moves up by exactly the amount its bottom edge extends below the
                    // search region.
                    location.Row -=
                        modelBounds.Bottom - (searchRegion.Region.Location.Row +
                                              searchRegion.Region.Height);

                    modelRegion.Region.Location = location;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only this one fixed Guid is reported as supported.
        /// </summary>
        public override bool IsSupportedTool(Guid guid)
        {
            return (guid.Equals(new Guid("C302047E-3B69-4e92-B6A1-326BB324BD2A")));
        }

        public override Bitmap GetBitmap(bool large)
        {
            return (large) ? IconResources.ezbv_locptrnMax_32 : IconResources.ezbv_locptrnMax_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            // The large group icon comes from the base class, and the small one from this tool's
            // own resources.
            return (large) ? base.GetGroupBitmap(large) : IconResources.ezbv_locate_16;
        }

        /// <summary>
        /// The backup gets the same snippet file as AddTool, so a restore refers to the snippet the
        /// tool was built from.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion

        #endregion
    }
}
