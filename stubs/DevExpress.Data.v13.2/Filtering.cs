// Stand-in for DevExpress.Data.v13.2, namespace DevExpress.Data.Filtering: the filter criteria
// objects that the code hands to grids and editors (compile-only, no evaluation).
using System.Collections;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
    }

    /// <summary>The "property in (values)" criterion.</summary>
    public class InOperator : CriteriaOperator
    {
        public InOperator(string propertyName, IEnumerable values)
        {
            PropertyName = propertyName;
            Values = values;
        }

        public string PropertyName { get; private set; }

        public IEnumerable Values { get; private set; }
    }
}
