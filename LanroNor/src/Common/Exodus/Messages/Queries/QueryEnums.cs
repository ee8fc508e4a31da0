/*
 * Filter comparison operators and the And/Or joiner for paged list queries. Both enums take
 * implicit values starting at 0.
 */
namespace LanroNor.Common.Exodus.Messages.Queries
{
    public enum PagedListParamOperator
    {
        IsLessThan,
        IsLessThanOrEqualTo,
        IsEqualTo,
        IsNotEqualTo,
        IsGreaterThanOrEqualTo,
        IsGreaterThan,
        StartsWith,
        EndsWith,
        Contains,
        IsContainedIn,
        DoesNotContain,
    }

    public enum PagedListParamLogicalOperator
    {
        And, 
        Or,
    }
}
