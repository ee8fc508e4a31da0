/*
 * Generic base that binds a request to its response type for handlers.
 */
namespace LanroNor.Common.Exodus
{
    public abstract class Request<TResponse>: Request
        where TResponse : Response
    {
        protected Request()
        {
        }
    }
}
