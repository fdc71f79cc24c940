/*
 * Holds four lists of survey-related rows read from or written to XML: customer calls, questions,
 * surveys and survey results. Each list is an untyped ArrayList, and its XmlArrayItem attribute
 * maps each child element to one concrete row type.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using BriviRen.DBEntity;
using BriviRen.Synchronizer.Serialization.Tables;
using BriviRen.Synchronizer.SyncTables.Tables;
using BriviRen.Framework;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable()]
    public class SurveyUpdateTables
    {
        /// <summary>
        /// The list starts empty, so a document without this element leaves an empty list instead
        /// of null.
        /// </summary>
        [XmlArray("CustomerCallingTbls")]
        [XmlArrayItem("CustomerCallingTbl", typeof(CustomerCallingTbl))]
        public ArrayList CustomerCallingTbls = new ArrayList();

        [XmlArray("QuestionTbls")]
        [XmlArrayItem("QuestionTbl", typeof(QuestionTbl))]
        public ArrayList QuestionTbls = new ArrayList();

        [XmlArray("SurveyTbls")]
        [XmlArrayItem("SurveyTbl", typeof(SurveyTbl))]
        public ArrayList SurveyTbls = new ArrayList();

        [XmlArray("SurveyResultTbls")]
        [XmlArrayItem("SurveyResultTbl", typeof(SurveyResultTbl))]
        public ArrayList SurveyResultTbls = new ArrayList();
    }
}
