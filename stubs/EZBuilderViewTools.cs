// Plain stand-in for the host program: the tool manager base class and the tools of the job.

namespace Cognex.InSight.EZBuilderView.Tools
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.IO;

    using Cognex.Explorer;

    #endregion

    public enum EasyBuilderFamily
    {
        Standard,
        Snippet,
        Source
    }

    public interface IEasyBuilderToolRestore
    {
    }

    public interface IEasyBuilderToolMgrConvert
    {
        IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool);
    }

    public class EasyBuilderTool
    {
        public string Name { get; set; }

        public string SnippetFile { get; set; }
    }

    public class EasyBuilderToolBackup : IEasyBuilderToolRestore
    {
        public EasyBuilderToolBackup(EasyBuilderSystem system, EasyBuilderTool tool, string snippetFile)
        {
            EZSystem = system;
            Tool = tool;
            SnippetFile = snippetFile;
        }

        public EasyBuilderSystem EZSystem { get; }

        public string SnippetFile { get; }

        public EasyBuilderTool Tool { get; }
    }

    public class PatMaxToolMgr
    {
        public virtual string BrowseName => null;

        public virtual string Description => null;

        public virtual bool Enabled => false;

        public EasyBuilderSystem EZSystem { get; set; }

        public virtual string[] Groups => null;

        public virtual string Instructions => null;

        public virtual bool IsInspectTool => false;

        public virtual bool IsLocateTool => false;

        public virtual string Name => null;

        public virtual int SortId => 0;

        public virtual bool SupportsImageInput => false;

        protected bool SensorSupportsComposites => EZSystem?.InSight?.Sensor?.SupportsComposites == true;

        public virtual void AddTool()
        {
        }

        public virtual Bitmap GetBitmap(bool large) => null;

        public virtual Bitmap GetGroupBitmap(bool large) => (large) ? new Bitmap(32, 32) : new Bitmap(16, 16);

        public virtual bool IsSupportedFamily(EasyBuilderFamily family) => true;

        public virtual bool IsSupportedTool(Guid guid) => false;

        protected void DefineRegion(string snippetFile, string snippetName)
        {
            EZSystem.Tools.Add(new EasyBuilderTool { Name = snippetName, SnippetFile = snippetFile });
        }

        protected bool SnippetFileExists(string path)
        {
            return (path.Length > 0) &&
                   File.Exists(Path.Combine(
                       AppDomain.CurrentDomain.BaseDirectory,
                       path.Replace('\\', Path.DirectorySeparatorChar)));
        }
    }
}
