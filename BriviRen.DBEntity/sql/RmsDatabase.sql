-- Tables of the local store database (RMS) used by BriviRen.DBEntity.RmsEntities.
-- Column names and types follow src/Model/RmsModel.ssdl exactly.
-- Run it against the store database named in the terminal configuration (databaseName), for
-- example: sqlcmd -S localhost -d rms -E -i RmsDatabase.sql
-- Every statement is guarded, so running the script again leaves existing tables alone.

SET ANSI_NULLS ON;
SET QUOTED_IDENTIFIER ON;
GO

IF OBJECT_ID(N'dbo.axis_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[axis_tbl]
    (
        [axis_code] nvarchar(50) NOT NULL,
        [axis_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_axis_tbl] PRIMARY KEY CLUSTERED ([axis_code])
    );
END
GO

IF OBJECT_ID(N'dbo.brand_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[brand_tbl]
    (
        [brand_code] nvarchar(50) NOT NULL,
        [brand_name] nvarchar(max) NULL,
        [sap_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_brand_tbl] PRIMARY KEY CLUSTERED ([brand_code])
    );
END
GO

IF OBJECT_ID(N'dbo.calling_survey_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[calling_survey_tbl]
    (
        [calling_survey_id] bigint IDENTITY(1, 1) NOT NULL,
        [calling_type] int NOT NULL,
        [store_code] nvarchar(max) NULL,
        [survey_number] nvarchar(max) NULL,
        CONSTRAINT [PK_calling_survey_tbl] PRIMARY KEY CLUSTERED ([calling_survey_id])
    );
END
GO

IF OBJECT_ID(N'dbo.category_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[category_tbl]
    (
        [category_id] int NOT NULL,
        [parent_id] int NULL,
        [category_class] nvarchar(max) NULL,
        [category_code] nvarchar(max) NULL,
        [category_name] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [sort_order] int NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_category_tbl] PRIMARY KEY CLUSTERED ([category_id])
    );
END
GO

IF OBJECT_ID(N'dbo.class_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[class_tbl]
    (
        [class_code] nvarchar(50) NOT NULL,
        [class_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_class_tbl] PRIMARY KEY CLUSTERED ([class_code])
    );
END
GO

IF OBJECT_ID(N'dbo.color_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[color_tbl]
    (
        [color_code] nvarchar(50) NOT NULL,
        [color_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_color_tbl] PRIMARY KEY CLUSTERED ([color_code])
    );
END
GO

IF OBJECT_ID(N'dbo.config_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[config_tbl]
    (
        [config_key] nvarchar(100) NOT NULL,
        [config_value] nvarchar(max) NULL,
        [sync_config_flag] bit NOT NULL,
        [allow_change_sync_config_flag] bit NULL,
        [update_date] datetime NOT NULL,
        CONSTRAINT [PK_config_tbl] PRIMARY KEY CLUSTERED ([config_key])
    );
END
GO

IF OBJECT_ID(N'dbo.country_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[country_tbl]
    (
        [country_code] nvarchar(50) NOT NULL,
        [country_name] nvarchar(max) NULL,
        [sort_order] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_country_tbl] PRIMARY KEY CLUSTERED ([country_code])
    );
END
GO

IF OBJECT_ID(N'dbo.credit_card_type_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[credit_card_type_tbl]
    (
        [credit_card_type_id] int IDENTITY(1, 1) NOT NULL,
        [credit_card_type_name] nvarchar(max) NULL,
        [icon_path] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_credit_card_type_tbl] PRIMARY KEY CLUSTERED ([credit_card_type_id])
    );
END
GO

IF OBJECT_ID(N'dbo.customer_calling_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[customer_calling_tbl]
    (
        [customer_calling_id] bigint NOT NULL,
        [survey_number] nvarchar(max) NULL,
        [process_type] int NOT NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_name] nvarchar(max) NULL,
        [status] int NULL,
        [tel] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [created_date] datetime NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_customer_calling_tbl] PRIMARY KEY CLUSTERED ([customer_calling_id])
    );
END
GO

IF OBJECT_ID(N'dbo.customer_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[customer_tbl]
    (
        [customer_id] bigint IDENTITY(1, 1) NOT NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_group_code] nvarchar(max) NULL,
        [customer_type] int NOT NULL,
        [company_name] nvarchar(max) NULL,
        [title] nvarchar(max) NULL,
        [first_name] nvarchar(max) NULL,
        [middle_name] nvarchar(max) NULL,
        [last_name] nvarchar(max) NULL,
        [full_name] nvarchar(max) NULL,
        [sex] int NOT NULL,
        [birthday] datetime NULL,
        [birth_place] nvarchar(max) NULL,
        [passport_number] nvarchar(max) NULL,
        [personal_id] nvarchar(max) NULL,
        [email] nvarchar(max) NULL,
        [facebook_id] nvarchar(max) NULL,
        [tel_1] nvarchar(max) NULL,
        [tel_2] nvarchar(max) NULL,
        [tel_3] nvarchar(max) NULL,
        [fax] nvarchar(max) NULL,
        [image_path] nvarchar(max) NULL,
        [ba_code] nvarchar(max) NULL,
        [join_date] datetime NULL,
        [last_visited_date] datetime NULL,
        [referal_code] nvarchar(max) NULL,
        [status] int NOT NULL,
        [allergies_info] nvarchar(max) NULL,
        [skin_type] nvarchar(max) NULL,
        [region_code] nvarchar(max) NULL,
        [address_1] nvarchar(max) NULL,
        [address_2] nvarchar(max) NULL,
        [street] nvarchar(max) NULL,
        [ward] nvarchar(max) NULL,
        [district] nvarchar(max) NULL,
        [province] nvarchar(max) NULL,
        [country] nvarchar(max) NULL,
        [source_origin] nvarchar(max) NULL,
        [skin_concern] nvarchar(max) NULL,
        [interested_in] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [brand_code] nvarchar(max) NULL,
        [created_by] nvarchar(max) NULL,
        [birthday_day] int NULL,
        [birthday_month] int NULL,
        [birthday_year] int NULL,
        [loyalty_flag] bit NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [dirty_flag] bit NOT NULL,
        [join_clubs] nvarchar(max) NULL,
        [crm_join_date] datetime NULL,
        [change_channel_flag] bit NOT NULL,
        [channel] nvarchar(max) NULL,
        [update_flag] bit NOT NULL,
        [level_code] nvarchar(max) NULL,
        [level_name] nvarchar(max) NULL,
        [effected_date] datetime NULL,
        [expired_date] datetime NULL,
        [start_date] datetime NULL,
        [accumulation_points] decimal(18, 2) NULL,
        [total_points] decimal(18, 2) NULL,
        [redeem_points] decimal(18, 2) NULL,
        [remain_points] decimal(18, 2) NULL,
        [membership_code] nvarchar(max) NULL,
        [membership_name] nvarchar(max) NULL,
        [allow_contacted_flag] bit NOT NULL,
        [crpv_customer_code] nvarchar(max) NULL,
        [expired_points] decimal(18, 2) NULL,
        [next_level] nvarchar(max) NULL,
        [next_up_points] decimal(18, 2) NOT NULL,
        [consent_at] int NULL,
        [extra_info] nvarchar(max) NULL,
        [consent_date] datetime NULL,
        [member_card_number] nvarchar(max) NULL,
        [attachments] nvarchar(max) NULL,
        [earning_points] decimal(18, 2) NOT NULL,
        [points_start_date] datetime NULL,
        CONSTRAINT [PK_customer_tbl] PRIMARY KEY CLUSTERED ([customer_id])
    );
END
GO

IF OBJECT_ID(N'dbo.db_server_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[db_server_tbl]
    (
        [db_server_id] int IDENTITY(1, 1) NOT NULL,
        [main_database_flag] bit NOT NULL,
        [scale_time] int NOT NULL,
        [expire_duration] int NULL,
        [force_syn_flag] bit NOT NULL,
        [last_syn_date] datetime NULL,
        [syn_status] int NOT NULL,
        [note] nvarchar(max) NULL,
        [db_code] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [store_name] nvarchar(max) NULL,
        [store_description] nvarchar(max) NULL,
        [store_address] nvarchar(max) NULL,
        [store_tel] nvarchar(max) NULL,
        [store_fax] nvarchar(max) NULL,
        [store_www] nvarchar(max) NULL,
        [image_location] nvarchar(max) NULL,
        [website_url] nvarchar(max) NULL,
        [website_user_name] nvarchar(max) NULL,
        [website_password] nvarchar(max) NULL,
        [barcode_app_path] nvarchar(max) NULL,
        [barcode_input_location] nvarchar(max) NULL,
        [barcode_output_location] nvarchar(max) NULL,
        [master_note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        CONSTRAINT [PK_db_server_tbl] PRIMARY KEY CLUSTERED ([db_server_id])
    );
END
GO

IF OBJECT_ID(N'dbo.district_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[district_tbl]
    (
        [district_code] nvarchar(50) NOT NULL,
        [province_code] nvarchar(50) NOT NULL,
        [district_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_district_tbl] PRIMARY KEY CLUSTERED ([district_code])
    );
END
GO

IF OBJECT_ID(N'dbo.earning_point_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[earning_point_history_tbl]
    (
        [earning_point_history_id] bigint IDENTITY(1, 1) NOT NULL,
        [transaction_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [created_date] datetime NOT NULL,
        [store_code] nvarchar(max) NULL,
        [earning_type] tinyint NOT NULL,
        [value] decimal(18, 2) NULL,
        [available_points] decimal(18, 2) NULL,
        [ref_doc_number] nvarchar(max) NULL,
        [expired_date] datetime NULL,
        [level_code] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [ref_transaction_number] nvarchar(max) NULL,
        CONSTRAINT [PK_earning_point_history_tbl] PRIMARY KEY CLUSTERED ([earning_point_history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.feedback_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[feedback_tbl]
    (
        [feedback_id] bigint IDENTITY(1, 1) NOT NULL,
        [customer_code] nvarchar(max) NULL,
        [accountable_staff_code] nvarchar(max) NULL,
        [assigned_staff_code] nvarchar(max) NULL,
        [received_date] datetime NULL,
        [resolved_date] datetime NULL,
        [feedback_type] int NULL,
        [feedback_category] int NULL,
        [priority] int NULL,
        [status] int NULL,
        [description] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [action_description] nvarchar(max) NULL,
        [feedback_number] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [create_date] datetime NULL,
        [update_date] datetime NULL,
        [delete_flag] bit NULL,
        CONSTRAINT [PK_feedback_tbl] PRIMARY KEY CLUSTERED ([feedback_id])
    );
END
GO

IF OBJECT_ID(N'dbo.franchise_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[franchise_tbl]
    (
        [franchise_code] nvarchar(50) NOT NULL,
        [franchise_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_franchise_tbl] PRIMARY KEY CLUSTERED ([franchise_code])
    );
END
GO

IF OBJECT_ID(N'dbo.function_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[function_tbl]
    (
        [function_code] nvarchar(50) NOT NULL,
        [function_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_function_tbl] PRIMARY KEY CLUSTERED ([function_code])
    );
END
GO

IF OBJECT_ID(N'dbo.goods_receipt_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[goods_receipt_detail_tbl]
    (
        [goods_receipt_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [goods_receipt_id] bigint NOT NULL,
        [store_code] nvarchar(max) NULL,
        [sku] nvarchar(max) NULL,
        [do_quantity] decimal(18, 2) NOT NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [price] decimal(18, 2) NOT NULL,
        [amount] decimal(18, 2) NOT NULL,
        [note] nvarchar(max) NULL,
        [asn_numbers] nvarchar(max) NULL,
        CONSTRAINT [PK_goods_receipt_detail_tbl] PRIMARY KEY CLUSTERED ([goods_receipt_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.goods_receipt_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[goods_receipt_tbl]
    (
        [goods_receipt_id] bigint IDENTITY(1, 1) NOT NULL,
        [receipt_number] nvarchar(max) NULL,
        [receipt_name] nvarchar(max) NULL,
        [receiver_code] nvarchar(max) NULL,
        [receiving_date] datetime NULL,
        [inventory_code] nvarchar(max) NULL,
        [po_numbers] nvarchar(max) NULL,
        [asn_numbers] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [total_do_qty] decimal(18, 2) NOT NULL,
        [total_qty] decimal(18, 2) NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_goods_receipt_tbl] PRIMARY KEY CLUSTERED ([goods_receipt_id])
    );
END
GO

IF OBJECT_ID(N'dbo.inventory_check_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[inventory_check_detail_tbl]
    (
        [inventory_check_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [inventory_check_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [real_qty] decimal(18, 2) NOT NULL,
        [check_qty] decimal(18, 2) NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_inventory_check_detail_tbl] PRIMARY KEY CLUSTERED ([inventory_check_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.inventory_check_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[inventory_check_tbl]
    (
        [inventory_check_id] bigint IDENTITY(1, 1) NOT NULL,
        [check_number] nvarchar(max) NULL,
        [request_date] datetime NULL,
        [check_date] datetime NULL,
        [association_code] nvarchar(max) NULL,
        [inventory_codes] nvarchar(max) NULL,
        [category_codes] nvarchar(max) NULL,
        [item_group_codes] nvarchar(max) NULL,
        [request_by] nvarchar(max) NULL,
        [check_by] nvarchar(max) NULL,
        [status] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_inventory_check_tbl] PRIMARY KEY CLUSTERED ([inventory_check_id])
    );
END
GO

IF OBJECT_ID(N'dbo.inventory_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[inventory_detail_tbl]
    (
        [inventory_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [inventory_id] int NOT NULL,
        [sku] nvarchar(max) NULL,
        [min_mer_stock_qty] decimal(18, 2) NULL,
        [min_qty] decimal(18, 2) NOT NULL CONSTRAINT [DF_inventory_detail_tbl_min_qty] DEFAULT (0),
        [max_qty] decimal(18, 2) NOT NULL CONSTRAINT [DF_inventory_detail_tbl_max_qty] DEFAULT (0),
        [real_qty] decimal(18, 2) NOT NULL,
        [hold_qty] decimal(18, 2) NOT NULL CONSTRAINT [DF_inventory_detail_tbl_hold_qty] DEFAULT (0),
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL CONSTRAINT [DF_inventory_detail_tbl_delete_flag] DEFAULT (0),
        CONSTRAINT [PK_inventory_detail_tbl] PRIMARY KEY CLUSTERED ([inventory_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.inventory_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[inventory_tbl]
    (
        [inventory_id] int NOT NULL,
        [inventory_code] nvarchar(max) NULL,
        [inventory_name] nvarchar(max) NULL,
        [association_code] nvarchar(max) NULL,
        [brand_code] nvarchar(max) NULL,
        [material_type_codes] nvarchar(max) NULL,
        [inventory_type] int NOT NULL,
        [boutique_flag] bit NOT NULL,
        [address] nvarchar(max) NULL,
        [tel] nvarchar(max) NULL,
        [fax] nvarchar(max) NULL,
        [email] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [status] int NOT NULL,
        [counter_code] nvarchar(max) NULL,
        [sap_code] nvarchar(max) NULL,
        [distributor_code] nvarchar(max) NULL,
        [counter_class_code] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_inventory_tbl] PRIMARY KEY CLUSTERED ([inventory_id])
    );
END
GO

IF OBJECT_ID(N'dbo.item_ingredient_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[item_ingredient_tbl]
    (
        [item_ingredient_id] bigint IDENTITY(1, 1) NOT NULL,
        [item_id] bigint NOT NULL,
        [ingredient_code] nvarchar(max) NULL,
        [allergies_code] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [unit] nvarchar(max) NULL,
        CONSTRAINT [PK_item_ingredient_tbl] PRIMARY KEY CLUSTERED ([item_ingredient_id])
    );
END
GO

IF OBJECT_ID(N'dbo.item_mapping_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[item_mapping_tbl]
    (
        [item_mapping_id] bigint IDENTITY(1, 1) NOT NULL,
        [sku] nvarchar(max) NULL,
        [distributor_code] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        CONSTRAINT [PK_item_mapping_tbl] PRIMARY KEY CLUSTERED ([item_mapping_id])
    );
END
GO

IF OBJECT_ID(N'dbo.item_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[item_tbl]
    (
        [item_id] bigint IDENTITY(1, 1) NOT NULL,
        [item_type] int NOT NULL,
        [sku] nvarchar(max) NULL,
        [upc] nvarchar(max) NULL,
        [elredex_code] nvarchar(max) NULL,
        [item_name_en] nvarchar(max) NULL,
        [item_name_vn] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [base_uom] nvarchar(max) NULL,
        [material_type] nvarchar(max) NULL,
        [country_org] nvarchar(max) NULL,
        [abc_indicator] nvarchar(max) NULL,
        [item_status] nvarchar(max) NULL,
        [brand_code] nvarchar(max) NULL,
        [franchise_code] nvarchar(max) NULL,
        [sub_franchise_code] nvarchar(max) NULL,
        [reference_code] nvarchar(max) NULL,
        [nuance_code] nvarchar(max) NULL,
        [axe_code] nvarchar(max) NULL,
        [sub_axe_code] nvarchar(max) NULL,
        [category_code] nvarchar(max) NULL,
        [function_code] nvarchar(max) NULL,
        [image_path_1] nvarchar(max) NULL,
        [image_path_2] nvarchar(max) NULL,
        [image_path_3] nvarchar(max) NULL,
        [volume] decimal(18, 2) NULL,
        [volume_unit] nvarchar(max) NULL,
        [weight] decimal(18, 2) NULL,
        [weight_unit] nvarchar(max) NULL,
        [base_sell_out_group] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [default_min_qty] int NULL,
        [default_max_qty] int NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_item_tbl] PRIMARY KEY CLUSTERED ([item_id])
    );
END
GO

IF OBJECT_ID(N'dbo.job_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[job_tbl]
    (
        [job_id] bigint IDENTITY(1, 1) NOT NULL,
        [start_date] datetime NOT NULL,
        [status] int NOT NULL,
        [percent_completed] int NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_job_tbl] PRIMARY KEY CLUSTERED ([job_id])
    );
END
GO

IF OBJECT_ID(N'dbo.member_card_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[member_card_tbl]
    (
        [member_card_id] bigint IDENTITY(1, 1) NOT NULL,
        [member_card_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [start_date] datetime NULL,
        [end_date] datetime NULL,
        [status] int NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_member_card_tbl] PRIMARY KEY CLUSTERED ([member_card_id])
    );
END
GO

IF OBJECT_ID(N'dbo.membership_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[membership_history_tbl]
    (
        [history_id] bigint IDENTITY(1, 1) NOT NULL,
        [customer_code] nvarchar(max) NULL,
        [membership_level_code] nvarchar(max) NULL,
        [effected_date] datetime NOT NULL,
        [start_date] datetime NULL,
        [expired_date] datetime NULL,
        [created_by] nvarchar(max) NULL,
        [points] decimal(18, 2) NOT NULL,
        [accumulation_points] decimal(18, 2) NULL,
        [redeem_points] decimal(18, 2) NULL,
        [status] int NOT NULL,
        [remain_points] decimal(18, 2) NULL,
        [expired_points] decimal(18, 2) NULL,
        [next_level] nvarchar(max) NULL,
        [next_up_points] decimal(18, 2) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [earning_points] decimal(18, 2) NULL,
        [points_start_date] datetime NULL,
        CONSTRAINT [PK_membership_history_tbl] PRIMARY KEY CLUSTERED ([history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.membership_level_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[membership_level_tbl]
    (
        [membership_level_id] int IDENTITY(1, 1) NOT NULL,
        [level_code] nvarchar(max) NULL,
        [membership_code] nvarchar(50) NOT NULL,
        [level_name] nvarchar(max) NULL,
        [start_points] decimal(18, 2) NULL,
        [expire_duration] int NULL,
        [reset_points] decimal(18, 2) NOT NULL,
        [remind_down_before] int NULL,
        [remind_up_points] decimal(18, 2) NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [up_level_keep_duration] int NULL,
        CONSTRAINT [PK_membership_level_tbl] PRIMARY KEY CLUSTERED ([membership_level_id])
    );
END
GO

IF OBJECT_ID(N'dbo.membership_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[membership_tbl]
    (
        [membership_code] nvarchar(50) NOT NULL,
        [membership_name] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [point_rule_amount] int NULL,
        [point_rule_payment] int NULL,
        [brand_code] nvarchar(max) NULL,
        [store_codes] nvarchar(max) NULL,
        [group_by_year_flag] bit NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_membership_tbl] PRIMARY KEY CLUSTERED ([membership_code])
    );
END
GO

IF OBJECT_ID(N'dbo.onetime_customer_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[onetime_customer_tbl]
    (
        [customer_id] bigint IDENTITY(1, 1) NOT NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_group_code] nvarchar(max) NULL,
        [customer_type] int NOT NULL,
        [company_name] nvarchar(max) NULL,
        [title] nvarchar(max) NULL,
        [first_name] nvarchar(max) NULL,
        [middle_name] nvarchar(max) NULL,
        [last_name] nvarchar(max) NULL,
        [full_name] nvarchar(max) NULL,
        [sex] int NOT NULL,
        [birthday] datetime NULL,
        [birthday_day] int NULL,
        [birthday_month] int NULL,
        [birthday_year] int NULL,
        [birth_place] nvarchar(max) NULL,
        [passport_number] nvarchar(max) NULL,
        [personal_id] nvarchar(max) NULL,
        [email] nvarchar(max) NULL,
        [facebook_id] nvarchar(max) NULL,
        [tel_1] nvarchar(max) NULL,
        [tel_2] nvarchar(max) NULL,
        [tel_3] nvarchar(max) NULL,
        [fax] nvarchar(max) NULL,
        [image_path] nvarchar(max) NULL,
        [ba_code] nvarchar(max) NULL,
        [join_date] datetime NULL,
        [last_visited_date] datetime NULL,
        [referal_code] nvarchar(max) NULL,
        [status] int NOT NULL,
        [allergies_info] nvarchar(max) NULL,
        [skin_type] nvarchar(max) NULL,
        [address_1] nvarchar(max) NULL,
        [address_2] nvarchar(max) NULL,
        [street] nvarchar(max) NULL,
        [ward] nvarchar(max) NULL,
        [district] nvarchar(max) NULL,
        [province] nvarchar(max) NULL,
        [country] nvarchar(max) NULL,
        [source_origin] nvarchar(max) NULL,
        [skin_concern] nvarchar(max) NULL,
        [interested_in] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [brand_code] nvarchar(max) NULL,
        [created_by] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [dirty_flag] bit NOT NULL,
        CONSTRAINT [PK_onetime_customer_tbl] PRIMARY KEY CLUSTERED ([customer_id])
    );
END
GO

IF OBJECT_ID(N'dbo.operation_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[operation_tbl]
    (
        [operation_id] int IDENTITY(1, 1) NOT NULL,
        [operation_name] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [module_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_operation_tbl] PRIMARY KEY CLUSTERED ([operation_id])
    );
END
GO

IF OBJECT_ID(N'dbo.payment_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[payment_detail_tbl]
    (
        [payment_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [payment_id] bigint NOT NULL,
        [payment_type_id] int NOT NULL,
        [payment_detail] nvarchar(max) NULL,
        [voucher_gift_code] nvarchar(max) NULL,
        [amount] decimal(18, 2) NOT NULL,
        [ref_sku] nvarchar(max) NULL,
        CONSTRAINT [PK_payment_detail_tbl] PRIMARY KEY CLUSTERED ([payment_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.payment_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[payment_history_tbl]
    (
        [payment_id] bigint IDENTITY(1, 1) NOT NULL,
        [payment_number] nvarchar(max) NULL,
        [receipt_no] nvarchar(max) NULL,
        [payment_date] datetime NOT NULL,
        [close_date] datetime NULL,
        [payment_for] int NOT NULL,
        [payment_for_type] nvarchar(max) NULL,
        [payment_type_id] int NULL,
        [payment_detail] nvarchar(max) NULL,
        [amount] decimal(18, 2) NOT NULL,
        [available_amount] decimal(18, 2) NOT NULL,
        [status] int NOT NULL,
        [ref_doc_number] nvarchar(max) NULL,
        [ref_payment_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_name] nvarchar(max) NULL,
        [customer_tel] nvarchar(max) NULL,
        [cashier_code] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [terminal_code] nvarchar(max) NULL,
        [updated_by] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_payment_history_tbl] PRIMARY KEY CLUSTERED ([payment_id])
    );
END
GO

IF OBJECT_ID(N'dbo.payment_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[payment_tbl]
    (
        [payment_id] bigint IDENTITY(1, 1) NOT NULL,
        [payment_number] nvarchar(max) NULL,
        [payment_date] datetime NOT NULL,
        [payment_for_code] nvarchar(max) NULL,
        [amount] decimal(18, 2) NOT NULL,
        [customer_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [terminal_code] nvarchar(max) NULL,
        [cashier_code] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [receipt_number] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_payment_tbl] PRIMARY KEY CLUSTERED ([payment_id])
    );
END
GO

IF OBJECT_ID(N'dbo.payment_type_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[payment_type_tbl]
    (
        [payment_type_id] int IDENTITY(1, 1) NOT NULL,
        [payment_type_group_code] nvarchar(max) NULL,
        [payment_type_name] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [icon_path] nvarchar(max) NULL,
        [action_type] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_payment_type_tbl] PRIMARY KEY CLUSTERED ([payment_type_id])
    );
END
GO

IF OBJECT_ID(N'dbo.po_planning_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[po_planning_tbl]
    (
        [po_planning_id] bigint IDENTITY(1, 1) NOT NULL,
        [po_planning_number] nvarchar(max) NULL,
        [created_date] datetime NULL,
        [planner_code] nvarchar(max) NULL,
        [assignee_code] nvarchar(max) NULL,
        [brand_code] nvarchar(max) NULL,
        [counter_code] nvarchar(max) NULL,
        [month] int NULL,
        [year] int NULL,
        [average_value] decimal(18, 2) NOT NULL,
        [coverage_days] nvarchar(max) NULL,
        [auto_fill_qty] bit NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_po_planning_tbl] PRIMARY KEY CLUSTERED ([po_planning_id])
    );
END
GO

IF OBJECT_ID(N'dbo.po_request_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[po_request_detail_tbl]
    (
        [po_request_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [po_request_id] bigint NOT NULL,
        [upc] nvarchar(max) NULL,
        [item_name_en] nvarchar(max) NULL,
        [item_name_vn] nvarchar(max) NULL,
        [suggested_qty] decimal(18, 2) NOT NULL,
        [request_qty] decimal(18, 2) NOT NULL,
        [approved_qty] decimal(18, 2) NOT NULL,
        [price] decimal(18, 2) NOT NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_po_request_detail_tbl] PRIMARY KEY CLUSTERED ([po_request_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.po_request_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[po_request_tbl]
    (
        [po_request_tbl] bigint IDENTITY(1, 1) NOT NULL,
        [po_resquest_number] nvarchar(max) NULL,
        [requested_date] datetime NULL,
        [requester_code] nvarchar(max) NULL,
        [approver_code] nvarchar(max) NULL,
        [status] int NOT NULL,
        [counter_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [total_request_qty] decimal(18, 2) NOT NULL,
        [total_suggested_qty] decimal(18, 2) NOT NULL,
        [total_approved_qty] decimal(18, 2) NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_po_request_tbl] PRIMARY KEY CLUSTERED ([po_request_tbl])
    );
END
GO

IF OBJECT_ID(N'dbo.price_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[price_tbl]
    (
        [price_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [start_date] datetime NULL,
        [end_date] datetime NULL,
        [price] decimal(18, 2) NOT NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_price_tbl] PRIMARY KEY CLUSTERED ([price_id])
    );
END
GO

IF OBJECT_ID(N'dbo.promotion_applied_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[promotion_applied_tbl]
    (
        [promotion_applied_id] bigint IDENTITY(1, 1) NOT NULL,
        [transaction_number] nvarchar(max) NULL,
        [receipt_number] nvarchar(max) NULL,
        [applied_date] datetime NULL,
        [promotion_code] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [counter_code] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [discount_amount] decimal(18, 2) NOT NULL,
        [delete_flag] bit NOT NULL,
        [schema_group] nvarchar(max) NULL,
        CONSTRAINT [PK_promotion_applied_tbl] PRIMARY KEY CLUSTERED ([promotion_applied_id])
    );
END
GO

IF OBJECT_ID(N'dbo.promotion_index_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[promotion_index_tbl]
    (
        [promotion_index_id] bigint NOT NULL,
        [promotion_id] bigint NOT NULL,
        [category_class] nvarchar(max) NULL,
        [category_code] nvarchar(max) NULL,
        CONSTRAINT [PK_promotion_index_tbl] PRIMARY KEY CLUSTERED ([promotion_index_id])
    );
END
GO

IF OBJECT_ID(N'dbo.promotion_rule_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[promotion_rule_tbl]
    (
        [promotion_rule_id] bigint IDENTITY(1, 1) NOT NULL,
        [promotion_type] int NOT NULL,
        [coupon_code] nvarchar(max) NULL,
        [promotion_name] nvarchar(max) NULL,
        [start_date] datetime NULL,
        [end_date] datetime NULL,
        [description] nvarchar(max) NULL,
        [status] int NOT NULL,
        [stop_next_rule] bit NOT NULL,
        [sort_order] int NOT NULL,
        [use_org_price_flag] bit NOT NULL,
        [applied_on] int NOT NULL,
        [rule_data] varbinary(max) NULL,
        [allocation_data] varbinary(max) NULL,
        [on_store] nvarchar(max) NULL,
        [version] int NULL,
        [run_mode] smallint NULL,
        [update_date] datetime NOT NULL,
        [auto_flag] bit NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_promotion_rule_tbl] PRIMARY KEY CLUSTERED ([promotion_rule_id])
    );
END
GO

IF OBJECT_ID(N'dbo.province_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[province_tbl]
    (
        [province_code] nvarchar(50) NOT NULL,
        [country_code] nvarchar(50) NOT NULL,
        [province_name] nvarchar(max) NULL,
        [sort_order] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_province_tbl] PRIMARY KEY CLUSTERED ([province_code])
    );
END
GO

IF OBJECT_ID(N'dbo.purchase_order_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[purchase_order_detail_tbl]
    (
        [purchase_order_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [line] nvarchar(max) NULL,
        [purchase_order_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [upc] nvarchar(max) NULL,
        [item_name_en] nvarchar(max) NULL,
        [item_name_vn] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [price] decimal(18, 2) NOT NULL,
        [amount] decimal(18, 2) NOT NULL,
        [image_path] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_purchase_order_detail_tbl] PRIMARY KEY CLUSTERED ([purchase_order_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.purchase_order_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[purchase_order_tbl]
    (
        [purchase_order_id] bigint IDENTITY(1, 1) NOT NULL,
        [order_number] nvarchar(max) NULL,
        [po_resquest_number] nvarchar(max) NULL,
        [order_name] nvarchar(max) NULL,
        [purchase_order_type] nvarchar(max) NULL,
        [po_status] int NOT NULL,
        [reason_code] nvarchar(max) NULL,
        [cashier_code] nvarchar(max) NULL,
        [counter_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [created_date] datetime NOT NULL,
        [total_qty] decimal(18, 2) NOT NULL,
        [total_amount] decimal(18, 2) NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_purchase_order_tbl] PRIMARY KEY CLUSTERED ([purchase_order_id])
    );
END
GO

IF OBJECT_ID(N'dbo.question_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[question_tbl]
    (
        [question_id] bigint NOT NULL,
        [description] nvarchar(max) NULL,
        [question_group] nvarchar(max) NULL,
        [image_path] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        CONSTRAINT [PK_question_tbl] PRIMARY KEY CLUSTERED ([question_id])
    );
END
GO

IF OBJECT_ID(N'dbo.reminder_destination_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[reminder_destination_tbl]
    (
        [reminder_destination_id] bigint IDENTITY(1, 1) NOT NULL,
        [reminder_id] bigint NOT NULL,
        [reminder_group] nvarchar(max) NULL,
        [reminder_group_value] nvarchar(max) NULL,
        [status] int NULL,
        CONSTRAINT [PK_reminder_destination_tbl] PRIMARY KEY CLUSTERED ([reminder_destination_id])
    );
END
GO

IF OBJECT_ID(N'dbo.reminder_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[reminder_tbl]
    (
        [reminder_id] bigint IDENTITY(1, 1) NOT NULL,
        [reminder_number] nvarchar(max) NULL,
        [start_date] datetime NULL,
        [end_date] datetime NULL,
        [description] nvarchar(max) NULL,
        [file_path] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_reminder_tbl] PRIMARY KEY CLUSTERED ([reminder_id])
    );
END
GO

IF OBJECT_ID(N'dbo.response_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[response_tbl]
    (
        [response_id] bigint NOT NULL,
        [description] nvarchar(max) NULL,
        [response_type] int NOT NULL,
        [question_id] bigint NOT NULL,
        [input_flag] bit NOT NULL,
        CONSTRAINT [PK_response_tbl] PRIMARY KEY CLUSTERED ([response_id])
    );
END
GO

IF OBJECT_ID(N'dbo.return_order_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[return_order_detail_tbl]
    (
        [return_order_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [return_order_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [confirmed_qty] decimal(18, 2) NULL,
        [return_type] int NOT NULL,
        [reason_code] nvarchar(max) NULL,
        CONSTRAINT [PK_return_order_detail_tbl] PRIMARY KEY CLUSTERED ([return_order_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.return_order_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[return_order_tbl]
    (
        [return_order_id] bigint IDENTITY(1, 1) NOT NULL,
        [return_order_number] nvarchar(max) NULL,
        [created_date] datetime NOT NULL,
        [status] int NOT NULL,
        [confirmer_code] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_return_order_tbl] PRIMARY KEY CLUSTERED ([return_order_id])
    );
END
GO

IF OBJECT_ID(N'dbo.return_request_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[return_request_detail_tbl]
    (
        [return_request_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [return_request_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [reason_code] nvarchar(max) NULL,
        [return_type] int NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_return_request_detail_tbl] PRIMARY KEY CLUSTERED ([return_request_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.return_request_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[return_request_tbl]
    (
        [return_request_id] bigint IDENTITY(1, 1) NOT NULL,
        [request_number] nvarchar(max) NULL,
        [created_date] datetime NULL,
        [requester_code] nvarchar(max) NULL,
        [approver_code] nvarchar(max) NULL,
        [status] int NULL,
        [counter_code] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_return_request_tbl] PRIMARY KEY CLUSTERED ([return_request_id])
    );
END
GO

IF OBJECT_ID(N'dbo.reward_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[reward_history_tbl]
    (
        [reward_history_id] bigint IDENTITY(1, 1) NOT NULL,
        [reward_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [ref_customer_code] nvarchar(max) NULL,
        [points] int NULL,
        [reward_status] int NULL,
        [receipt_number] nvarchar(max) NULL,
        [create_date] datetime NULL,
        [update_date] datetime NULL,
        CONSTRAINT [PK_reward_history_tbl] PRIMARY KEY CLUSTERED ([reward_history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.reward_link_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[reward_link_tbl]
    (
        [reward_link_id] bigint IDENTITY(1, 1) NOT NULL,
        [reward_number] nvarchar(max) NULL,
        [used_reward_number] nvarchar(max) NULL,
        [update_date] datetime NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_reward_link_tbl] PRIMARY KEY CLUSTERED ([reward_link_id])
    );
END
GO

IF OBJECT_ID(N'dbo.role_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[role_detail_tbl]
    (
        [role_id] int NOT NULL,
        [operation_id] int NOT NULL,
        CONSTRAINT [PK_role_detail_tbl] PRIMARY KEY CLUSTERED ([role_id], [operation_id])
    );
END
GO

IF OBJECT_ID(N'dbo.role_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[role_tbl]
    (
        [role_id] int IDENTITY(1, 1) NOT NULL,
        [role_name] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_role_tbl] PRIMARY KEY CLUSTERED ([role_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sale_history_item_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sale_history_item_tbl]
    (
        [sale_history_item_id] bigint IDENTITY(1, 1) NOT NULL,
        [sale_history_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [ba_code] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [qty] decimal(18, 2) NOT NULL,
        [amount] decimal(18, 2) NOT NULL,
        [price] decimal(18, 2) NOT NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_sale_history_item_tbl] PRIMARY KEY CLUSTERED ([sale_history_item_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sale_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sale_history_tbl]
    (
        [sale_history_id] bigint IDENTITY(1, 1) NOT NULL,
        [sale_history_number] nvarchar(max) NULL,
        [receipt_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_name] nvarchar(max) NULL,
        [counter_code] nvarchar(max) NULL,
        [total_qty] decimal(18, 2) NOT NULL,
        [total_amount] decimal(18, 2) NULL,
        [created_date] datetime NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_sale_history_tbl] PRIMARY KEY CLUSTERED ([sale_history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sale_receipt_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sale_receipt_detail_tbl]
    (
        [sale_receipt_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [sale_receipt_id] bigint NOT NULL,
        [sale_receipt_detail_type] int NOT NULL,
        [sku] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [discount] decimal(18, 2) NOT NULL,
        [discount_type] int NULL,
        [tax] decimal(18, 2) NOT NULL,
        [sub_total] decimal(18, 2) NOT NULL,
        [sale_price_vnd] decimal(18, 2) NOT NULL,
        [sale_price_usd] decimal(18, 2) NOT NULL,
        [cost_usd] decimal(18, 2) NULL,
        [cost_vnd] decimal(18, 2) NULL,
        [org_price_vnd] decimal(18, 2) NULL,
        [org_price_usd] decimal(18, 2) NULL,
        [change_price_usd] decimal(18, 2) NULL,
        [change_price_vnd] decimal(18, 2) NULL,
        [total_percent_discount] decimal(18, 2) NOT NULL,
        [real_amount] decimal(18, 2) NULL,
        [store_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [promotion_code] nvarchar(max) NULL,
        [promotion_name] nvarchar(max) NULL,
        [ba_code] nvarchar(max) NULL,
        [allow_print_disc_flag] bit NOT NULL,
        [extra_info] nvarchar(max) NULL,
        CONSTRAINT [PK_sale_receipt_detail_tbl] PRIMARY KEY CLUSTERED ([sale_receipt_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sale_receipt_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sale_receipt_tbl]
    (
        [sale_receipt_id] bigint IDENTITY(1, 1) NOT NULL,
        [receipt_number] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [saleman_code] nvarchar(max) NULL,
        [cashier_code] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_type] int NULL,
        [terminal_code] nvarchar(max) NULL,
        [sale_receipt_type] int NOT NULL,
        [sale_receipt_status] int NOT NULL,
        [ref_document_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [discount] decimal(18, 2) NOT NULL,
        [tax] decimal(18, 2) NOT NULL,
        [total_qty] decimal(18, 2) NOT NULL,
        [sub_total] decimal(18, 2) NOT NULL,
        [total] decimal(18, 2) NOT NULL,
        [membership_info] nvarchar(max) NULL,
        [promotion_info] nvarchar(max) NULL,
        [approved_from] nvarchar(max) NULL,
        [create_date] datetime NOT NULL,
        [customer_info] nvarchar(max) NULL,
        [new_customer_flag] bit NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [dirty_flag] bit NOT NULL,
        [extra_info] nvarchar(max) NULL,
        [source_order_code] int NOT NULL,
        CONSTRAINT [PK_sale_receipt_tbl] PRIMARY KEY CLUSTERED ([sale_receipt_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sequence_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sequence_tbl]
    (
        [id] bigint IDENTITY(1, 1) NOT NULL,
        [prefix] nvarchar(max) NULL,
        [code_value] nvarchar(max) NULL,
        CONSTRAINT [PK_sequence_tbl] PRIMARY KEY CLUSTERED ([id])
    );
END
GO

IF OBJECT_ID(N'dbo.service_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[service_detail_tbl]
    (
        [service_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [item_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [service_category_code] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        CONSTRAINT [PK_service_detail_tbl] PRIMARY KEY CLUSTERED ([service_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sr_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sr_history_tbl]
    (
        [sale_history_id] bigint IDENTITY(1, 1) NOT NULL,
        [sale_history_number] nvarchar(max) NULL,
        [receipt_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_name] nvarchar(max) NULL,
        [counter_code] nvarchar(max) NULL,
        [total_qty] decimal(18, 2) NULL,
        [total_amount] decimal(18, 2) NULL,
        [created_date] datetime NULL,
        [update_date] datetime NULL,
        [delete_flag] bit NOT NULL,
        [sku] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [ba_code] nvarchar(max) NULL,
        [qty] decimal(18, 2) NULL,
        [price] decimal(18, 2) NULL,
        [amount] decimal(18, 2) NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_sr_history_tbl] PRIMARY KEY CLUSTERED ([sale_history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_brand_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_brand_tbl]
    (
        [staff_brand_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_id] bigint NOT NULL,
        [brand_code] nvarchar(max) NULL,
        CONSTRAINT [PK_staff_brand_tbl] PRIMARY KEY CLUSTERED ([staff_brand_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_counter_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_counter_tbl]
    (
        [staff_counter_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_id] bigint NOT NULL,
        [counter_code] nvarchar(max) NULL,
        CONSTRAINT [PK_staff_counter_tbl] PRIMARY KEY CLUSTERED ([staff_counter_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_doc_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_doc_tbl]
    (
        [staff_doc_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_id] bigint NOT NULL,
        [doc_no] nvarchar(max) NULL,
        [doc_name] nvarchar(max) NULL,
        [doc_type] int NOT NULL,
        [issued_by] nvarchar(max) NULL,
        [issued_date] datetime NULL,
        [expired_date] datetime NULL,
        [doc_path] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_staff_doc_tbl] PRIMARY KEY CLUSTERED ([staff_doc_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_history_tbl]
    (
        [staff_history_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_id] bigint NOT NULL,
        [from_date] datetime NULL,
        [to_date] datetime NULL,
        [company_name] nvarchar(max) NULL,
        [division] nvarchar(max) NULL,
        [counter] nvarchar(max) NULL,
        [title] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_staff_history_tbl] PRIMARY KEY CLUSTERED ([staff_history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_password_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_password_tbl]
    (
        [staff_id] bigint NOT NULL,
        [password] nvarchar(max) NULL,
        CONSTRAINT [PK_staff_password_tbl] PRIMARY KEY CLUSTERED ([staff_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_role_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_role_tbl]
    (
        [staff_id] bigint NOT NULL,
        [role_id] int NOT NULL,
        CONSTRAINT [PK_staff_role_tbl] PRIMARY KEY CLUSTERED ([staff_id], [role_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_tbl]
    (
        [staff_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_code] nvarchar(max) NULL,
        [first_name] nvarchar(max) NULL,
        [last_name] nvarchar(max) NULL,
        [nickname] nvarchar(max) NULL,
        [birthday] datetime NULL,
        [gender] int NULL,
        [nationality] nvarchar(max) NULL,
        [pid] nvarchar(max) NULL,
        [pid_issued_by] nvarchar(max) NULL,
        [pid_issued_date] datetime NULL,
        [marital_status] int NULL,
        [address_1] nvarchar(max) NULL,
        [address_2] nvarchar(max) NULL,
        [tel_1] nvarchar(max) NULL,
        [tel_2] nvarchar(max) NULL,
        [tel_3] nvarchar(max) NULL,
        [email_1] nvarchar(max) NULL,
        [email_2] nvarchar(max) NULL,
        [title] nvarchar(max) NULL,
        [manager_code] nvarchar(max) NULL,
        [join_date] datetime NULL,
        [image_path] nvarchar(max) NULL,
        [status] int NOT NULL,
        [user_name] nvarchar(max) NULL,
        [password] nvarchar(max) NULL,
        [account_status] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [approved_password] nvarchar(max) NULL,
        CONSTRAINT [PK_staff_tbl] PRIMARY KEY CLUSTERED ([staff_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_title_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_title_tbl]
    (
        [staff_title_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_id] bigint NOT NULL,
        [title_code] nvarchar(max) NULL,
        CONSTRAINT [PK_staff_title_tbl] PRIMARY KEY CLUSTERED ([staff_title_id])
    );
END
GO

IF OBJECT_ID(N'dbo.staff_uniform_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[staff_uniform_tbl]
    (
        [staff_uniform_id] bigint IDENTITY(1, 1) NOT NULL,
        [staff_id] bigint NOT NULL,
        [uniform_code] nvarchar(max) NULL,
        [uniform_size] nvarchar(max) NULL,
        CONSTRAINT [PK_staff_uniform_tbl] PRIMARY KEY CLUSTERED ([staff_uniform_id])
    );
END
GO

IF OBJECT_ID(N'dbo.street_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[street_tbl]
    (
        [street_code] nvarchar(50) NOT NULL,
        [ward_code] nvarchar(50) NOT NULL,
        [street_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_street_tbl] PRIMARY KEY CLUSTERED ([street_code])
    );
END
GO

IF OBJECT_ID(N'dbo.sub_franchise_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sub_franchise_tbl]
    (
        [sub_franchise_code] nvarchar(50) NOT NULL,
        [sub_franchise_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_sub_franchise_tbl] PRIMARY KEY CLUSTERED ([sub_franchise_code])
    );
END
GO

IF OBJECT_ID(N'dbo.survey_question_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[survey_question_tbl]
    (
        [question_id] bigint NOT NULL,
        [survey_id] bigint NOT NULL,
        CONSTRAINT [PK_survey_question_tbl] PRIMARY KEY CLUSTERED ([survey_id], [question_id])
    );
END
GO

IF OBJECT_ID(N'dbo.survey_result_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[survey_result_detail_tbl]
    (
        [survey_result_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [survey_result_id] bigint NOT NULL,
        [response_id] bigint NOT NULL,
        [description] nvarchar(max) NULL,
        CONSTRAINT [PK_survey_result_detail_tbl] PRIMARY KEY CLUSTERED ([survey_result_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.survey_result_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[survey_result_tbl]
    (
        [survey_result_id] bigint IDENTITY(1, 1) NOT NULL,
        [survey_result_code] nvarchar(max) NULL,
        [survey_number] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_name] nvarchar(max) NULL,
        [tel] nvarchar(max) NULL,
        [email] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [created_date] datetime NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_survey_result_tbl] PRIMARY KEY CLUSTERED ([survey_result_id])
    );
END
GO

IF OBJECT_ID(N'dbo.survey_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[survey_tbl]
    (
        [survey_id] bigint NOT NULL,
        [survey_number] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [survey_group] int NULL,
        [survey_type] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_survey_tbl] PRIMARY KEY CLUSTERED ([survey_id])
    );
END
GO

IF OBJECT_ID(N'dbo.sync_upload_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[sync_upload_tbl]
    (
        [sync_upload_id] bigint IDENTITY(1, 1) NOT NULL,
        [module] nvarchar(max) NULL,
        [url] nvarchar(max) NULL,
        [request_data] nvarchar(max) NULL,
        [created_date] datetime NULL,
        [delete_flag] bit NOT NULL,
        [ref_doc_number] nvarchar(max) NULL,
        [error_message] nvarchar(max) NULL,
        [update_date] datetime NULL,
        CONSTRAINT [PK_sync_upload_tbl] PRIMARY KEY CLUSTERED ([sync_upload_id])
    );
END
GO

IF OBJECT_ID(N'dbo.synchronization_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[synchronization_tbl]
    (
        [synchronisation_id] bigint IDENTITY(1, 1) NOT NULL,
        [priority] int NOT NULL,
        [table_name] nvarchar(max) NULL,
        [db_code] nvarchar(max) NULL,
        [last_up_date] datetime NULL,
        [last_down_date] datetime NULL,
        [max_up_record] int NOT NULL,
        [max_down_record] int NOT NULL,
        [module] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [upload_status] int NOT NULL,
        [dowload_status] int NOT NULL,
        [last_up_id] nvarchar(max) NULL,
        [last_down_id] nvarchar(max) NULL,
        [download_flag] bit NULL,
        CONSTRAINT [PK_synchronization_tbl] PRIMARY KEY CLUSTERED ([synchronisation_id])
    );
END
GO

IF OBJECT_ID(N'dbo.terminal_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[terminal_tbl]
    (
        [terminal_id] int IDENTITY(1, 1) NOT NULL,
        [db_code] nvarchar(max) NULL,
        [terminal_code] nvarchar(max) NULL,
        [pos_id] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [client_version] nvarchar(max) NULL,
        [db_version] nvarchar(max) NULL,
        [create_date] datetime NOT NULL,
        [store_code] nvarchar(max) NULL,
        CONSTRAINT [PK_terminal_tbl] PRIMARY KEY CLUSTERED ([terminal_id])
    );
END
GO

IF OBJECT_ID(N'dbo.transaction_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[transaction_detail_tbl]
    (
        [transaction_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [transaction_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [qty] decimal(18, 2) NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_transaction_detail_tbl] PRIMARY KEY CLUSTERED ([transaction_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.transaction_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[transaction_tbl]
    (
        [transaction_id] bigint IDENTITY(1, 1) NOT NULL,
        [transaction_number] nvarchar(max) NULL,
        [inventory_id] int NULL,
        [ref_doc_num] nvarchar(max) NULL,
        [transaction_type] int NOT NULL,
        [staff_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [create_date] datetime NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_transaction_tbl] PRIMARY KEY CLUSTERED ([transaction_id])
    );
END
GO

IF OBJECT_ID(N'dbo.transfer_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[transfer_detail_tbl]
    (
        [transfer_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [transfer_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [received_qty] decimal(18, 2) NULL,
        [send_qty] decimal(18, 2) NOT NULL,
        [transfer_reason] int NULL,
        [status] int NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_transfer_detail_tbl] PRIMARY KEY CLUSTERED ([transfer_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.transfer_request_detail_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[transfer_request_detail_tbl]
    (
        [transfer_request_detail_id] bigint IDENTITY(1, 1) NOT NULL,
        [transfer_request_id] bigint NOT NULL,
        [sku] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [quantity] decimal(18, 2) NOT NULL,
        [send_qty] decimal(18, 2) NULL,
        [received_qty] decimal(18, 2) NULL,
        [transfer_reason] int NULL,
        [note] nvarchar(max) NULL,
        CONSTRAINT [PK_transfer_request_detail_tbl] PRIMARY KEY CLUSTERED ([transfer_request_detail_id])
    );
END
GO

IF OBJECT_ID(N'dbo.transfer_request_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[transfer_request_tbl]
    (
        [transfer_request_id] bigint IDENTITY(1, 1) NOT NULL,
        [request_number] nvarchar(max) NULL,
        [create_date] datetime NOT NULL,
        [src_inventory_id] int NULL,
        [des_inventory_id] int NULL,
        [request_staff_code] nvarchar(max) NULL,
        [request_reason] int NOT NULL,
        [status] int NOT NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_transfer_request_tbl] PRIMARY KEY CLUSTERED ([transfer_request_id])
    );
END
GO

IF OBJECT_ID(N'dbo.transfer_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[transfer_tbl]
    (
        [transfer_id] bigint IDENTITY(1, 1) NOT NULL,
        [transfer_number] nvarchar(max) NULL,
        [ref_doc_num] nvarchar(max) NULL,
        [create_date] datetime NOT NULL,
        [src_inventory_id] int NULL,
        [des_inventory_id] int NULL,
        [transfer_staff_code] nvarchar(max) NULL,
        [request_staff_code] nvarchar(max) NULL,
        [transfer_type] int NOT NULL,
        [transfer_reason] int NOT NULL,
        [status] int NOT NULL,
        [confirmed_status] int NOT NULL,
        [note] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_transfer_tbl] PRIMARY KEY CLUSTERED ([transfer_id])
    );
END
GO

IF OBJECT_ID(N'dbo.type_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[type_tbl]
    (
        [type_id] int IDENTITY(1, 1) NOT NULL,
        [type_class] nvarchar(max) NULL,
        [type_code] nvarchar(max) NULL,
        [type_name] nvarchar(max) NULL,
        [type_name_en] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [sort_order] int NOT NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_type_tbl] PRIMARY KEY CLUSTERED ([type_id])
    );
END
GO

IF OBJECT_ID(N'dbo.user_log_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[user_log_tbl]
    (
        [user_log_id] bigint IDENTITY(1, 1) NOT NULL,
        [user_name] nvarchar(max) NULL,
        [login_date] datetime NOT NULL,
        [logout_date] datetime NULL,
        [teminal_code] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [closing_time] datetime NULL,
        CONSTRAINT [PK_user_log_tbl] PRIMARY KEY CLUSTERED ([user_log_id])
    );
END
GO

IF OBJECT_ID(N'dbo.voucher_gift_history_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[voucher_gift_history_tbl]
    (
        [voucher_gift_history_id] bigint NOT NULL,
        [voucher_gift_code] nvarchar(max) NULL,
        [customer_code] nvarchar(max) NULL,
        [value] decimal(18, 2) NOT NULL,
        [payment_number] nvarchar(max) NULL,
        [status] int NOT NULL,
        [created_date] datetime NOT NULL,
        [notes] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        CONSTRAINT [PK_voucher_gift_history_tbl] PRIMARY KEY CLUSTERED ([voucher_gift_history_id])
    );
END
GO

IF OBJECT_ID(N'dbo.voucher_gift_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[voucher_gift_tbl]
    (
        [voucher_gift_id] bigint IDENTITY(1, 1) NOT NULL,
        [voucher_gift_code] nvarchar(max) NULL,
        [voucher_gift_name] nvarchar(max) NULL,
        [voucher_gift_type] int NOT NULL,
        [voucher_type] int NULL,
        [customer_code] nvarchar(max) NULL,
        [customer_name] nvarchar(max) NULL,
        [voucher_value] decimal(18, 2) NULL,
        [customer_phone] nvarchar(max) NULL,
        [total_value] decimal(18, 2) NOT NULL,
        [available_value] decimal(18, 2) NOT NULL,
        [valid_from] datetime NULL,
        [valid_to] datetime NULL,
        [status] int NOT NULL,
        [ref_sku] nvarchar(max) NULL,
        [store_code] nvarchar(max) NULL,
        [note] nvarchar(max) NULL,
        [expired_duration] int NULL,
        [effected_day] int NOT NULL,
        [created_by] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        [voucher_source] int NOT NULL,
        CONSTRAINT [PK_voucher_gift_tbl] PRIMARY KEY CLUSTERED ([voucher_gift_id])
    );
END
GO

IF OBJECT_ID(N'dbo.ward_tbl', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[ward_tbl]
    (
        [ward_code] nvarchar(50) NOT NULL,
        [district_code] nvarchar(50) NOT NULL,
        [ward_name] nvarchar(max) NULL,
        [update_date] datetime NOT NULL,
        [delete_flag] bit NOT NULL,
        CONSTRAINT [PK_ward_tbl] PRIMARY KEY CLUSTERED ([ward_code])
    );
END
GO

IF OBJECT_ID(N'dbo.FK_category_tbl_category_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[category_tbl] ADD CONSTRAINT [FK_category_tbl_category_tbl] FOREIGN KEY ([parent_id])
        REFERENCES [dbo].[category_tbl] ([category_id]);
GO

IF OBJECT_ID(N'dbo.FK_province_tbl_country_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[province_tbl] ADD CONSTRAINT [FK_province_tbl_country_tbl] FOREIGN KEY ([country_code])
        REFERENCES [dbo].[country_tbl] ([country_code]);
GO

IF OBJECT_ID(N'dbo.FK_district_tbl_province_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[district_tbl] ADD CONSTRAINT [FK_district_tbl_province_tbl] FOREIGN KEY ([province_code])
        REFERENCES [dbo].[province_tbl] ([province_code]);
GO

IF OBJECT_ID(N'dbo.FK_ward_tbl_district_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[ward_tbl] ADD CONSTRAINT [FK_ward_tbl_district_tbl] FOREIGN KEY ([district_code])
        REFERENCES [dbo].[district_tbl] ([district_code]);
GO

IF OBJECT_ID(N'dbo.FK_street_tbl_ward_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[street_tbl] ADD CONSTRAINT [FK_street_tbl_ward_tbl] FOREIGN KEY ([ward_code])
        REFERENCES [dbo].[ward_tbl] ([ward_code]);
GO

IF OBJECT_ID(N'dbo.FK_goods_receipt_detail_tbl_goods_receipt_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[goods_receipt_detail_tbl] ADD CONSTRAINT [FK_goods_receipt_detail_tbl_goods_receipt_tbl] FOREIGN KEY ([goods_receipt_id])
        REFERENCES [dbo].[goods_receipt_tbl] ([goods_receipt_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_inventory_check_detail_tbl_inventory_check_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[inventory_check_detail_tbl] ADD CONSTRAINT [FK_inventory_check_detail_tbl_inventory_check_tbl] FOREIGN KEY ([inventory_check_id])
        REFERENCES [dbo].[inventory_check_tbl] ([inventory_check_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_inventory_detail_tbl_inventory_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[inventory_detail_tbl] ADD CONSTRAINT [FK_inventory_detail_tbl_inventory_tbl] FOREIGN KEY ([inventory_id])
        REFERENCES [dbo].[inventory_tbl] ([inventory_id]);
GO

IF OBJECT_ID(N'dbo.FK_transaction_tbl_inventory_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[transaction_tbl] ADD CONSTRAINT [FK_transaction_tbl_inventory_tbl] FOREIGN KEY ([inventory_id])
        REFERENCES [dbo].[inventory_tbl] ([inventory_id]);
GO

IF OBJECT_ID(N'dbo.FK_transfer_request_tbl_inventory_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[transfer_request_tbl] ADD CONSTRAINT [FK_transfer_request_tbl_inventory_tbl] FOREIGN KEY ([src_inventory_id])
        REFERENCES [dbo].[inventory_tbl] ([inventory_id]);
GO

IF OBJECT_ID(N'dbo.FK_transfer_request_tbl_inventory_tbl1', N'F') IS NULL
    ALTER TABLE [dbo].[transfer_request_tbl] ADD CONSTRAINT [FK_transfer_request_tbl_inventory_tbl1] FOREIGN KEY ([des_inventory_id])
        REFERENCES [dbo].[inventory_tbl] ([inventory_id]);
GO

IF OBJECT_ID(N'dbo.FK_transfer_tbl_inventory_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[transfer_tbl] ADD CONSTRAINT [FK_transfer_tbl_inventory_tbl] FOREIGN KEY ([src_inventory_id])
        REFERENCES [dbo].[inventory_tbl] ([inventory_id]);
GO

IF OBJECT_ID(N'dbo.FK_transfer_tbl_inventory_tbl1', N'F') IS NULL
    ALTER TABLE [dbo].[transfer_tbl] ADD CONSTRAINT [FK_transfer_tbl_inventory_tbl1] FOREIGN KEY ([des_inventory_id])
        REFERENCES [dbo].[inventory_tbl] ([inventory_id]);
GO

IF OBJECT_ID(N'dbo.FK_item_ingredient_tbl_item_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[item_ingredient_tbl] ADD CONSTRAINT [FK_item_ingredient_tbl_item_tbl] FOREIGN KEY ([item_id])
        REFERENCES [dbo].[item_tbl] ([item_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_service_detail_tbl_item_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[service_detail_tbl] ADD CONSTRAINT [FK_service_detail_tbl_item_tbl] FOREIGN KEY ([item_id])
        REFERENCES [dbo].[item_tbl] ([item_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_membership_level_tbl_membership_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[membership_level_tbl] ADD CONSTRAINT [FK_membership_level_tbl_membership_tbl] FOREIGN KEY ([membership_code])
        REFERENCES [dbo].[membership_tbl] ([membership_code]);
GO

IF OBJECT_ID(N'dbo.FK_payment_detail_tbl_payment_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[payment_detail_tbl] ADD CONSTRAINT [FK_payment_detail_tbl_payment_tbl] FOREIGN KEY ([payment_id])
        REFERENCES [dbo].[payment_tbl] ([payment_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_payment_detail_tbl_payment_type_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[payment_detail_tbl] ADD CONSTRAINT [FK_payment_detail_tbl_payment_type_tbl] FOREIGN KEY ([payment_type_id])
        REFERENCES [dbo].[payment_type_tbl] ([payment_type_id]);
GO

IF OBJECT_ID(N'dbo.FK_po_request_detail_tbl_po_request_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[po_request_detail_tbl] ADD CONSTRAINT [FK_po_request_detail_tbl_po_request_tbl] FOREIGN KEY ([po_request_id])
        REFERENCES [dbo].[po_request_tbl] ([po_request_tbl]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_promotion_index_tbl_promotion_rule_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[promotion_index_tbl] ADD CONSTRAINT [FK_promotion_index_tbl_promotion_rule_tbl] FOREIGN KEY ([promotion_id])
        REFERENCES [dbo].[promotion_rule_tbl] ([promotion_rule_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_purchase_order_detail_tbl_purchase_order_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[purchase_order_detail_tbl] ADD CONSTRAINT [FK_purchase_order_detail_tbl_purchase_order_tbl] FOREIGN KEY ([purchase_order_id])
        REFERENCES [dbo].[purchase_order_tbl] ([purchase_order_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_response_tbl_question_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[response_tbl] ADD CONSTRAINT [FK_response_tbl_question_tbl] FOREIGN KEY ([question_id])
        REFERENCES [dbo].[question_tbl] ([question_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_reminder_destination_tbl_reminder_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[reminder_destination_tbl] ADD CONSTRAINT [FK_reminder_destination_tbl_reminder_tbl] FOREIGN KEY ([reminder_id])
        REFERENCES [dbo].[reminder_tbl] ([reminder_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_return_order_detail_tbl_return_order_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[return_order_detail_tbl] ADD CONSTRAINT [FK_return_order_detail_tbl_return_order_tbl] FOREIGN KEY ([return_order_id])
        REFERENCES [dbo].[return_order_tbl] ([return_order_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_return_request_detail_tbl_return_request_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[return_request_detail_tbl] ADD CONSTRAINT [FK_return_request_detail_tbl_return_request_tbl] FOREIGN KEY ([return_request_id])
        REFERENCES [dbo].[return_request_tbl] ([return_request_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_sale_history_item_tbl_sale_history_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[sale_history_item_tbl] ADD CONSTRAINT [FK_sale_history_item_tbl_sale_history_tbl] FOREIGN KEY ([sale_history_id])
        REFERENCES [dbo].[sale_history_tbl] ([sale_history_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_sale_receipt_detail_tbl_sale_receipt_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[sale_receipt_detail_tbl] ADD CONSTRAINT [FK_sale_receipt_detail_tbl_sale_receipt_tbl] FOREIGN KEY ([sale_receipt_id])
        REFERENCES [dbo].[sale_receipt_tbl] ([sale_receipt_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_staff_brand_tbl_staff_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[staff_brand_tbl] ADD CONSTRAINT [FK_staff_brand_tbl_staff_tbl] FOREIGN KEY ([staff_id])
        REFERENCES [dbo].[staff_tbl] ([staff_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_staff_counter_tbl_staff_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[staff_counter_tbl] ADD CONSTRAINT [FK_staff_counter_tbl_staff_tbl] FOREIGN KEY ([staff_id])
        REFERENCES [dbo].[staff_tbl] ([staff_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_staff_title_tbl_staff_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[staff_title_tbl] ADD CONSTRAINT [FK_staff_title_tbl_staff_tbl] FOREIGN KEY ([staff_id])
        REFERENCES [dbo].[staff_tbl] ([staff_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_staff_uniform_tbl_staff_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[staff_uniform_tbl] ADD CONSTRAINT [FK_staff_uniform_tbl_staff_tbl] FOREIGN KEY ([staff_id])
        REFERENCES [dbo].[staff_tbl] ([staff_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_survey_question_tbl_survey_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[survey_question_tbl] ADD CONSTRAINT [FK_survey_question_tbl_survey_tbl] FOREIGN KEY ([survey_id])
        REFERENCES [dbo].[survey_tbl] ([survey_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_survey_result_detail_tbl_survey_result_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[survey_result_detail_tbl] ADD CONSTRAINT [FK_survey_result_detail_tbl_survey_result_tbl] FOREIGN KEY ([survey_result_id])
        REFERENCES [dbo].[survey_result_tbl] ([survey_result_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_transaction_detail_tbl_transaction_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[transaction_detail_tbl] ADD CONSTRAINT [FK_transaction_detail_tbl_transaction_tbl] FOREIGN KEY ([transaction_id])
        REFERENCES [dbo].[transaction_tbl] ([transaction_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_transfer_detail_tbl_transfer_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[transfer_detail_tbl] ADD CONSTRAINT [FK_transfer_detail_tbl_transfer_tbl] FOREIGN KEY ([transfer_id])
        REFERENCES [dbo].[transfer_tbl] ([transfer_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_transfer_request_detail_tbl_transfer_request_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[transfer_request_detail_tbl] ADD CONSTRAINT [FK_transfer_request_detail_tbl_transfer_request_tbl] FOREIGN KEY ([transfer_request_id])
        REFERENCES [dbo].[transfer_request_tbl] ([transfer_request_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_role_detail_tbl_role_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[role_detail_tbl] ADD CONSTRAINT [FK_role_detail_tbl_role_tbl] FOREIGN KEY ([role_id])
        REFERENCES [dbo].[role_tbl] ([role_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_role_detail_tbl_operation_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[role_detail_tbl] ADD CONSTRAINT [FK_role_detail_tbl_operation_tbl] FOREIGN KEY ([operation_id])
        REFERENCES [dbo].[operation_tbl] ([operation_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_staff_role_tbl_staff_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[staff_role_tbl] ADD CONSTRAINT [FK_staff_role_tbl_staff_tbl] FOREIGN KEY ([staff_id])
        REFERENCES [dbo].[staff_tbl] ([staff_id]) ON DELETE CASCADE;
GO

IF OBJECT_ID(N'dbo.FK_staff_role_tbl_role_tbl', N'F') IS NULL
    ALTER TABLE [dbo].[staff_role_tbl] ADD CONSTRAINT [FK_staff_role_tbl_role_tbl] FOREIGN KEY ([role_id])
        REFERENCES [dbo].[role_tbl] ([role_id]) ON DELETE CASCADE;
GO

-- Download list of the sync service (BriviRen.Synchronizer): it asks the server only for the tables
-- that synchronization_tbl lists under a module with download_flag set, in ascending priority, and
-- keeps each table's download cursor (last_down_date, last_down_id) in its row. A new store database
-- gets one row per table that the module's package writes, in the order the module commits them.
-- member_card_tbl is listed under CUSTOMER only: the cursor is kept per table name.
-- The PURCHASE package holds no tables, so it has no rows.
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'credit_card_type_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'credit_card_type_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'payment_type_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'payment_type_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'category_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (3, N'category_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'country_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (4, N'country_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'province_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (5, N'province_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'district_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (6, N'district_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'ward_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (7, N'ward_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'street_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (8, N'street_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'type_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (9, N'type_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'config_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (10, N'config_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'color_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (11, N'color_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'class_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (12, N'class_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'function_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (13, N'function_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'sub_franchise_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (14, N'sub_franchise_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'franchise_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (15, N'franchise_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'axis_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (16, N'axis_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'brand_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (17, N'brand_tbl', 0, 0, N'MASTER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'item_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'item_tbl', 0, 0, N'CATALOG', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'item_mapping_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'item_mapping_tbl', 0, 0, N'CATALOG', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'price_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (3, N'price_tbl', 0, 0, N'CATALOG', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'inventory_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'inventory_tbl', 0, 0, N'INVENTORY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'transaction_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'transaction_tbl', 0, 0, N'INVENTORY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'inventory_detail_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (3, N'inventory_detail_tbl', 0, 0, N'INVENTORY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'member_card_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'member_card_tbl', 0, 0, N'CUSTOMER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'membership_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'membership_tbl', 0, 0, N'CUSTOMER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'customer_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (3, N'customer_tbl', 0, 0, N'CUSTOMER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'earning_point_history_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (4, N'earning_point_history_tbl', 0, 0, N'CUSTOMER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'reward_history_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (5, N'reward_history_tbl', 0, 0, N'CUSTOMER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'feedback_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (6, N'feedback_tbl', 0, 0, N'CUSTOMER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'operation_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'operation_tbl', 0, 0, N'USER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'role_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'role_tbl', 0, 0, N'USER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'staff_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (3, N'staff_tbl', 0, 0, N'USER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'reminder_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (4, N'reminder_tbl', 0, 0, N'USER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'promotion_rule_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'promotion_rule_tbl', 0, 0, N'PROMOTION', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'promotion_applied_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'promotion_applied_tbl', 0, 0, N'PROMOTION', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'payment_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'payment_tbl', 0, 0, N'SALE', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'sale_receipt_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'sale_receipt_tbl', 0, 0, N'SALE', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'sale_history_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'sale_history_tbl', 0, 0, N'SALEHISTORY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'customer_calling_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'customer_calling_tbl', 0, 0, N'SURVEY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'question_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'question_tbl', 0, 0, N'SURVEY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'survey_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (3, N'survey_tbl', 0, 0, N'SURVEY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'survey_result_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (4, N'survey_result_tbl', 0, 0, N'SURVEY', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'voucher_gift_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (1, N'voucher_gift_tbl', 0, 0, N'VOUCHER', 0, 0, 1);
IF NOT EXISTS (SELECT 1 FROM [dbo].[synchronization_tbl] WHERE [table_name] = N'voucher_gift_history_tbl')
    INSERT INTO [dbo].[synchronization_tbl] ([priority], [table_name], [max_up_record], [max_down_record], [module], [upload_status], [dowload_status], [download_flag])
    VALUES (2, N'voucher_gift_history_tbl', 0, 0, N'VOUCHER', 0, 0, 1);
GO
