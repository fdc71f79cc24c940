/*
 * Declares a delegate type that takes no arguments and returns a string.
 */
namespace BriviRen.Services.ReportServices
{
    public delegate string GetString();
}
