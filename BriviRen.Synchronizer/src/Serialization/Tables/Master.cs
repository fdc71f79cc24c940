/*
 * Maps master and reference records from a sync package onto database rows. Each mapping class
 * copies its public fields into an entity in CopyTo. Its GetQuery names the stored rows a record
 * should match: by code, by code and class, or by name, never by the numeric id that KeyID reports
 * for some classes. Geographic records form a chain of country, province, district, ward and
 * street; for each child, CopyTo refuses a record whose parent code has no row in the database,
 * logging an error and returning false. Optional text fields are copied only when non-null, so an
 * absent value keeps what the row already holds.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Transactions;


using BriviRen.DBEntity;
using BriviRen.Security;
using BriviRen.Framework;
using Newtonsoft.Json;
using BriviRen.Synchronizer.SyncTables.Tables;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    #region Inventory Table
    /// <summary>
    /// Maps an inventory record onto inventory_tbl. The record is matched by inventory code, while
    /// KeyID reports the numeric id.
    /// </summary>
    [Serializable]
    public class InventoryTbl : EntityTableMapBase<inventory_tbl>
    {
        #region variables
        public Int64 inventoryId;
        public String inventoryCode;
        public String inventoryName;
        public String associationCode;
        public String materialTypeCodes;
        public Int32 inventoryType;
        public string brandCode;
        public String address;
        public String note;
        public String tel;
        public String fax;
        public String email;
        public Int32 status;
        public String counterCode;
        public String distributorCode;
        public String counterClassCode;
        public String sapCode;
        public String briefName;
        public Boolean boutiqueFlag;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return inventoryId.ToString(); }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(inventory_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.inventory_code = inventoryCode;
            // The incoming id is written only when isNew is true, so an existing row matched by
            // code keeps its own id. For example, code "A" arriving with id 42 that matches a
            // stored row with id 7 leaves that row at 7.
            if (isNew) obj.inventory_id = (Int32)inventoryId;
            obj.inventory_name = inventoryName;
            obj.association_code = associationCode;
            obj.inventory_type = inventoryType;
            obj.boutique_flag = boutiqueFlag;
            obj.brand_code = brandCode;
            obj.material_type_codes = materialTypeCodes;
            // The text fields from address through email keep their stored value when the incoming
            // one is null. Other strings, such as brandCode, counterCode or sapCode, are
            // overwritten even with null.
            if (address != null) obj.address = address;
            if (note != null) obj.note = note;
            if (tel != null) obj.tel = tel;
            if (fax != null) obj.fax = fax;
            if (email != null) obj.email = email;
            obj.status = status;
            obj.counter_code = counterCode;
            obj.update_date = LastUpdateDate;
            obj.distributor_code = distributorCode; 
            obj.counter_class_code = counterClassCode;
            obj.sap_code = sapCode;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<inventory_tbl> GetQuery(DbSet<inventory_tbl> tables, RmsEntities pEntity)
        {
            // The code alone identifies the row, so two records with the same code but different
            // ids target the same row.
            return tables.Where(tbl => tbl.inventory_code == inventoryCode);
        }

        #endregion
    }
    #endregion
    #region Street Table
    /// <summary>
    /// Maps a street record onto street_tbl, keyed by street code and attached to a ward.
    /// </summary>
    [Serializable]
    public class StreetTbl : EntityTableMapBase<street_tbl>
    {
        #region variables
        public String wardCode;
        public String streetCode;
        public String streetName;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return streetCode; }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(street_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The ward must already have a row in pEntity. If it does not, the error is logged and
            // false is returned before any field of obj is set, so a street can only be written
            // once its ward exists.
            if (pEntity.ward_tbl.Where(o => o.ward_code == wardCode).Count() <= 0)
            {
                LogUtil.WriteLog(string.Format("The ward code [{0}] does not exist in database", wardCode), LogCategory.Sync, TraceEventType.Error);
                return false;
            }
            obj.street_code = streetCode;
            obj.ward_code = wardCode;
            // A null street name leaves the stored name in place.
            if (streetName != null) obj.street_name = streetName;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<street_tbl> GetQuery(DbSet<street_tbl> tables, RmsEntities pEntity)
        {
            // Matching uses the street code alone, so a record that moves a street to another ward
            // finds the same row, and CopyTo rewrites its ward_code.
            return tables.Where(tbl => tbl.street_code == streetCode);
        }

        #endregion
    }
    #endregion
    #region Type Table
    /// <summary>
    /// Maps a coded type entry onto type_tbl. The same type code may appear under several type
    /// classes.
    /// </summary>
    [Serializable]
    public class TypeTbl : EntityTableMapBase<type_tbl>
    {
        #region variables
        public Int64 typeId;
        public String typeClass;
        public String typeCode;
        public String typeName;
        public String note;
        public Int32 sortOrder;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            // KeyID reports typeId, which CopyTo never writes to the row; the row is identified by
            // code and class instead.
            get { return typeId.ToString(); }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(type_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.type_code = typeCode;
            obj.type_class = typeClass;
            if (typeName != null) obj.type_name = typeName;
            if (note != null) obj.note = note;
            obj.sort_order = sortOrder;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<type_tbl> GetQuery(DbSet<type_tbl> tables, RmsEntities pEntity)
        {
            // Both code and class must match. For example, code "01" in class "A" and code "01" in
            // class "B" are separate rows.
            return tables.Where(tbl => tbl.type_code == typeCode && tbl.type_class == typeClass);
        }

        #endregion
    }
    #endregion
    #region Country Table
    /// <summary>
    /// Maps a country record onto country_tbl. Countries head the geographic chain, so CopyTo
    /// checks no parent and accepts every record.
    /// </summary>
    [Serializable]
    public class CountryTbl : EntityTableMapBase<country_tbl>
    {
        #region variables
        public String countryCode;
        public String countryName;
        public Int32 sortOrder;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return countryCode; }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(country_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.country_code = countryCode;
            // A null country name keeps the stored name, while sort order is always overwritten,
            // with 0 when the package gave none.
            if (countryName != null) obj.country_name = countryName;
            obj.sort_order = sortOrder;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<country_tbl> GetQuery(DbSet<country_tbl> tables, RmsEntities pEntity)
        {
            // Matches by country code; provinces refer to countries by this same code.
            return tables.Where(tbl => tbl.country_code == countryCode);
        }

        #endregion
    }
    #endregion
    #region PaymentType Table
    /// <summary>
    /// Maps a payment type onto payment_type_tbl. The name is the lookup key, so a record whose
    /// name differs from every stored name matches no existing row.
    /// </summary>
    [Serializable]
    public class PaymentTypeTbl : EntityTableMapBase<payment_type_tbl>
    {
        #region variables
        public Int64 paymentTypeId;
        public String paymentTypeName;
        public String note;
        public String iconPath;
        public Int32 actionType;
        public string paymentTypeGroupCode;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            // KeyID reports paymentTypeId, but CopyTo never writes an id, and GetQuery ignores it.
            get { return paymentTypeId.ToString(); }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(payment_type_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.payment_type_name = paymentTypeName;
            if (note != null) obj.note = note;
            if (iconPath != null) obj.icon_path = iconPath;
            obj.action_type = actionType;
            // The group code is copied without a null check, so a null in the package clears the
            // stored value.
            obj.payment_type_group_code = paymentTypeGroupCode; 
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<payment_type_tbl> GetQuery(DbSet<payment_type_tbl> tables, RmsEntities pEntity)
        {
            // Matching is by exact name equality as evaluated by the database query.
            return tables.Where(tbl => tbl.payment_type_name == paymentTypeName);
        }

        #endregion
    }
    #endregion
    #region CreditCardType Table
    /// <summary>
    /// Maps a credit card type onto credit_card_type_tbl. Like payment types, it is matched by
    /// name, and its id is neither written nor used for lookup.
    /// </summary>
    [Serializable]
    public class CreditCardTypeTbl : EntityTableMapBase<credit_card_type_tbl>
    {
        #region variables
        public Int64 creditCardTypeId;
        public String creditCardTypeName;
        public String iconPath;
        public String note;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return creditCardTypeId.ToString(); }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(credit_card_type_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.credit_card_type_name = creditCardTypeName;
            // Icon path and note keep their stored values when null; the name is always written,
            // since it is the match key.
            if (iconPath != null) obj.icon_path = iconPath;
            if (note != null) obj.note = note;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<credit_card_type_tbl> GetQuery(DbSet<credit_card_type_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.credit_card_type_name == creditCardTypeName);
        }

        #endregion
    }
    #endregion
    #region Province Table
    /// <summary>
    /// Maps a province record onto province_tbl under a country.
    /// </summary>
    [Serializable]
    public class ProvinceTbl : EntityTableMapBase<province_tbl>
    {
        #region variables
        public String countryCode;
        public String provinceCode;
        public String provinceName;
        public Int32 sortOrder;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return provinceCode; }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(province_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The country must already exist in pEntity, or the record is rejected with a logged
            // error and obj is left untouched. Country rows therefore have to be stored before
            // their provinces.
            if (pEntity.country_tbl.Where(o => o.country_code == countryCode).Count() <= 0)
            {
                LogUtil.WriteLog(string.Format("The country code [{0}] does not exist in database", countryCode), LogCategory.Sync, TraceEventType.Error);
                return false;
            }
            obj.province_code = provinceCode;
            obj.country_code = countryCode;
            if (provinceName != null) obj.province_name = provinceName;
            obj.sort_order = sortOrder;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<province_tbl> GetQuery(DbSet<province_tbl> tables, RmsEntities pEntity)
        {
            // Matched by province code alone; districts refer to provinces by this code.
            return tables.Where(tbl => tbl.province_code == provinceCode);
        }

        #endregion
    }
    #endregion
    #region Ward Table
    /// <summary>
    /// Maps a ward record onto ward_tbl under a district.
    /// </summary>
    [Serializable]
    public class WardTbl : EntityTableMapBase<ward_tbl>
    {
        #region variables
        public String districtCode;
        public String wardCode;
        public String wardName;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return wardCode; }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(ward_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // A ward whose district code has no row is rejected: the error is logged and false is
            // returned before obj is changed. Streets in turn require the ward, so the chain only
            // fills from the top down.
            if (pEntity.district_tbl.Where(o => o.district_code == districtCode).Count() <= 0)
            {
                LogUtil.WriteLog(string.Format("The district code [{0}] does not exist in database", districtCode), LogCategory.Sync, TraceEventType.Error);
                return false;
            }
            obj.ward_code = wardCode;
            obj.district_code = districtCode;
            if (wardName != null) obj.ward_name = wardName;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<ward_tbl> GetQuery(DbSet<ward_tbl> tables, RmsEntities pEntity)
        {
            // Matched by ward code alone; CopyTo still rewrites district_code, so a ward can move
            // to another existing district.
            return tables.Where(tbl => tbl.ward_code == wardCode);
        }

        #endregion
    }
    #endregion
    #region District Table
    /// <summary>
    /// Maps a district record onto district_tbl under a province.
    /// </summary>
    [Serializable]
    public class DistrictTbl : EntityTableMapBase<district_tbl>
    {
        #region variables
        public String provinceCode;
        public String districtCode;
        public String districtName;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            get { return districtCode; }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(district_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The province must already exist. Otherwise the code is logged as an error and false
            // is returned with obj unchanged.
            if (pEntity.province_tbl.Where(o => o.province_code == provinceCode).Count() <= 0)
            {
                LogUtil.WriteLog(string.Format("The city code [{0}] does not exist in database", provinceCode), LogCategory.Sync, TraceEventType.Error);
                return false;
            }
            obj.district_code = districtCode;
            obj.province_code = provinceCode;
            if (districtName != null) obj.district_name = districtName;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        public override IQueryable<district_tbl> GetQuery(DbSet<district_tbl> tables, RmsEntities pEntity)
        {
            // Matched by district code alone; wards check their parent against this code.
            return tables.Where(tbl => tbl.district_code == districtCode);
        }

        #endregion
    }
    #endregion
    #region Master Update Tables
    /// <summary>
    /// Holds the lists a master package carries. Each XmlArray and XmlArrayItem pair names the
    /// wrapper element, the item element and the class each item is read as. The lists start empty,
    /// so a package without a section yields an empty list rather than null.
    /// </summary>
    [Serializable]
    public class MasterUpdateTables
    {
        #region variables
        [XmlArray("CategoryTbls")]
        [XmlArrayItem("CategoryTbl", typeof(CategoryTbl))]
        public ArrayList CategoryTbls = new ArrayList();
        /// <summary>
        /// The geographic lists are declared parent first: countries, then provinces, districts,
        /// wards and streets.
        /// </summary>
        [XmlArray("CountryTbls")]
        [XmlArrayItem("CountryTbl", typeof(CountryTbl))]
        public ArrayList CountryTbls = new ArrayList();
        [XmlArray("PaymentTypeTbls")]
        [XmlArrayItem("PaymentTypeTbl", typeof(PaymentTypeTbl))]
        public ArrayList PaymentTypeTbls = new ArrayList();
        [XmlArray("CreditCardTypeTbls")]
        [XmlArrayItem("CreditCardTypeTbl", typeof(CreditCardTypeTbl))]
        public ArrayList CreditCardTypeTbls = new ArrayList();
        [XmlArray("ProvinceTbls")]
        [XmlArrayItem("ProvinceTbl", typeof(ProvinceTbl))]
        public ArrayList ProvinceTbls = new ArrayList();
        [XmlArray("DistrictTbls")]
        [XmlArrayItem("DistrictTbl", typeof(DistrictTbl))]
        public ArrayList DistrictTbls = new ArrayList();
        [XmlArray("WardTbls")]
        [XmlArrayItem("WardTbl", typeof(WardTbl))]
        public ArrayList WardTbls = new ArrayList();
        [XmlArray("StreetTbls")]
        [XmlArrayItem("StreetTbl", typeof(StreetTbl))]
        public ArrayList StreetTbls = new ArrayList();
        [XmlArray("TypeTbls")]
        [XmlArrayItem("TypeTbl", typeof(TypeTbl))]
        public ArrayList TypeTbls = new ArrayList();
        [XmlArray("ConfigTbls")]
        [XmlArrayItem("ConfigTbl", typeof(ConfigTbl))]
        public ArrayList ConfigTbls = new ArrayList();
        [XmlArray("ColorTbls")]
        [XmlArrayItem("ColorTbl", typeof(ColorTbl))]
        public ArrayList ColorTbls = new ArrayList();
        [XmlArray("ClassTbls")]
        [XmlArrayItem("ClassTbl", typeof(ClassTbl))]
        public ArrayList ClassTbls = new ArrayList();
        [XmlArray("FunctionTbls")]
        [XmlArrayItem("FunctionTbl", typeof(FunctionTbl))]
        public ArrayList FunctionTbls = new ArrayList();
        [XmlArray("SubFranchiseTbls")]
        [XmlArrayItem("SubFranchiseTbl", typeof(SubFranchiseTbl))]
        public ArrayList SubFranchiseTbls = new ArrayList();
        [XmlArray("FranchiseTbls")]
        [XmlArrayItem("FranchiseTbl", typeof(FranchiseTbl))]
        public ArrayList FranchiseTbls = new ArrayList();
        [XmlArray("AxisTbls")]
        [XmlArrayItem("AxisTbl", typeof(AxisTbl))]
        public ArrayList AxisTbls = new ArrayList();
        [XmlArray("BrandTbls")]
        [XmlArrayItem("BrandTbl", typeof(BrandTbl))]
        public ArrayList BrandTbls = new ArrayList();
        #endregion
    }
    #endregion
}
