/*
 * Supplies the help screen's texts as read-only properties, each looked up through Translator by a
 * fixed resource key on every read. Nothing is cached and no change notification is raised here,
 * so a bound view shows whatever text was current when it read the property.
 */
namespace RendaVan.Service.ViewModels
{
    public class HelpViewModel : BaseViewModel
    {
        #region String Properties
        /// <summary>
        /// Every getter follows this pattern; the key string must match a translation entry
        /// exactly, since the lookup is by name.
        /// </summary>
        public string Title
        {
            get
            {
                return Translator.GetString("HelpViewLabels_Title");
            }
        }

        public string QaLabel
        {
            get
            {
                return Translator.GetString("HelpViewLabels_QaLabel");
            }
        }

        public string GuideLabel
        {
            get
            {
                return Translator.GetString("HelpViewLabels_GuideLabel");
            }
        }

        public string SupportLabel
        {
            get
            {
                return Translator.GetString("HelpViewLabels_SupportLabel");
            }
        }

        public string InformationLabel
        {
            get
            {
                return Translator.GetString("HelpViewLabels_InformationLabel");
            }
        }

        public string Information
        {
            get
            {
                return Translator.GetString("HelpViewLabels_Information");
            }
        }

        public string Phone
        {
            get
            {
                return Translator.GetString("HelpViewLabels_Phone");
            }
        }

        /// <summary>
        /// Questions and answers pair by number, with keys under the HelpViewLabels_QandA_ prefix.
        /// </summary>
        public string QuestionOne
        {
            get { return Translator.GetString("HelpViewLabels_QandA_QuestionOne"); }
        }

        public string QuestionTwo
        {
            get { return Translator.GetString("HelpViewLabels_QandA_QuestionTwo"); }
        }

        /// <summary>
        /// The key uses "QuestionTree" as written, and AnswerTree does likewise, so the resource
        /// keys must carry the same spelling.
        /// </summary>
        public string QuestionTree
        {
            get { return Translator.GetString("HelpViewLabels_QandA_QuestionTree"); }
        }

        public string QuestionFour
        {
            get { return Translator.GetString("HelpViewLabels_QandA_QuestionFour"); }
        }

        public string AnswerOne
        {
            get { return Translator.GetString("HelpViewLabels_QandA_AnswerOne"); }
        }

        public string AnswerTwo
        {
            get { return Translator.GetString("HelpViewLabels_QandA_AnswerTwo"); }
        }

        public string AnswerTree
        {
            get { return Translator.GetString("HelpViewLabels_QandA_AnswerTree"); }
        }

        public string AnswerFour
        {
            get { return Translator.GetString("HelpViewLabels_QandA_AnswerFour"); }
        }
        #endregion
    }
}
