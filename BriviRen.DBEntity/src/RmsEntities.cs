/*
 * An Entity Framework 6 context that exposes the database as one DbSet per table and controls how
 * the connection is opened and released. A caller picks one of three constructors: a connection
 * string named in the configuration file, a raw connection string, or a DbConnection the caller
 * already holds. The model is not built from code. OnModelCreating throws, so the mapping has to
 * come from the EDMX metadata that the connection string names. Queries and saves go through the
 * DbSet properties, and Dispose closes the underlying connection before the base context releases
 * its own state.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace BriviRen.DBEntity
{
    /// <summary>
    /// An instance tracks every entity it loads or has added, and those changes reach the database
    /// only when SaveChanges is called on the same instance.
    /// </summary>
    public class RmsEntities : DbContext
    {
        /// <summary>
        /// The string goes straight to DbContext, which accepts either a full connection string or
        /// a "name=..." lookup. For this context the string must carry the EF metadata, or
        /// OnModelCreating throws the first time the model is needed.
        /// </summary>
        public RmsEntities(string connectionString)
            : base(connectionString)
        {
        }
    	
        /// <summary>
        /// Wraps a connection the caller already owns. The false argument tells DbContext not to
        /// dispose that connection, but the Dispose override below still closes it, so a caller who
        /// reuses the connection afterwards must open it again.
        /// </summary>
        public RmsEntities(DbConnection existingConnection)
            : base(existingConnection, false)
        {
        }
    	
        /// <summary>
        /// The connection is closed first and the base context is disposed second. This order
        /// matters because, once the base context is disposed, reaching its connection through
        /// Database throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Closing a connection that is already closed does nothing, so disposing a context
            // that never opened a connection raises no error here.
            base.Database.Connection.Close();
            base.Dispose(disposing);
        }
    	
        /// <summary>
        /// "name=RmsEntities" makes DbContext look for a connection string with that name in the
        /// application's configuration file, and it throws if none exists.
        /// </summary>
        public RmsEntities()
            : base("name=RmsEntities")
        {
        }
    
        /// <summary>
        /// This method runs only when EF would build a Code First model by convention, which
        /// happens when the connection string carries no EDMX metadata. Throwing here stops that
        /// model from being built silently and signals a wrong connection string.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// There is one DbSet per mapped entity. DbContext fills these virtual properties when the
        /// context is constructed, so they are not null on a new instance. A query against them
        /// runs only when it is enumerated.
        /// </summary>
        public virtual DbSet<axis_tbl> axis_tbl { get; set; }
        public virtual DbSet<brand_tbl> brand_tbl { get; set; }
        public virtual DbSet<calling_survey_tbl> calling_survey_tbl { get; set; }
        public virtual DbSet<category_tbl> category_tbl { get; set; }
        public virtual DbSet<class_tbl> class_tbl { get; set; }
        public virtual DbSet<color_tbl> color_tbl { get; set; }
        public virtual DbSet<config_tbl> config_tbl { get; set; }
        public virtual DbSet<country_tbl> country_tbl { get; set; }
        public virtual DbSet<credit_card_type_tbl> credit_card_type_tbl { get; set; }
        public virtual DbSet<customer_calling_tbl> customer_calling_tbl { get; set; }
        public virtual DbSet<customer_tbl> customer_tbl { get; set; }
        public virtual DbSet<db_server_tbl> db_server_tbl { get; set; }
        public virtual DbSet<district_tbl> district_tbl { get; set; }
        public virtual DbSet<earning_point_history_tbl> earning_point_history_tbl { get; set; }
        public virtual DbSet<feedback_tbl> feedback_tbl { get; set; }
        public virtual DbSet<franchise_tbl> franchise_tbl { get; set; }
        public virtual DbSet<function_tbl> function_tbl { get; set; }
        public virtual DbSet<goods_receipt_detail_tbl> goods_receipt_detail_tbl { get; set; }
        public virtual DbSet<goods_receipt_tbl> goods_receipt_tbl { get; set; }
        public virtual DbSet<inventory_check_detail_tbl> inventory_check_detail_tbl { get; set; }
        public virtual DbSet<inventory_check_tbl> inventory_check_tbl { get; set; }
        public virtual DbSet<inventory_detail_tbl> inventory_detail_tbl { get; set; }
        public virtual DbSet<inventory_tbl> inventory_tbl { get; set; }
        public virtual DbSet<item_ingredient_tbl> item_ingredient_tbl { get; set; }
        public virtual DbSet<item_mapping_tbl> item_mapping_tbl { get; set; }
        public virtual DbSet<item_tbl> item_tbl { get; set; }
        public virtual DbSet<job_tbl> job_tbl { get; set; }
        public virtual DbSet<member_card_tbl> member_card_tbl { get; set; }
        public virtual DbSet<membership_history_tbl> membership_history_tbl { get; set; }
        public virtual DbSet<membership_level_tbl> membership_level_tbl { get; set; }
        public virtual DbSet<membership_tbl> membership_tbl { get; set; }
        public virtual DbSet<onetime_customer_tbl> onetime_customer_tbl { get; set; }
        public virtual DbSet<operation_tbl> operation_tbl { get; set; }
        public virtual DbSet<payment_detail_tbl> payment_detail_tbl { get; set; }
        public virtual DbSet<payment_history_tbl> payment_history_tbl { get; set; }
        public virtual DbSet<payment_tbl> payment_tbl { get; set; }
        public virtual DbSet<payment_type_tbl> payment_type_tbl { get; set; }
        public virtual DbSet<po_planning_tbl> po_planning_tbl { get; set; }
        public virtual DbSet<po_request_detail_tbl> po_request_detail_tbl { get; set; }
        public virtual DbSet<po_request_tbl> po_request_tbl { get; set; }
        public virtual DbSet<price_tbl> price_tbl { get; set; }
        public virtual DbSet<promotion_applied_tbl> promotion_applied_tbl { get; set; }
        public virtual DbSet<promotion_index_tbl> promotion_index_tbl { get; set; }
        public virtual DbSet<promotion_rule_tbl> promotion_rule_tbl { get; set; }
        public virtual DbSet<province_tbl> province_tbl { get; set; }
        public virtual DbSet<purchase_order_detail_tbl> purchase_order_detail_tbl { get; set; }
        public virtual DbSet<purchase_order_tbl> purchase_order_tbl { get; set; }
        public virtual DbSet<question_tbl> question_tbl { get; set; }
        public virtual DbSet<reminder_destination_tbl> reminder_destination_tbl { get; set; }
        public virtual DbSet<reminder_tbl> reminder_tbl { get; set; }
        public virtual DbSet<response_tbl> response_tbl { get; set; }
        public virtual DbSet<return_order_detail_tbl> return_order_detail_tbl { get; set; }
        public virtual DbSet<return_order_tbl> return_order_tbl { get; set; }
        public virtual DbSet<return_request_detail_tbl> return_request_detail_tbl { get; set; }
        public virtual DbSet<return_request_tbl> return_request_tbl { get; set; }
        public virtual DbSet<reward_history_tbl> reward_history_tbl { get; set; }
        public virtual DbSet<reward_link_tbl> reward_link_tbl { get; set; }
        public virtual DbSet<role_tbl> role_tbl { get; set; }
        public virtual DbSet<sale_history_item_tbl> sale_history_item_tbl { get; set; }
        public virtual DbSet<sale_history_tbl> sale_history_tbl { get; set; }
        public virtual DbSet<sale_receipt_detail_tbl> sale_receipt_detail_tbl { get; set; }
        public virtual DbSet<sale_receipt_tbl> sale_receipt_tbl { get; set; }
        public virtual DbSet<sequence_tbl> sequence_tbl { get; set; }
        public virtual DbSet<service_detail_tbl> service_detail_tbl { get; set; }
        public virtual DbSet<sr_history_tbl> sr_history_tbl { get; set; }
        public virtual DbSet<staff_brand_tbl> staff_brand_tbl { get; set; }
        public virtual DbSet<staff_counter_tbl> staff_counter_tbl { get; set; }
        public virtual DbSet<staff_doc_tbl> staff_doc_tbl { get; set; }
        public virtual DbSet<staff_history_tbl> staff_history_tbl { get; set; }
        public virtual DbSet<staff_tbl> staff_tbl { get; set; }
        public virtual DbSet<staff_title_tbl> staff_title_tbl { get; set; }
        public virtual DbSet<staff_uniform_tbl> staff_uniform_tbl { get; set; }
        public virtual DbSet<street_tbl> street_tbl { get; set; }
        public virtual DbSet<sub_franchise_tbl> sub_franchise_tbl { get; set; }
        public virtual DbSet<survey_question_tbl> survey_question_tbl { get; set; }
        public virtual DbSet<survey_result_detail_tbl> survey_result_detail_tbl { get; set; }
        public virtual DbSet<survey_result_tbl> survey_result_tbl { get; set; }
        public virtual DbSet<survey_tbl> survey_tbl { get; set; }
        public virtual DbSet<sync_upload_tbl> sync_upload_tbl { get; set; }
        public virtual DbSet<synchronization_tbl> synchronization_tbl { get; set; }
        public virtual DbSet<terminal_tbl> terminal_tbl { get; set; }
        public virtual DbSet<transaction_detail_tbl> transaction_detail_tbl { get; set; }
        public virtual DbSet<transaction_tbl> transaction_tbl { get; set; }
        public virtual DbSet<transfer_detail_tbl> transfer_detail_tbl { get; set; }
        public virtual DbSet<transfer_request_detail_tbl> transfer_request_detail_tbl { get; set; }
        public virtual DbSet<transfer_request_tbl> transfer_request_tbl { get; set; }
        public virtual DbSet<transfer_tbl> transfer_tbl { get; set; }
        public virtual DbSet<type_tbl> type_tbl { get; set; }
        public virtual DbSet<user_log_tbl> user_log_tbl { get; set; }
        public virtual DbSet<voucher_gift_history_tbl> voucher_gift_history_tbl { get; set; }
        public virtual DbSet<voucher_gift_tbl> voucher_gift_tbl { get; set; }
        public virtual DbSet<ward_tbl> ward_tbl { get; set; }
    }
}
