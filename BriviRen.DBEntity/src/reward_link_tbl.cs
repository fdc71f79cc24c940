/*
 * Pairs one reward number with a used reward number, with a nullable update date and a delete
 * flag.
 */
using System;

namespace BriviRen.DBEntity
{
    public class reward_link_tbl
    {
        public long reward_link_id { get; set; }
        public string reward_number { get; set; }
        public string used_reward_number { get; set; }
        public Nullable<System.DateTime> update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
