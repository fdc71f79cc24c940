/*
 * Delegate that takes a note string and returns a string.
 */
namespace BriviRen.ServicesInterface
{
    public delegate string GetResource(string note);
}
