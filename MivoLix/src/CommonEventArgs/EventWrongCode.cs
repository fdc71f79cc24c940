/*
 * Event arguments holding one code string, set once at construction and read through a get-only
 * property.
 */
using System;

namespace MivoLix.CommonEventArgs
{
    public class EventWrongCode : EventArgs
    {
        private string m_strCode = "";

        public EventWrongCode(string p_strCode)
        {
            m_strCode = p_strCode;
        }

        public string GetWrongCode
        {
            get { return m_strCode; }
        }
    }
}
