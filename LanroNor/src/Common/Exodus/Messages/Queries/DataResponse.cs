/*
 * Generic Response that carries one value of any type in Data.
 */
namespace LanroNor.Common.Exodus.Messages.Queries
{
    public class DataResponse<TData> : Response
    {
        public TData Data { get; set; }
    }
}
