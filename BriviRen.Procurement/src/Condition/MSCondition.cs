/*
 * Reuses the CurrentStock control and relabels its group box header and label with the localized
 * MS resource text.
 */
using BriviRen.Language;

namespace BriviRen.Procurement.Condition
{
    public class MSCondition:CurrentStock
    {
        public MSCondition()
        {
            gb.Header = LanguageManager.GetResource(LanguageKeys.RV_A_MS);
            lb.Content = LanguageManager.GetResource(LanguageKeys.RV_A_MS);
                
        }
    }
}
