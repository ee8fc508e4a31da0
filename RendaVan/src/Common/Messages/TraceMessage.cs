/*
 * Message holding an on/off flag and an integer interval, with no unit stated in the code.
 */
namespace RendaVan.Common.Messages
{
    public class TraceMessage
    {
        public bool IsActive { get; set; }

        public int Interval { get; set; }
    }
}
