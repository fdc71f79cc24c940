/*
 * Adds a text ReturnType next to the generated int returnType; the two differ only in case and are
 * not linked.
 */
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class returnOrderDetailVO
    {
        private string _returnType;
        /// <summary>
        /// Left out of XML, so its value is never sent to or read from the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ReturnType
        {
            get { return this._returnType; }
            set
            {
                this._returnType = value;
                this.RaisePropertyChanged("ReturnType");
            }
        }
    }
}
