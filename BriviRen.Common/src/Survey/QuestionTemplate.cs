/*
 * Empty ContentControl subclass whose constructor only calls the base constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Common.Survey
{
    public class QuestionTemplate : ContentControl
    {
        public QuestionTemplate() : base()
        {
            
        }
    }
}
