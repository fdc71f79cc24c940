using System;
using System.Reflection;
using Report.Server;

namespace ReportServerExample
{
    /// <summary>
    /// A report method that ReportServer finds by reflection.
    /// </summary>
    public class SalesSummary
    {
        public string Describe(string store, string month)
        {
            return "Sales summary of store " + store + " for " + month;
        }
    }

    /// <summary>
    /// Calls ReportServer.Get with a JSON request naming this assembly, a class, a method and its
    /// parameters separated by '|', and prints what the method returns.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var request = "{ \"Assembly\": " + Newtonsoft.Json.JsonConvert.ToString(Assembly.GetExecutingAssembly().Location)
                + ", \"ClassName\": \"ReportServerExample.SalesSummary\", \"Method\": \"Describe\", \"Param\": \""
                + (args.Length > 0 ? string.Join("|", args) : "S001|2026-12") + "\" }";
            Console.WriteLine(request);
            Console.WriteLine(new ReportServer().Get(request));
        }
    }
}
