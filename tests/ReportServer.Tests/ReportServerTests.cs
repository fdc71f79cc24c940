/*
 * Tests ReportServer.Get. It takes a JSON request naming an assembly file, a class, a method and a
 * bar-separated parameter string, runs the method by reflection and returns its string result.
 * SampleReport is the target and lives in this test assembly. Every failure case checked gives an
 * empty string.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Report.Server;
using Xunit;

namespace ReportServer.Tests
{
    public class SampleReport
    {
        /// <summary>
        /// Two parameters, so "a|b" gives "a+b" and a one-part parameter string fails.
        /// </summary>
        public string Join(string first, string second)
        {
            return first + "+" + second;
        }

        /// <summary>
        /// Takes no parameters and is reached with an empty Param.
        /// </summary>
        public string Name()
        {
            return "sample";
        }
    }

    public class ReportServerTests
    {
        /// <summary>
        /// Only the assembly path goes through JsonConvert.ToString, which quotes it and escapes
        /// backslashes in Windows paths. The other three values are pasted in as they are, so they
        /// must contain no quotes or backslashes.
        /// </summary>
        private static string Request(string assembly, string className, string method, string param)
        {
            return "{ \"Assembly\": " + JsonConvert.ToString(assembly) + ", \"ClassName\": \"" + className
                + "\", \"Method\": \"" + method + "\", \"Param\": \"" + param + "\" }";
        }

        /// <summary>
        /// The test assembly's own file, which sits in the folder the server runs from.
        /// </summary>
        private static readonly string Self = Assembly.GetExecutingAssembly().Location;

        [Fact]
        public void GetCallsTheNamedMethodWithTheParametersSplitOnBars()
        {
            var result = new Report.Server.ReportServer().Get(Request(Self, "ReportServer.Tests.SampleReport", "Join", "a|b"));

            Assert.Equal("a+b", result);
        }

        [Fact]
        public void AnEmptyParamCallsAMethodWithoutParametersAndTheClassNameIgnoresCase()
        {
            var result = new Report.Server.ReportServer().Get(Request(Self, "reportserver.tests.samplereport", "Name", ""));

            Assert.Equal("sample", result);
        }

        [Fact]
        public void AFailureReturnsAnEmptyString()
        {
            var server = new Report.Server.ReportServer();

            // The checked failures are a missing file, a parameter count that does not match, and
            // text that is not JSON.
            Assert.Equal(string.Empty, server.Get(Request(Self + ".missing", "ReportServer.Tests.SampleReport", "Join", "a|b")));
            Assert.Equal(string.Empty, server.Get(Request(Self, "ReportServer.Tests.SampleReport", "Join", "only-one")));
            Assert.Equal(string.Empty, server.Get("not json"));
        }

        [Fact]
        public void AnAssemblyOutsideTheServerFolderIsNotLoaded()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string copy = Path.Combine(folder, Path.GetFileName(Self));
            // A copy identical to the assembly, so only its folder differs from the working case.
            File.Copy(Self, copy);
            try
            {
                Assert.Equal(string.Empty, new Report.Server.ReportServer().Get(Request(copy, "ReportServer.Tests.SampleReport", "Join", "a|b")));
            }
            finally
            {
                // Recursive delete removes the copied assembly along with the folder.
                Directory.Delete(folder, true);
            }
        }
    }
}
