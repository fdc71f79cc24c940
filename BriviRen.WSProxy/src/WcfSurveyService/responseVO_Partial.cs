namespace BriviRen.WSProxy.WcfSurveyService
{
    public partial class responseVO
    {
        /// <summary>
        /// Worksheet column given to this response by the survey export; kept on the client only,
        /// so it is never sent to or filled by the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ColumnIndex { get; set; }
    }
}
