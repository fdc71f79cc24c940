/*
 * Keeps one available-quantity comparison choice as an enum value and turns it into a short symbol
 * or "All" for display.
 */
namespace MivoLix.Views.Inventory
{
    public class AvailableQtyCondition
    {
        public enum ConditionID
        {
            LargerThan = 0,
            Equal = 1,
            All = 2,
            LessThan = 3,
            NotEqualZero = 4,
        }

        /// <summary>
        /// Not set by default, so a new instance holds LargerThan (0) and prints "&gt;", not "All".
        /// </summary>
        public ConditionID id;
        public override string ToString()
        {
            // Starting value is what an id cast from a number outside the five named members
            // returns, because the default branch leaves it as is.
            string s = "All";
            switch (id)
            {
                case ConditionID.LargerThan:
                    s = ">";
                    break;
                case ConditionID.Equal:
                    s = "=";
                    break;
                case ConditionID.All:
                    s = "All";
                    break;
                case ConditionID.LessThan:
                    s = "<";
                    break;
                case ConditionID.NotEqualZero:
                    s = "#";
                    break;
                default:
                    break;
            }

            return s;
        }
    }
}
