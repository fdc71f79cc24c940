/*
 * Shows one multiple-choice survey answer as a check box with an optional text field, and reports
 * whether the answer is chosen and what was typed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BriviRen.Common.Survey;
using BriviRen.Transformer.Survey;

namespace BriviRen.UserCtrls.Survey
{
    /// <summary>
    /// Interaction logic for MultiResponse.xaml
    /// </summary>
    public partial class MultiResponse : ResponseTemplate
    {
        private Boolean isChoose = false;
        private ResponseDTO answere;

        public MultiResponse()
        {
            InitializeComponent();
        }

        public MultiResponse(ResponseDTO responseDTO)
        {
            InitializeComponent();
            this.answere = responseDTO;
            this.cbx.Content = responseDTO.Description;
            // When the answer takes no typed input the text field is hidden, yet GetResult and
            // getResponseObject still read its text.
            if (!responseDTO.InputFlag)
            {
                this.mtl_description.Visibility = Visibility.Hidden;
            }
        }

        public override bool isCheck()
        {
            return this.isChoose;
        }

        public override string GetResult()
        {
            string response = "";
            if (isChoose)
            {
                // For response id 7 with typed text "abc" this gives "7:abc"; an unchosen answer
                // gives an empty string.
                response = this.answere.ResponseId + ":" + this.mtl_description.Text;
            }
            return response;
        }

        private void cbx_Checked(object sender, RoutedEventArgs e)
        {
            // Flips the flag on each call rather than reading the box's IsChecked value.
            this.isChoose = !isChoose;
        }

        /// <summary>
        /// Returns a new DTO with the response id and the typed text as its description, or null
        /// when the answer is not chosen, which Question.GetQuestionResponse skips.
        /// </summary>
        public ResponseDTO getResponseObject()
        {
            ResponseDTO response = null;
            if (isChoose)
            {
                response = new ResponseDTO();
                response.ResponseId = this.answere.ResponseId;
                response.Description = this.mtl_description.Text;
            }
            return response;
        }
    }
}
