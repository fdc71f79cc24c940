// Stand-in for Omu.ValueInjecter: InjectFrom, which copies values between objects by property name.
using System.Linq;

namespace Omu.ValueInjecter
{
    public static class StaticValueInjecter
    {
        /// <summary>
        /// Copies into target every public readable property of each source whose name and type
        /// match a public writable property of target; later sources win. Returns target.
        /// </summary>
        public static object InjectFrom(this object target, params object[] source)
        {
            var targetProperties = target.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
            foreach (var item in source.Where(s => s != null))
            {
                foreach (var from in item.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                {
                    var to = targetProperties.FirstOrDefault(p => p.Name == from.Name && p.PropertyType == from.PropertyType);
                    if (to != null)
                    {
                        to.SetValue(target, from.GetValue(item, null), null);
                    }
                }
            }
            return target;
        }
    }
}
