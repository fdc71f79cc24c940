namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Labels of the complaint (customer feedback) screens: the column names of the feedback
    /// export, in the order the export template's D_FeedbackInfo block lays them out, and the
    /// export's template and status text. Every member is an instance field, as in the other
    /// screens' constant classes.
    /// </summary>
    public class CrmConstant
    {
        public string NotificationReceipt = "Notification Receipt";
        public string RequestedEnd = "Requested End";
        public string FeedbackType = "Feedback Type";
        public string FeedbackID = "Feedback ID";
        public string CustomerID = "Customer ID";
        public string CustomerName = "Customer Name";
        public string Telephone = "Telephone";
        public string FeedbackDescription = "Feedback Description";
        public string Category = "Category";
        public string Priority = "Priority";
        public string AccountableStaffID = "Accountable Staff ID";
        public string AccountableStaffName = "Accountable Staff Name";
        public string AssignedPerson = "Assigned Person";
        public string ActionDescription = "Action Description";
        public string ActionTime = "Action Time";
        public string Status = "Status";
        public string Exporting = "Exporting...";

        /// <summary>
        /// Path of the Excel template of the feedback export, appended to the program's folder.
        /// </summary>
        public string formatExport = "\\FormatFiles\\TemplateExportCustomerFeedback.xlsx";
    }
}
