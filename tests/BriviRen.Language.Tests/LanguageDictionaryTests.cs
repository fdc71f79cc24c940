using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace BriviRen.Language.Tests
{
    /// <summary>
    /// LanguageManager looks texts up with FindResource, which throws on a missing key, so every
    /// key of LanguageKeys must stand in the dictionary of every supported language.
    /// </summary>
    public class LanguageDictionaryTests
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        [Fact]
        public void EverySupportedLanguageHasATextForEveryLanguageKey()
        {
            var keys = typeof(LanguageKeys).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(string))
                .Select(f => (string)f.GetValue(null))
                .Distinct()
                .ToList();
            Assert.NotEmpty(keys);

            foreach (var language in new[] { "English", "Vietnamese" })
            {
                var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", language, "language.xaml");
                var texts = XDocument.Load(file).Root.Elements()
                    .ToDictionary(e => (string)e.Attribute(Xaml + "Key"), e => e.Value);

                var missing = keys.Where(k => !texts.ContainsKey(k) || string.IsNullOrWhiteSpace(texts[k])).ToList();
                Assert.True(missing.Count == 0, language + " lacks: " + string.Join(", ", missing));
            }
        }
    }
}
