/*
 * Records one item change and the approver note. ToString gives an approval sentence only when
 * Note has non-blank text and the type is ChangePrice, DiscountPercent or DiscountAmount; every
 * other case yields an empty string. Clear sets the type to Unknown and Note to empty.
 */
namespace BriviRen.Common.PoS
{
    public class ItemHistory
    {
        public ChangeType HistoryType { get; set; }
        public string Note { get; set; }
        public override string ToString()
        {
            string result = "";
            if (!string.IsNullOrWhiteSpace(Note))
            {
                switch (HistoryType)
                {
                    case ChangeType.ChangePrice:
                        result = string.Format("Change price, approved by {0}", Note);
                        break;
                    case ChangeType.DiscountPercent:
                        result = string.Format("Discount percent, approved by {0}", Note);
                        break;
                    case ChangeType.DiscountAmount:
                        result = string.Format("Discount amount, approved by {0}", Note);
                        break;
                }
            }

            return result;
        }

        public void Clear()
        {
            HistoryType = ChangeType.Unknown;
            Note = "";
        }
    }
}
