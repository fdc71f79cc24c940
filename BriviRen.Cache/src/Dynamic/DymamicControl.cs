/*
 * Declares a public class with no members, state or behavior.
 */
namespace BriviRen.Cache.Dynamic
{
    public class DymamicControl
    {
    }
}
