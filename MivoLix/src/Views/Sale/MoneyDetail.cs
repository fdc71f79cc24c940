/*
 * A three-level money breakdown: a Section holds SubSections, and each SubSection holds
 * MoneyDetail lines. Clear cascades from the top down, blanking each child before emptying the
 * list that holds it. Section.Clear keeps its own SectionName, while SubSection.Clear also blanks
 * its name. ObjectWithCompareResult separately pairs any value with a CompareResult, and both are
 * fixed at construction.
 */
using System.Collections.Generic;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// A single amount line; Clear resets only Description and Amount, leaving DetailType and
    /// Position as they were.
    /// </summary>
    public class MoneyDetail
    {
        public DetailType DetailType { get; set; }
        public string Position { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
        public void Clear()
        {
            Description = "";
            Amount = decimal.Zero;
        }
    }

    public class SubSection
    {
        /// <summary>
        /// Settable only by the constructor, so a subsection's type cannot change after creation.
        /// </summary>
        public SubSectionType SubSectionType { get; private set; }
        public string SectionName { get; set; }
        public string Position { get; set; }
        public List<MoneyDetail> Details { get; set; }

        /// <summary>
        /// Starts with an empty Details list and an empty Position, so Clear and callers can add
        /// lines without a null check in the normal path.
        /// </summary>
        public SubSection(string p_strSectionName, SubSectionType p_SubSectionType)
        {
            this.SubSectionType = p_SubSectionType;
            this.Details = new List<MoneyDetail>();
            this.SectionName = p_strSectionName;
            this.Position = "";
        }

        public void Clear()
        {
            SectionName = "";
            Position = "";
            // Details has a public setter and may have been set to null, hence the guard.
            if (Details != null)
            {
                // Each line is blanked before the list is emptied, so any other holder of the same
                // MoneyDetail instances also sees them reset.
                foreach(MoneyDetail moneyDetail in Details)
                {
                    moneyDetail.Clear();
                }
                Details.Clear();
            }
        }
    }

    public class Section
    {
        public string SectionName { get; set; }
        public string Position { get; set; }
        public List<SubSection> SubSections { get; set; }

        public Section(string p_strSectionName)
        {
            this.SubSections = new List<SubSection>();
            this.SectionName = p_strSectionName;
            this.Position = "";
        }

        /// <summary>
        /// Unlike SubSection.Clear, SectionName survives, so a cleared Section can be refilled
        /// under the same name.
        /// </summary>
        public void Clear()
        {
            Position = "";
            if (SubSections != null)
            {
                foreach (SubSection subSection in SubSections)
                {
                    subSection.Clear();
                }
                SubSections.Clear();
            }
        }
    }

    /// <summary>
    /// Immutable pairing of an object with its comparison outcome; both properties have private
    /// setters.
    /// </summary>
    public class ObjectWithCompareResult<T>
    {
        public T Object { get; private set; }
        public CompareResult CompareResult { get; private set; }

        public ObjectWithCompareResult(T p_saleReceipt, CompareResult p_CompareResult)
        {
            this.Object = p_saleReceipt;
            this.CompareResult = p_CompareResult;
        }
    }
}
