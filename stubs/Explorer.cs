// Plain stand-in for the host program: the system that the guided setup works on.

namespace Cognex.Explorer
{
    #region Using Directives

    using System.Collections.Generic;

    using Cognex.InSight;
    using Cognex.InSight.EZBuilderView.Tools;

    #endregion

    public class EasyBuilderSystem
    {
        public bool EnglishOnlyTags { get; set; }

        public CvsInSight InSight { get; set; }

        public List<EasyBuilderTool> Tools { get; } = new List<EasyBuilderTool>();
    }
}
