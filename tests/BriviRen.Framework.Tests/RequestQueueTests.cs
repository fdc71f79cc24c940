/*
 * Checks which upload queue rows RetryDispatcher.Select returns for each report type, using an
 * in-memory IQueryable in place of the table. Rows that are not deleted and have no error message
 * are remaining, and rows that are not deleted but have an error message are failed. A row with
 * the delete flag appears in neither report, with or without an error.
 */
using System.Collections.Generic;
using System.Linq;
using BriviRen.DBEntity;
using Xunit;

namespace BriviRen.Framework.Tests
{
    /// <summary>
    /// The upload queue (sync_upload_tbl) as the request viewer and the terminal's queue counts
    /// read it through RequestReport.
    /// </summary>
    public class RequestQueueTests
    {
        [Fact]
        public void AQueuedUploadIsRemainingUntilAPostFailsAndADeletedOneIsInNeitherReport()
        {
            var rows = new List<sync_upload_tbl>
            {
                new sync_upload_tbl { sync_upload_id = 1, url = "/services/syncUp/addCustomer" },
                new sync_upload_tbl { sync_upload_id = 2, url = "/services/syncUp/addSaleReceipt", error_message = "Unable to connect to the remote server" },
                new sync_upload_tbl { sync_upload_id = 3, url = "/services/syncUp/updateCustomer", delete_flag = true },
                new sync_upload_tbl { sync_upload_id = 4, url = "/services/syncUp/updatePayment", delete_flag = true, error_message = "timeout" },
                new sync_upload_tbl { sync_upload_id = 5, url = "/services/syncUp/addSurveyResult" }
            }.AsQueryable();

            // The ids come back in row order: 1 and 5 are remaining and 2 has failed, while 3 and
            // 4 are left out for their delete flag.
            Assert.Equal(new long[] { 1, 5 }, RetryDispatcher.Select(rows, ReportType.Remaining).Select(o => o.sync_upload_id).ToArray());
            Assert.Equal(new long[] { 2 }, RetryDispatcher.Select(rows, ReportType.Failed).Select(o => o.sync_upload_id).ToArray());
        }
    }
}
