/*
 * Looks up a string for xmlNote through the GetString handler, or returns an empty string when no
 * handler is subscribed.
 */
namespace BriviRen.ServicesInterface
{
  public class ResourceDelegate
  {
    public static event GetResource GetString;
    public static string Get(string xmlNote)
    {
      string s = string.Empty;
      if (GetString != null)
        s = GetString(xmlNote);
      return s;
    }
  }
}
