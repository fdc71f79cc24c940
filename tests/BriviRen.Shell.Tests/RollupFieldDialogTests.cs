using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Goal metrics: the rollup field dialog, which the goal-metric screens open to add or edit a
    /// rollup field, loads Demo/RollupInfo.xml beside the program in its constructor. The dialog
    /// derives from the WPF tab base, which Mono cannot load, so the test reads the shipped file
    /// as the dialog does.
    /// </summary>
    public class RollupFieldDialogTests
    {
        [Fact]
        public void TheRollupInfoFileShipsBesideTheProgramAndEachEntryHasTheIdAndValueTheDialogReads()
        {
            XDocument info = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo", "RollupInfo.xml"));

            foreach (string name in new[] { "RollupField", "SourceRecordType", "SourceField", "SourceRecordTypeState", "DateField" })
            {
                Assert.All(info.Descendants(name), entry =>
                {
                    Assert.NotNull(entry.Attribute("ID"));
                    Assert.NotNull(entry.Attribute("Value"));
                });
            }
        }
    }
}
