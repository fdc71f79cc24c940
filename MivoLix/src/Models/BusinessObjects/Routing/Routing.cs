/*
 * A routing record holds one name; the list type fills itself with three fixed records on
 * construction.
 */
using System.Collections.Generic;

namespace MivoLix.Models.BusinessObjects.Routing
{
    internal class Routing
    {
        private string m_strDSRName;

        public Routing(string p_strDSRName)
        {
            m_strDSRName = p_strDSRName;
        }

        public string DSRName
        {
            get { return m_strDSRName; }
            set { m_strDSRName = value; }
        }
    }

    internal class RoutingList : List<Routing>
    {
        public RoutingList()
        {
            // Each new list starts with these three, in this order.
            Add(new Routing("Alex Morgan"));
            Add(new Routing("Jamie Carter"));
            Add(new Routing("Chris Parker"));
        }
    }

}
