/*
 * Holds a group entry: a code exposed through the Type property, a display name, and a checked
 * flag. The code and name are set by the constructor and can be changed later.
 */
using System;

namespace MivoLix.Views
{
    /// <summary>
    /// 記錄分組信息
    /// </summary>
    class TypeInfo
    {
        private string m_strCode;
        private string m_strName;
        private bool m_bChecked;


        /// <summary>
        /// 構造函數
        /// </summary>
        public TypeInfo(string strCode, string strName)
        {
            // Checked is not set here, so a new entry starts unchecked, the default value for
            // bool.
            m_strCode = strCode;
            m_strName = strName;
        }

        /// <summary>
        /// 設置是否被選擇
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_bChecked;
            }
            set
            {
                m_bChecked = value;
            }
        }

        /// <summary>
        /// 取得分組名稱
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        /// <summary>
        /// 取得分組序號
        /// </summary>
        public string Type
        {
            get
            {
                // Returns the code passed to the constructor as strCode; the property name Type
                // does not match the field it reads.
                return m_strCode;
            }
            set
            {
                m_strCode = value;
            }
        }

    }
}
