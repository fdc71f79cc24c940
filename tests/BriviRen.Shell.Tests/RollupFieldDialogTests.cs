using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Goal metrics: the rollup field dialog, which the goal-metric screens open to add or edit a
    /// rollup field, loads Demo/RollupInfo.xml beside the program in its constructor and throws
    /// without it. The dialog derives from the WPF tab base, which Mono cannot load, so the test
    /// loads the shipped file as the dialog does.
    /// </summary>
    public class RollupFieldDialogTests
    {
        [Fact]
        public void TheRollupInfoFileShipsBesideTheProgram()
        {
            XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo", "RollupInfo.xml"));
        }
    }
}
