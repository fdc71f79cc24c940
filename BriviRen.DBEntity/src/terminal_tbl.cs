/*
 * Registers a terminal by db_code, terminal_code and pos_id, with its store code, client and
 * database version strings, a note and a creation date.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class terminal_tbl
    {
        public int terminal_id { get; set; }
        public string db_code { get; set; }
        public string terminal_code { get; set; }
        public string pos_id { get; set; }
        public string note { get; set; }
        public string client_version { get; set; }
        public string db_version { get; set; }
        public System.DateTime create_date { get; set; }
        public string store_code { get; set; }
    }
}
