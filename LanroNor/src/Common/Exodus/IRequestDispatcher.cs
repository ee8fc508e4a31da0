/*
 * Dispatches a request and asynchronously returns the response type that request declares.
 */
using System.Threading.Tasks;

namespace LanroNor.Common.Exodus
{
    public interface IRequestDispatcher
    {
        Task<TResponse> Handle<TResponse>(Request<TResponse> request) where TResponse : Response;
    }
}
