using System.Collections.Generic;
using System.Linq;
using BriviRen.DBEntity;
using BriviRen.Framework;
using dragonz.actb.provider;

namespace BriviRen.UserCtrls.AutoComplete
{
    /// <summary>
    /// Suggestion source of an AutoCompleteManager: reads the field that the AutoCompleteType
    /// names from the local database, skipping deleted customers and items. Codes and phone
    /// numbers are suggested when they start with the typed text, so the manager can append the
    /// rest of the first one; names when they contain it.
    /// </summary>
    public class SuggestionProvider : IAutoCompleteDataProvider
    {
        /// <summary>
        /// Longest suggestion list shown under the text box.
        /// </summary>
        public const int MAX_SUGGESTIONS = 20;

        private readonly AutoCompleteType m_type;

        public SuggestionProvider(AutoCompleteType type)
        {
            m_type = type;
        }

        /// <summary>
        /// Returns up to MAX_SUGGESTIONS distinct values in alphabetical order; blank text gives
        /// none. The text is trimmed and compared under the database collation.
        /// </summary>
        public IEnumerable<string> GetItems(string textPattern)
        {
            if (string.IsNullOrWhiteSpace(textPattern))
            {
                return new List<string>();
            }

            string text = textPattern.Trim();
            using (RmsEntities rms = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<string> values = GetValues(rms).Where(v => v != null);
                if (m_type == AutoCompleteType.CustomerName || m_type == AutoCompleteType.ItemName)
                {
                    values = values.Where(v => v.Contains(text));
                }
                else
                {
                    values = values.Where(v => v.StartsWith(text));
                }
                return values.Distinct().OrderBy(v => v).Take(MAX_SUGGESTIONS).ToList();
            }
        }

        /// <summary>
        /// A customer's phone may be any of its three numbers; an item's name either its
        /// Vietnamese or its English name, as the name look-up of the sale screen accepts both.
        /// </summary>
        private IQueryable<string> GetValues(RmsEntities rms)
        {
            var customers = rms.customer_tbl.Where(c => !c.delete_flag);
            var items = rms.item_tbl.Where(i => !i.delete_flag);
            switch (m_type)
            {
                case AutoCompleteType.CustomerName:
                    return customers.Select(c => c.full_name);
                case AutoCompleteType.CustomerPhone:
                    return customers.Select(c => c.tel_1)
                        .Concat(customers.Select(c => c.tel_2))
                        .Concat(customers.Select(c => c.tel_3));
                case AutoCompleteType.CustomerID:
                    return customers.Select(c => c.customer_code);
                case AutoCompleteType.ItemName:
                    return items.Select(i => i.item_name_vn)
                        .Concat(items.Select(i => i.item_name_en));
                case AutoCompleteType.ItemID:
                default:
                    return items.Select(i => i.sku);
            }
        }
    }
}
