/*
 * Query asking whether a department's scheduler is empty between two DateTime bounds, all fixed at
 * construction; the reply's IsEmpty holds the answer.
 */
using System;

namespace LanroNor.Common.Exodus.Messages.Queries.Schedulers
{
    public class IsSchedulerEmptyRequest : Request<IsSchedulerEmptyResponse>
    {
        public int DepartmentId { get; }
        public DateTime From { get; }
        public DateTime To { get; }

        public IsSchedulerEmptyRequest(int departmentId, DateTime from, DateTime to)
        {
            DepartmentId = departmentId;
            From = from;
            To = to;
        }
    }
}
