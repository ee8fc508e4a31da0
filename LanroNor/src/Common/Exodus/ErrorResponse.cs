/*
 * A Response that carries an error message; only the two-argument constructor links it to the
 * request it answers through RequestId.
 */
namespace LanroNor.Common.Exodus
{
    public class ErrorResponse : Response
    {
        public string ErrorMessage { get; }

        public ErrorResponse(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public ErrorResponse(Request responseTo, string errorMessage)
            : base(responseTo)
        {
            ErrorMessage = errorMessage;
        }
    }
}
