using BriviRen.UserCtrls.AutoComplete;
using Xunit;

namespace BriviRen.UserCtrls.Tests
{
    /// <summary>
    /// The autocomplete suggestion source: blank text asks nothing of the database.
    /// </summary>
    public class SuggestionProviderTests
    {
        [Fact]
        public void BlankTextGivesNoSuggestions()
        {
            Assert.Empty(new SuggestionProvider(AutoCompleteType.CustomerName).GetItems("  "));
        }
    }
}
