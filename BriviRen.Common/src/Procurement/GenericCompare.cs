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

        /// <summary>
        /// Hashes the Code, so hash-based lookups (Except, Distinct) treat equal codes as equal.
        /// </summary>
        public int GetHashCode(ClassVO obj)
        {
            string code = (obj.GetType().GetProperty("Code").GetValue(obj, null)) as string;
            return code == null ? 0 : code.GetHashCode();
        }
    }
}
