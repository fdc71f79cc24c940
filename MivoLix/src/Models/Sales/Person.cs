/*
 * Person record holding a code, a name and a display text, where ToString returns the display
 * text. Two constructors build it from a staff database row or a staff service object and format
 * both texts the same way.
 */
using System;
using System.Xml.Serialization;
using BriviRen.DBEntity;
using staffvo = BriviRen.WSProxy.WcfUserService.staffVO;

namespace MivoLix.Models.Sales
{
    public class Person
    {
        #region Member Variables
        /// <summary>
        /// Is Item Selected
        /// </summary>
        [XmlIgnore()]
        public bool IsSelected { get; set; }
       
        /// <summary>
        /// Filled by the two staff constructors. The other constructors leave it null until
        /// assigned, so ToString then returns null.
        /// </summary>
        public string DisplayText { get; set; }
               
        /// <summary>
        /// staff_code
        /// </summary>
        [XmlElement("Code")]
        public string Code { get; set; }
        /// <summary>
        /// staff_name
        /// </summary>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Holds the ToStringProperty given to the constructor, and Name otherwise.
        /// </summary>
        [XmlIgnore()]
        private ToStringProperty m_ToStringProperty = ToStringProperty.Name;
        #endregion

        #region Construtors
        public Person(ToStringProperty p_ToStringProperty) {
            m_ToStringProperty = p_ToStringProperty;
            this.IsSelected = false;
        }

        public Person() { 
            this.IsSelected = false;
        }

        public override string ToString()
        {
            return this.DisplayText;
        }
        #endregion
        #region Constructor using DAO
        public Person(staff_tbl staff) {
            this.Code = staff.staff_code;
            // Name is last name, a space, then first name. DisplayText is code, " - ", then name.
            // Example: code C1, last name L and first name F give Name "L F" and DisplayText "C1 -
            // L F".
            this.Name = String.Format("{0} {1}", staff.last_name, staff.first_name);
            this.DisplayText = String.Format("{0}{1}{2}", Code, " - ", Name);
        }
        #endregion
        #region Constructor using proxy
        public Person(staffvo staff) {
            // Same formatting as the staff_tbl constructor, read from the proxy object's fields.
            this.Code = staff.staffCode;
            this.Name = String.Format("{0} {1}", staff.lastName, staff.firstName);
            this.DisplayText = String.Format("{0}{1}{2}", Code, " - ", Name);
        }
        #endregion
    }
}
