/*
 * Exercises the location tool manager from the command line, where each argument is key=value or a
 * bare flag. Flags remove composites or either supported tool from the sensor, or turn on
 * English-only tags, and the manager is built on that system before its palette properties are
 * printed. If it reports enabled, one tool is added and backed up. Optional guid, search, model
 * and edit arguments then call IsSupportedTool and AdjustSearchAndModelRegions and print the
 * regions that result.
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

    #endregion

    // Does the host program's part: makes the system, hands it to the tool manager and calls it.
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Keys end at the first '='. For a bare flag such as no-looping, IndexOf gives -1, so
            // Substring(0) makes the value the whole word. A repeated key makes ToDictionary
            // throw.
            var words = args.ToDictionary(arg => arg.Split('=')[0], arg => arg.Substring(arg.IndexOf('=') + 1));
            // The Where index pairs each tool with its flag name, so no-looping drops
            // LocateLooping and no-located drops Located.
            var sensor = new CvsSensor(
                !words.ContainsKey("no-composites"),
                new[] { CvsSupportedTools.LocateLooping, CvsSupportedTools.Located }
                    .Where((tool, index) => !words.ContainsKey(new[] { "no-looping", "no-located" }[index])).ToArray());
            var system = new EasyBuilderSystem { InSight = new CvsInSight { Sensor = sensor }, EnglishOnlyTags = words.ContainsKey("english-only") };
            var manager = new PatMaxPatternLoopingLocation { EZSystem = system };
            var families = Enum.GetValues(typeof(EasyBuilderFamily)).Cast<EasyBuilderFamily>();

            Console.WriteLine($@"BrowseName: {manager.BrowseName}
Name: {manager.Name}
Description: {manager.Description}
Groups: {string.Join(", ", manager.Groups)}
SortId: {manager.SortId}
IsLocateTool: {manager.IsLocateTool}, IsInspectTool: {manager.IsInspectTool}
SupportsImageInput: {manager.SupportsImageInput}
IsSupportedFamily: {string.Join(", ", families.Select(family => $"{family} {manager.IsSupportedFamily(family)}"))}
GetBitmap: {manager.GetBitmap(true).Width}, {manager.GetBitmap(false).Width}
GetGroupBitmap: {manager.GetGroupBitmap(true).Width}, {manager.GetGroupBitmap(false).Width}
Enabled: {manager.Enabled}
Instructions: {manager.Instructions}");

            if (manager.Enabled)
            {
                manager.AddTool();

                // The newest tool is read as the last one in the system's list.
                var tool = system.Tools.Last();
                var backup = (EasyBuilderToolBackup)manager.CreateBackup(tool);

                Console.WriteLine(
                    $"Added: {tool.Name} from {tool.SnippetFile}\nBackup: {backup.Tool.Name} from {backup.SnippetFile}");
            }
            else
            {
                Console.WriteLine("Not enabled: nothing added");
            }

            if (words.TryGetValue("guid", out string guid))
            {
                // Text that is not a valid Guid throws FormatException here.
                Console.WriteLine($"IsSupportedTool: {manager.IsSupportedTool(new Guid(guid))}");
            }

            if (words.ContainsKey("search") && words.ContainsKey("model"))
            {
                var search = Region(words["search"]);
                var model = Region(words["model"]);

                // With no edit argument, or any value other than search or model, the edited
                // region passed is null.
                words.TryGetValue("edit", out string edit);
                PatMaxPatternLoopingLocation.AdjustSearchAndModelRegions(
                    search,
                    model,
                    (edit == "search") ? search : (edit == "model") ? model : null);

                Console.WriteLine($"search: {Text(search.Region)}\nmodel: {Text(model.Region)}");
            }
        }

        private static CvsDisplayableRegion Region(string text)
        {
            // One zero is appended so that four numbers give Angle 0: "10,10,50,30" becomes
            // [10,10,50,30,0]. A sixth number is ignored, and fewer than four leave values[4] out
            // of range.
            double[] values = text.Split(',').Select(double.Parse).Concat(new double[1]).ToArray();

            return new CvsDisplayableRegion(new CvsRegion
            {
                Location = new CvsImageLocation { Column = values[0], Row = values[1] },
                Width = values[2],
                Height = values[3],
                Angle = values[4]
            });
        }

        private static string Text(CvsRegion region) =>
            $"Column {region.Location.Column}, Row {region.Location.Row}, " +
            $"Width {region.Width}, Height {region.Height}, Angle {region.Angle}";
    }
}
