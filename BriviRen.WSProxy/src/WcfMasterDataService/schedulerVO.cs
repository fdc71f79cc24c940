namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class schedulerVO : baseVO {
        private string configKeyField;
        private extraInfoSchedulerVO[] extraInfoSchedulerVOsField;
        private bool runableField;
        private runningTimeVO[] runningTimeVOsField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string configKey {
            get { return configKeyField; }
            set { configKeyField = value; RaisePropertyChanged("configKey"); }
        }

        [System.Xml.Serialization.XmlElement("extraInfoSchedulerVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public extraInfoSchedulerVO[] extraInfoSchedulerVOs {
            get { return extraInfoSchedulerVOsField; }
            set { extraInfoSchedulerVOsField = value; RaisePropertyChanged("extraInfoSchedulerVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public bool runable {
            get { return runableField; }
            set { runableField = value; RaisePropertyChanged("runable"); }
        }

        [System.Xml.Serialization.XmlElement("runningTimeVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public runningTimeVO[] runningTimeVOs {
            get { return runningTimeVOsField; }
            set { runningTimeVOsField = value; RaisePropertyChanged("runningTimeVOs"); }
        }
    }
}
