/*
 * Adds text Status and Confirmer properties beside the generated int status and confirmerCode;
 * both are excluded from XML and only hold what callers set.
 */
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class returnOrderVO
    {
        private string _status;
        /// <summary>
        /// Nothing here derives this from the numeric status, so the two can disagree.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Status
        {
            get { return this._status; }
            set
            {
                this._status = value;
                // Notifies through the same PropertyChanged event as the generated properties.
                this.RaisePropertyChanged("Status");
            }
        }

        private string _confirmer;
        [System.Xml.Serialization.XmlIgnore]
        public string Confirmer
        {
            get { return this._confirmer; }
            set
            {
                this._confirmer = value;
                this.RaisePropertyChanged("Confirmer");
            }
        }
    }   
}
