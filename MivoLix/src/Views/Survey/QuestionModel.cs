using System.Linq;
using Caliburn.Micro;
using BriviRen.Transformer.Survey;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// One question row of the survey being built: the questions to pick from, the picked one,
    /// the row's 1-based position (Code) and whether the row offers Add and Delete.
    /// </summary>
    public class QuestionModel : PropertyChangedBase
    {
        private BindableCollection<QuestionDTO> dataSource;
        private QuestionDTO questionDto;
        private int code;
        private bool allowAdd;
        private bool allowDelete;

        public BindableCollection<QuestionDTO> DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                NotifyOfPropertyChange(() => DataSource);
            }
        }

        /// <summary>
        /// The question picked in this row; null until one is picked.
        /// </summary>
        public QuestionDTO QuestionDto
        {
            get { return questionDto; }
            set
            {
                questionDto = value;
                NotifyOfPropertyChange(() => QuestionDto);
                NotifyOfPropertyChange(() => QuestionID);
            }
        }

        /// <summary>
        /// The id of the picked question. Setting it picks the question of that id from
        /// DataSource (none when DataSource does not hold it), so DataSource is set first.
        /// </summary>
        public long QuestionID
        {
            get { return questionDto != null && questionDto.QuestionId.HasValue ? questionDto.QuestionId.Value : 0; }
            set
            {
                QuestionDto = dataSource == null ? null : dataSource.FirstOrDefault(x => x.QuestionId == value);
            }
        }

        public int Code
        {
            get { return code; }
            set
            {
                code = value;
                NotifyOfPropertyChange(() => Code);
            }
        }

        public bool AllowAdd
        {
            get { return allowAdd; }
            set
            {
                allowAdd = value;
                NotifyOfPropertyChange(() => AllowAdd);
            }
        }

        public bool AllowDelete
        {
            get { return allowDelete; }
            set
            {
                allowDelete = value;
                NotifyOfPropertyChange(() => AllowDelete);
            }
        }
    }
}
