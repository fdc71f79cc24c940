using DevExpress.Spreadsheet;
using BriviRen.Procurement.Infrastructure.Utils;
using System;
using System.Collections;

namespace BriviRen.Procurement.Services
{
    /// <summary>
    /// Export contract for writing a list to a file or an open worksheet, with results reported
    /// through OnError and OnSuccess.
    /// </summary>
    public interface IExportService
    {


        /// <summary>
        /// Exports the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="callBack">The call back.</param>
        /// <param name="sortOrder">The sort order.</param>
        void ExportData(IList data, string fileName, Action callBack,
            DevExpress.Xpf.PivotGrid.FieldSortOrder sortOrder = DevExpress.Xpf.PivotGrid.FieldSortOrder.Ascending);

        /// <summary>
        /// Exports the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <param name="callBack">The call back.</param>
        void ExportData(IList data, Worksheet worksheet, DevExpress.Xpf.PivotGrid.FieldSortOrder sortOrder = DevExpress.Xpf.PivotGrid.FieldSortOrder.Ascending, Action callBack = null);

        /// <summary>
        /// Gets or sets the on error.
        /// </summary>
        /// <value>The on error.</value>
        EventHandler<ExportIOViolation> OnError { get; set; }

        /// <summary>
        /// Gets or sets the on success.
        /// </summary>
        /// <value>The on success.</value>
        EventHandler<EventArgs> OnSuccess { get; set; }

    }
}
