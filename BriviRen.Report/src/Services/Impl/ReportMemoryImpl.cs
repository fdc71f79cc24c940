/*
 * Keeps report mementos in memory and is exported through MEF as IReportMemory. SetMemento ignores
 * null and keeps one entry per key by removing an existing match before adding. GetMemento returns
 * that entry, or null when no key matches.
 */
using BriviRen.Report.Infrastructure.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;

namespace BriviRen.Report.Services.Impl
{
    [Export(typeof(IReportMemory))]
    public class ReportMemoryImpl : IReportMemory
    {
        /// <summary>
        /// Looked up with a linear scan on key; the list holds no two mementos with an equal key.
        /// </summary>
        private List<ReportMemento> ListState = new List<ReportMemento>();

        public void SetMemento(ReportMemento memento)
        {
            if (memento != null)
            {
                var item = ListState.Where(x => x.key.Equals(memento.key)).FirstOrDefault();
                if (item != null)
                {
                    ListState.Remove(item);
                }

                ListState.Add(memento);
            }
        }

        public ReportMemento GetMemento(string key)
        {
            return ListState.Where(x => x.key.Equals(key)).FirstOrDefault();
        }

        public void Clear()
        {
            ListState.Clear();
        }
    }
}
