/*
 * Plain pair of strings: a type's full name and a payload.
 */
namespace LanroNor.Common.Exodus.Framework
{
    public class ExodusProtocolMessage
    {
        public string TypeFullName { get; set; }
        public string Payload { get; set; }
    }
}
