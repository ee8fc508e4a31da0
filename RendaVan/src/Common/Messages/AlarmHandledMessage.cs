/*
 * Empty message type with no members, so only its type carries meaning.
 */
namespace RendaVan.Common.Messages
{
    public class AlarmHandledMessage
    {
    }
}
