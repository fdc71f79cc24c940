using System;
using System.Collections.Generic;

namespace BriviRen.Common.Procurement
{
    /// <summary>
    /// Equality comparer which compares objects by their Code property
    /// </summary>
    /// <typeparam name="ClassVO"></typeparam>
    public class GenericCompare<ClassVO> : IEqualityComparer<ClassVO>
                                where ClassVO : class, new()
    {
        /// <summary>
        /// Both objects need a string Code property; a null x, y or Code1 throws.
        /// </summary>
        public bool Equals(ClassVO x, ClassVO y)
        {
            string code1 = (x.GetType().GetProperty("Code").GetValue(x, null)) as string;
            string code2 = (y.GetType().GetProperty("Code").GetValue(y, null)) as string;
            return code1.Equals(code2);
        }

        public int GetHashCode(ClassVO obj)
        {
            // Hashes the object itself rather than Code, so hash-based lookups may not treat equal
            // codes as equal.
            return obj.GetHashCode();
        }
    }
}
