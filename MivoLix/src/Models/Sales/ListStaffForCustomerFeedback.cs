/*
 * Which staff to list for customer feedback: all, accountable or assigned staff.
 */
using SpreadsheetGear;




namespace MivoLix.Models.Sales
{
    public enum ListStaffForCustomerFeedback
    {
        AllStaff,
        AccountableStaff,
        AssignedStaff,
    }
}
