/*
 * Builds one survey question for display: a numbered caption and, below it, a control for each of
 * its answers, pre-filled from earlier results when those are given. Single-choice answers become
 * SingleResponse controls and multiple-choice answers become MultiResponse controls, all added to
 * the response panel; answers of any other type get no control. GetQuestionResponse later walks
 * that panel and gathers the answers the user chose.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BriviRen.Common.Survey;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfSurveyService;


namespace BriviRen.UserCtrls.Survey
{
    /// <summary>
    /// Interaction logic for Question.xaml
    /// </summary>
    public partial class Question : QuestionTemplate
    {
        private Nullable<long> id;

        /// <summary>
        /// Copied from the DTO in the constructor; the parameterless constructor leaves it null.
        /// </summary>
        public Nullable<long> QuestionId {
            get { return id; }
            set { id = value; }
        }

        public Question()
        {
            InitializeComponent();
        }

        public Question(QuestionDTO dto, int index, Dictionary<long, surveyResultDetailVO> surveyResults)
        {
            InitializeComponent();
            // For index 3 and description "Colour?" the caption is "3. Colour?"; the same text is
            // passed to each SingleResponse.
            string questionText = index + ". " + dto.Description;
            desription.Text = questionText;
            QuestionId = dto.QuestionId;
            if (dto.ResponseDTOs != null)
            {
                foreach (ResponseDTO responseDTO in dto.ResponseDTOs)
                {
                    if (responseDTO.ResponseType == BriviRen.Framework.Constants.RESPONSE_TYPE_SINGE)
                    {
                        ResponseTemplate responseTemplate = new SingleResponse(responseDTO, questionText);
                        // surveyResults is keyed by response id; a null map or a missing id leaves
                        // the control unfilled.
                        if (surveyResults != null)
                        {
                            surveyResultDetailVO result;
                            if (surveyResults.ContainsKey(responseDTO.ResponseId.Value))
                            {
                                result = surveyResults[(long)responseDTO.ResponseId];
                                // An answer with no label that takes input is filled as free text
                                // in descriptionMulti without checking its radio button; any other
                                // saved answer is checked and its text goes to description.
                                if (String.IsNullOrEmpty(responseDTO.Description) && responseDTO.InputFlag)
                                {
                                    (responseTemplate as SingleResponse).descriptionMulti.Text = result.description;
                                }
                                else
                                {
                                    (responseTemplate as SingleResponse).radionGroup.IsChecked = true;
                                    (responseTemplate as SingleResponse).description.Text = result.description;
                                }
                            }
                        }
                        response.Children.Add(responseTemplate);
                    }
                    // Tested separately rather than with else, so a type matching neither constant
                    // adds nothing.
                    if (responseDTO.ResponseType == BriviRen.Framework.Constants.RESPONSE_TYPE_MULTIPLE)
                    {
                        ResponseTemplate responseTemplate = new MultiResponse(responseDTO);
                        if (surveyResults != null)
                        {
                            surveyResultDetailVO result;
                            if (surveyResults.ContainsKey(responseDTO.ResponseId.Value))
                            {
                                // Checking the box sets isChoose, so the earlier answer is
                                // returned again with its text.
                                result = surveyResults[(long)responseDTO.ResponseId];
                                (responseTemplate as MultiResponse).cbx.IsChecked = true;
                                (responseTemplate as MultiResponse).mtl_description.Text = result.description;
                            }
                        }
                        response.Children.Add(responseTemplate);
                    }


                }
            }
        }

        /// <summary>
        /// Walks the panel's children in order and keeps only non-null response objects, so
        /// unchosen answers and children that are not templates are left out.
        /// </summary>
        public List<ResponseDTO> GetQuestionResponse()
        {
            List<ResponseDTO> responsesDTO = new List<ResponseDTO>();
            foreach (Control control in this.response.Children)
            {
                if (control is ResponseTemplate)
                {
                    // This local named response is the template, not the panel field of the same
                    // name that the loop walks.
                    ResponseTemplate response = control as ResponseTemplate;
                    ResponseDTO responseDTO = null;
                    if (response is SingleResponse)
                    {
                        responseDTO = (response as SingleResponse).getResponseObject();
                    }
                    else if (response is MultiResponse)
                    {
                        responseDTO = (response as MultiResponse).getResponseObject();
                    }
                    if (responseDTO != null)
                    {
                        responsesDTO.Add(responseDTO);
                    }

                }
            }
            return responsesDTO;
        }
    }
}
