/*
 * Displays one survey response option and reports what the user entered. The constructor picks the
 * layout from the response data: either a multi-line free-text box, or a radio button labelled
 * with the description plus an optional single-line box. Checking the radio button flips the
 * chosen flag, and the result methods use that flag to decide which text box supplies the answer.
 */
using BriviRen.Common.Survey;
using BriviRen.Transformer.Survey;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls.Survey
{
    /// <summary>
    /// SingleResponse.xaml の相互作用ロジック
    /// </summary>
    public partial class SingleResponse : ResponseTemplate
    {
        bool isChoose;
        ResponseDTO answere;

        public SingleResponse()
        {
            InitializeComponent();
        }

        public SingleResponse(ResponseDTO responseDTO, string groupName)
        {
            InitializeComponent();

            answere = responseDTO;

            // A response with no description but with input allowed is a pure free-text answer, so
            // only the multi-line box appears and no radio button is shown.
            if (string.IsNullOrEmpty(responseDTO.Description) && responseDTO.InputFlag == true)
            {
                descriptionMulti.Visibility = Visibility.Visible;
            }
            else
            {
                if (!string.IsNullOrEmpty(responseDTO.Description))
                {
                    radionGroup.Visibility = Visibility.Visible;
                    radionGroup.Content = responseDTO.Description;
                    radionGroup.GroupName = groupName;
                }

                if (responseDTO.InputFlag == true)
                {
                    description.Visibility = Visibility.Visible;
                }
            }
        }

        public override bool isCheck()
        {
            return this.isChoose;
        }

        public override string GetResult()
        {
            string result = "";

            if (this.isChoose)
            {
                // When chosen, the result is the response id and the single-line text joined by a
                // colon, so id 7 with an empty box gives "7:".
                result = String.Format("{0}:{1}", answere.ResponseId, description.Text);
            }
            else
            {
                // When not chosen, the multi-line box is used only if it has text; otherwise the
                // result stays the empty string.
                if (!string.IsNullOrEmpty(descriptionMulti.Text))
                {
                    result = String.Format("{0}:{1}", answere.ResponseId, descriptionMulti.Text);
                }
            }

            return result;
        }

        public ResponseDTO getResponseObject()
        {
            // The method returns null when the option is not chosen and the multi-line box is
            // empty.
            ResponseDTO dto = null;

            if (this.isChoose)
            {
                dto = new ResponseDTO();

                dto.ResponseId = answere.ResponseId;
                dto.Description = description.Text;
            }
            else
            {
                if (!string.IsNullOrEmpty(descriptionMulti.Text))
                {
                    dto = new ResponseDTO();

                    dto.ResponseId = answere.ResponseId;
                    dto.Description = descriptionMulti.Text;
                }
            }

            return dto;
        }

        public void SetGroupName(string group)
        {
            this.radionGroup.GroupName = group;
        }

        private void radionGroup_Checked(object sender, RoutedEventArgs e)
        {
            // Every Checked event flips the flag instead of setting it to true.
            isChoose = !isChoose;
        }
    }
}
