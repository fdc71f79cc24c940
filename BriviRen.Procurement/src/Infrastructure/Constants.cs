/*
 * Holds shared literal values for the procurement module. It pairs numeric status codes with
 * display labels for purchase requests and purchase orders. It also holds the class keys that
 * MasterData passes to the master data service to load type lists, display format patterns,
 * identifier strings for import and export services, and the node IDs of MasterData's region tree.
 */
namespace BriviRen.Procurement.Infrastructure
{
    public class Constants
    {
        public const string PR_STATUS = "PR_STATUS";
        /// <summary>
        /// Purchase request codes run 0 to 5 in workflow order, with -1 outside that range; each of
        /// 0 to 5 has a matching label ending in C below, e.g. 2 pairs with "Approved".
        /// </summary>
        public const int PR_STATUS_OPEN = (int)0;
        public const int PR_STATUS_OTHER = (int)-1;
        public const int PR_STATUS_WAITING = (int)1;
        public const int PR_STATUS_APPROVED = (int)2;
        public const int PR_STATUS_PARTIAL = (int)3;
        public const int PR_STATUS_REJECTED = (int)4;
        public const int PR_STATUS_CLOSE = (int)5;
        public const string PR_STATUS_OPENC = "Open";
        public const string PR_STATUS_WAITINGC = "Waiting For Approval";
        public const string PR_STATUS_APPROVEDC = "Approved";
        public const string PR_STATUS_PARTIALC = "Partial Approved";
        public const string PR_STATUS_REJECTEDC = "Rejected";
        public const string PR_STATUS_CLOSEC = "Closed";

        /// <summary>
        /// ORDER_TYPE, PR_STATUS and PO_STATUS are the class keys MasterData hands to
        /// GetTypeByClass, so changing their text changes which type list is loaded.
        /// </summary>
        public const string ORDER_TYPE = "ORDER_TYPE";
        public const string ORDER_TYPE_YOR = "YOR";
        public const string ORDER_TYPE_YFD2 = "YFD2";

        public const string PO_STATUS = "PO_STATUS";
        public const string PO_STATUS_OPENs = "Open";
        public const string PO_STATUS_PARTIALs = "Partial";
        public const string PO_STATUS_REVEIVEs = "Received";
        public const string PO_STATUS_CLOSEs = "Closed";

        /// <summary>
        /// Integer forms of the PO status labels above, in the same order: 0 for Open through 3 for
        /// Closed.
        /// </summary>
        public const int PO_STATUS_OPEN = (int)0;
        public const int PO_STATUS_PARTIAL = (int)1;
        public const int PO_STATUS_REVEIVE = (int)2;
        public const int PO_STATUS_CLOSE = (int)3;


        /// <summary>
        /// These are static fields rather than const, so they are read at run time and can be
        /// reassigned; with invariant culture, DECIMAL_FORMAT renders 1234.5 as "1,234.50" and
        /// NUMBER_FORMAT renders it as "1,235".
        /// </summary>
        public static string DATE_FORMAT = "dd/MM/yyyy";
        public static string CURCENCY_FORMAT = "#,##0";
        public static string NUMBER_FORMAT = "#,##0";
        public static string DECIMAL_FORMAT = "#,##0.00";

        public static string ERR_004 = "ERR_004";
        public const string PR_IMPORT_STOCK_SERVICE = "PRImportStockService";
        public const string PR_EXPORT_ELREDEX = "ELREDEX";
        public const string DISTRIBUTOR_GENERIC_EXPORT = "DistributorGenericExport";
        public const string PR_EXPORT_FOC = "PRExportFOCService";
        public const string PR_EXPORT_IDS = "IDS";
        public const string PR_EXPORT_ROBIN = "ROBINS";
        public const string PR_EXPORT_OBRORA = "OBRORA";
        public const string PR_EXPORT_IDS_VALIDATAION = "PRExportIDSValidationService";
        public const string PP_EXPORT_IDS_VALIDATAION = "PPExportIDSValidationService";

        public const string DEACTIVE_SKU_EXPORTER = "DeactiveSKUExporter";
        public const string DEACTIVE_SKU_IMPORTER = "DeactiveSKUImporter";
        public const string STATUS_ACTIVEC = "Active";
        public const string STATUS_DEACTIVEC = "Deactive";
        /// <summary>
        /// 1 and 0 pair with the Active and Deactive labels above.
        /// </summary>
        public const int STATUS_ACTIVE = (int)1;
        public const int STATUS_DEACTIVE = (int)0;

        public const string VARIANCE_MASTER = "Master";
        public const string VARIANCE_SPECIAL = "Special";

        /// <summary>
        /// IDs of the four nodes in MasterData's region tree; the root's parent is 0 and the other
        /// three sit under the root.
        /// </summary>
        public static long PARENT_ID_ROOT = 1;
        public static long PARENT_ID_SOUTH = 2;
        public static long PARENT_ID_NORTH = 3;
        public static long PARENT_ID_CENTER = 4;
        public const string DEACTIVE_ITEM_STATUS = "deactive_item_status";

    }
}
