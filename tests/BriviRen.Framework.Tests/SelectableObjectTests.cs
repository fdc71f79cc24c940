/*
 * Checks that a list whose rows are all selected clears its AllSelected flag and raises a change
 * notification for it when a row that is not selected is added.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Xunit;

namespace BriviRen.Framework.Tests
{
    /// <summary>
    /// The "select all" state of a list of selectable rows.
    /// </summary>
    public class SelectableObjectTests
    {
        [Fact]
        public void AddingAnUnselectedRowToAFullySelectedListRaisesAllSelected()
        {
            var list = new SelectableObjectList<string>(new List<string> { "A" });
            list.AllSelected = true;
            // The handler is attached after AllSelected is set to true, so only the notifications
            // raised by the Add below are recorded.
            var raised = new List<string>();
            ((INotifyPropertyChanged)list).PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            list.Add(new SelectableObject<string>("B", false));

            Assert.False(list.AllSelected);
            Assert.Contains("AllSelected", raised);
        }
    }
}
