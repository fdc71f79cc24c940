namespace BriviRen.WSProxy.WcfCustomerService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public class typeVO : baseVO {
        private string codeField;
        private string enNameField;
        private int idField;
        private bool idFieldSpecified;
        private string nameField;
        private string noteField;
        private int sortOrderField;
        private string typeClassField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string code {
            get { return codeField; }
            set { codeField = value; RaisePropertyChanged("code"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string enName {
            get { return enNameField; }
            set { enNameField = value; RaisePropertyChanged("enName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int id {
            get { return idField; }
            set { idField = value; RaisePropertyChanged("id"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool idSpecified {
            get { return idFieldSpecified; }
            set { idFieldSpecified = value; RaisePropertyChanged("idSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string name {
            get { return nameField; }
            set { nameField = value; RaisePropertyChanged("name"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int sortOrder {
            get { return sortOrderField; }
            set { sortOrderField = value; RaisePropertyChanged("sortOrder"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string typeClass {
            get { return typeClassField; }
            set { typeClassField = value; RaisePropertyChanged("typeClass"); }
        }
    }
}
