/*
 * Checks the location tool manager's palette text, enabling rules, instructions, added snippet,
 * region adjustment, Guid claim, icon sizes and backup. Each test builds its manager through
 * Manager over a new system and sensor, so the tool lists don't carry over between tests. Regions
 * go in and come out as Column,Row,Width,Height text through Region and Text, so expected geometry
 * compares as strings.
 */
namespace IntegratedVision
{
    #region Using Directives

    using System;
    using System.Linq;

    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.EZBuilderView.Tools;
    using Cognex.InSight.Sensor;

    using Xunit;

    #endregion

    public class PatMaxPatternLoopingLocationTests
    {
        [Fact]
        public void PaletteEntryComesFromStringsAndRefusesSnippetAndSource()
        {
            var manager = Manager();

            Assert.Equal(Strings.PatmaxPatterns, manager.Name);
            Assert.Equal(Strings.PatMaxPatternsLocationDescription, manager.Description);
            Assert.Equal(new[] { Strings.LocationTools }, manager.Groups);
            // Only the Standard family is accepted; Snippet and Source are refused.
            Assert.Equal(
                new[] { false, false, true },
                new[] { EasyBuilderFamily.Snippet, EasyBuilderFamily.Source, EasyBuilderFamily.Standard }
                    .Select(manager.IsSupportedFamily));
        }

        [Fact]
        public void EnabledNeedsBothLocateToolsAndTheSnippetFile()
        {
            // Enabled holds only with both locate tools and composites; clearing any one of the
            // three flags alone turns it off.
            Assert.True(Manager().Enabled);
            Assert.False(Manager(looping: false).Enabled);
            Assert.False(Manager(located: false).Enabled);
            Assert.False(Manager(composites: false).Enabled);
        }

