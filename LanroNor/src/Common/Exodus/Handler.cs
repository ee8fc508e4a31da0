/*
 * HandleImpl is the non-generic entry point; the generic subclass casts the request to TRequest,
 * awaits the typed Handle and returns its result as a Response.
 */
using System.Threading.Tasks;

namespace LanroNor.Common.Exodus
{
    public abstract class Handler
    {
        public abstract Task<Response> HandleImpl(Request request);

        protected Handler()
        {
        }
    }

    public abstract class Handler<TRequest, TResponse> : Handler
        where TRequest : Request<TResponse>
        where TResponse : Response
    {
        public override async Task<Response> HandleImpl(Request request)
        {
            // A request that is not a TRequest throws InvalidCastException here.
            return (Response) await Handle((TRequest) request);
        }

        public abstract Task<TResponse> Handle(TRequest request);
    }
}
