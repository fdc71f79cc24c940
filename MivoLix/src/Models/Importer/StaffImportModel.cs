/*
 * XmlSerializer model for a staff import: a staff root whose Items list holds staffRule entries,
 * each mapped field by field onto StaffRuleImportModel.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace MivoLix.Models.Importer
{
    [XmlRoot("staff")]
    public class StaffImportModel
    {
        [XmlArray("Items")]
        [XmlArrayItem("staffRule")]
        public List<StaffRuleImportModel> staffRuleImportList;
    }

    /// <summary>
    /// One staff record. With no XML attributes, each element name must equal the field name
    /// exactly, case included. Dates and identifiers arrive as raw strings, and only status is
    /// parsed, as an int, so a non-numeric value fails the whole deserialization.
    /// </summary>
    public class StaffRuleImportModel
    {
        public String staffId;
        public String lastNMiddleName;
        public String firstName;
        public String englishName;
        public String DOB;
        public String gender;
        public String nationality;
        public String marialStatus;
        public String pid;
        public String pidIssuedBy;
        public String pidIssuedDate;
        public String permanentAddress;
        public String temporaryAddress;
        public String homeTel;
        public String mobile;
        public String mobile2;
        public String personalEmail;
        public String officeEmail;
        public String title;
        public String brands;
        public String counters;
        public String lineManager;
        public String joinDate;
        public String userName;
        public String password;
        public String userRole;
        public int status;
    }
}
