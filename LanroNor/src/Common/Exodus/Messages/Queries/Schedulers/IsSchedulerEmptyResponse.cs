/*
 * Reply with a single flag, IsEmpty, that answers IsSchedulerEmptyRequest.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Schedulers
{
    public class IsSchedulerEmptyResponse : Response
    {
        public bool IsEmpty { get; set; }
    }
}
