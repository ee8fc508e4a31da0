/*
 * One FAQ entry: subject type, category text and body text.
 */
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    public class FAQDTO : BaseEntityDTO
    {
        public FAQSubjectType Subject { get; set; }
        public string Category { get; set; }
        public string Text { get; set; }
    }
}
