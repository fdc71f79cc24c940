namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class categoryVO : baseVO {
        private string categoryClassField;
        private string categoryCodeField;
        private int categoryIdField;
        private bool categoryIdFieldSpecified;
        private string categoryNameField;
        private bool deleteFlagField;
        private string descriptionField;
        private string parentCategoryCodeField;
        private int parentCategoryIdField;
        private bool parentCategoryIdFieldSpecified;
        private string parentCategoryNameField;
        private int sortOrderField;
        private bool sortOrderFieldSpecified;
        private int totalPagesField;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string categoryClass {
            get { return categoryClassField; }
            set { categoryClassField = value; RaisePropertyChanged("categoryClass"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string categoryCode {
            get { return categoryCodeField; }
            set { categoryCodeField = value; RaisePropertyChanged("categoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int categoryId {
            get { return categoryIdField; }
            set { categoryIdField = value; RaisePropertyChanged("categoryId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool categoryIdSpecified {
            get { return categoryIdFieldSpecified; }
            set { categoryIdFieldSpecified = value; RaisePropertyChanged("categoryIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string categoryName {
            get { return categoryNameField; }
            set { categoryNameField = value; RaisePropertyChanged("categoryName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string parentCategoryCode {
            get { return parentCategoryCodeField; }
            set { parentCategoryCodeField = value; RaisePropertyChanged("parentCategoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public int parentCategoryId {
            get { return parentCategoryIdField; }
            set { parentCategoryIdField = value; RaisePropertyChanged("parentCategoryId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool parentCategoryIdSpecified {
            get { return parentCategoryIdFieldSpecified; }
            set { parentCategoryIdFieldSpecified = value; RaisePropertyChanged("parentCategoryIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string parentCategoryName {
            get { return parentCategoryNameField; }
            set { parentCategoryNameField = value; RaisePropertyChanged("parentCategoryName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int sortOrder {
            get { return sortOrderField; }
            set { sortOrderField = value; RaisePropertyChanged("sortOrder"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool sortOrderSpecified {
            get { return sortOrderFieldSpecified; }
            set { sortOrderFieldSpecified = value; RaisePropertyChanged("sortOrderSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public int totalPages {
            get { return totalPagesField; }
            set { totalPagesField = value; RaisePropertyChanged("totalPages"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public System.DateTime updateDate {
            get { return updateDateField; }
            set { updateDateField = value; RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified {
            get { return updateDateFieldSpecified; }
            set { updateDateFieldSpecified = value; RaisePropertyChanged("updateDateSpecified"); }
        }
    }
}
