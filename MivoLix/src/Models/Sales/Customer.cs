/*
 * Customer record: a Person with a phone number and a type, both plain auto-properties.
 */
using System;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace MivoLix.Models.Sales
{
    public class Customer : Person
    {
        #region Constructors
        /// <summary>
        /// The only constructor; it passes the ToStringProperty choice to Person unchanged.
        /// </summary>
        public Customer(ToStringProperty p_ToStringProperty) : base(p_ToStringProperty) { }
        #endregion

        #region Member Variables
       
        /// <summary>
        /// Phone number
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// Customer type
        /// </summary>
        public string Type { get; set; }
        #endregion

    }
}