        [Fact]
        public void InstructionsMentionTheModelRegionOnlyWithComposites()
        {
            Assert.Equal(Strings.PatMaxPatternLocationModelRegionInstructions, Manager().Instructions);
            // The positional false clears composites, which switches to the instructions that
            // leave out the model region.
            Assert.Equal(Strings.PatMaxPatternLocationInstructions, Manager(false).Instructions);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AddToolAddsTheSnippetUnderItsDefaultName(bool englishOnly)
        {
            var manager = Manager(englishOnly: englishOnly);

            manager.AddTool();

            var tool = manager.EZSystem.Tools.Single();
            // English-only tags give the literal name "Pattern" in place of the localized default.
            Assert.Equal((englishOnly) ? "Pattern" : Strings.PatternLocationDefaultName, tool.Name);
            Assert.Equal(@"EasyBuilder\PatMaxPatternLoopingLocation4_5.cxd", tool.SnippetFile);
        }

        // Regions are Column,Row,Width,Height[,Angle,Curve].
        [Theory]
        [InlineData("model", "100,100,200,150", "250,220,70,40", "120,110,200,150", "250,220,70,40")]
        [InlineData("model", "10,10,50,50", "5,8,20,20", "5,8,50,50", "5,8,20,20")]
        [InlineData("model", "10,10,20,50", "15,20,30,10", "15,10,30,50", "15,20,30,10")]
        [InlineData("model", "600,10,100,50", "610,20,20,20", "540,10,100,50", "610,20,20,20")]
        [InlineData("search", "10,10,50,30", "5,30,20,20", "10,10,50,30", "10,20,20,20")]
        [InlineData("search", "10,10,50,30", "40,5,30,40", "10,10,50,30", "30,10,30,30")]
        [InlineData("search", "10,10,50,30,10,0", "40,5,30,40", "10,10,50,30", "40,5,30,40")]
        [InlineData("search", "10,10,50,30,0,5", "40,5,30,40", "10,10,50,30", "40,5,30,40")]
        [InlineData("model", null, "630,10,20,20", null, "620,10,20,20")]
        [InlineData("search", "10,10,50,30", null, "10,10,50,30", null)]
        public void AdjustSearchAndModelRegionsKeepsTheModelInside(string edited, string search, string model, string searchAfter, string modelAfter)
        {
            // The cases expect that after a model edit the search region moves, widening if
            // needed, just enough to contain the model. For example, search 100,100,200,150 around
            // model 250,220,70,40 shifts to 120,110, so its right edge at 320 and bottom at 260
            // meet the model's. A search region past the 640-wide image is pulled back from 600 to
            // 540. After a search edit, the model moves and shrinks to fit inside: 40,5,30,40
            // becomes 30,10,30,30 within 10,10,50,30. A nonzero search Angle or Curve leaves the
            // model as it was.
            CvsDisplayableRegion searchRegion = Region(search);
            CvsDisplayableRegion modelRegion = Region(model);

            // When search is null, the model is the edited region and is still pulled inside the
            // 640-wide image, so 630 becomes 620.
            PatMaxPatternLoopingLocation.AdjustSearchAndModelRegions(
                searchRegion,
                modelRegion,
                (edited == "search") ? searchRegion : modelRegion);

            Assert.Equal(searchAfter, Text(searchRegion?.Region));
            Assert.Equal(modelAfter, Text(modelRegion?.Region));
        }

        [Fact]
        public void IsSupportedToolClaimsOnlyItsOwnGuid()
        {
            Assert.True(Manager().IsSupportedTool(new Guid("C302047E-3B69-4E92-B6A1-326BB324BD2A")));
            Assert.False(Manager().IsSupportedTool(Guid.NewGuid()));
        }

        [Fact]
        public void IconsAreLargeAndSmall()
        {
            var manager = Manager();

            // Item and group icons both come in a 32-pixel-wide large size and a 16-pixel-wide
            // small size.
            Assert.Equal(
                new[] { 32, 16, 32, 16 },
                new[] { manager.GetBitmap(true), manager.GetBitmap(false), manager.GetGroupBitmap(true), manager.GetGroupBitmap(false) }
                    .Select(bitmap => bitmap.Width));
        }

        [Fact]
        public void CreateBackupKeepsTheToolAndTheSnippetFile()
        {
            var manager = Manager();
            manager.AddTool();
            var tool = manager.EZSystem.Tools.Single();

            var backup = (EasyBuilderToolBackup)manager.CreateBackup(tool);

            // The backup holds the same tool instance, not a copy, along with its snippet path.
            Assert.Same(tool, backup.Tool);
            Assert.Equal(tool.SnippetFile, backup.SnippetFile);
        }

        /// <summary>
        /// Every flag defaults to true, which gives the fully enabled manager. The Where index maps
        /// looping to LocateLooping and located to Located.
        /// </summary>
        private static PatMaxPatternLoopingLocation Manager(bool composites = true, bool looping = true, bool located = true, bool englishOnly = false)
        {
            var tools = new[] { CvsSupportedTools.LocateLooping, CvsSupportedTools.Located };
            var sensor = new CvsSensor(composites, tools.Where((tool, index) => new[] { looping, located }[index]).ToArray());

            return new PatMaxPatternLoopingLocation
            {
                EZSystem = new EasyBuilderSystem { InSight = new CvsInSight { Sensor = sensor }, EnglishOnlyTags = englishOnly }
            };
        }

        private static CvsDisplayableRegion Region(string text)
        {
            // Two zeros are appended so that Angle and Curve default to 0: "10,10,50,30" becomes
            // [10,10,50,30,0,0]. Null text skips parsing through ?. and yields a null region.
            double[] values = text?.Split(',').Select(double.Parse).Concat(new double[2]).ToArray();

            return (text == null) ? null : new CvsDisplayableRegion(new CvsRegion
            {
                Location = new CvsImageLocation { Column = values[0], Row = values[1] },
                Width = values[2],
                Height = values[3],
                Angle = values[4],
                Curve = values[5]
            });
        }

        /// <summary>
        /// Angle and Curve are left out, so expected strings hold only Column,Row,Width,Height, and
        /// a null region gives null.
        /// </summary>
        private static string Text(CvsRegion region) =>
            (region == null) ? null : $"{region.Location.Column},{region.Location.Row},{region.Width},{region.Height}";
    }
}
