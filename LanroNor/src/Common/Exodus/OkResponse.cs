/*
 * Empty success reply; pass the request to link the reply to it through RequestId.
 */
namespace LanroNor.Common.Exodus
{
    public class OkResponse : Response
    {
        public OkResponse()
        {
        }

        public OkResponse(Request responseTo)
            : base(responseTo)
        {
        }
    }
}
