/*
 * Maps a price record onto price_tbl. Stored rows are matched by price id, and CopyTo also writes
 * that id into the row. Start and end dates come in as text and are written only when they convert
 * to valid dates.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class PriceTbl : EntityTableMapBase<price_tbl>
    {
        public long priceId;

        public string sku;

        public string startDate;

        public string endDate;

        public decimal price;

        public string note;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.priceId.ToString(); }
        }

        public override bool CopyTo(price_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.price_id = this.priceId;
            obj.sku = this.sku;

            // An invalid startDate or endDate leaves that column as it was, which for a new row is
            // whatever the row starts with.
            DateTime? dtTmp = convertDate(this.startDate);
            if (isValidDate(dtTmp))
            {
                obj.start_date = dtTmp.Value;
            }

            dtTmp = convertDate(this.endDate);
            if (isValidDate(dtTmp))
            {
                obj.end_date = dtTmp.Value;
            }

            obj.price = this.price;
            obj.note = this.note;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = this.deleteFlag;

            return true;
        }

        public override IQueryable<price_tbl> GetQuery(DbSet<price_tbl> tables, RmsEntities pEntity)
        {
            // Matching by price id lets one sku hold several price rows, for example one for each
            // date range.
            return tables.Where(tbl => tbl.price_id == priceId);
        }
        public PriceTbl()
        {
        }
    }
}
