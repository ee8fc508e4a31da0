namespace Elicit.Common.Portable.Model
{
    /// <summary>
    /// Marks an outgoing message type T; its [EndPointUrl] gives the path it is sent to.
    /// </summary>
    public interface IOutgoingMessage<T>
    {
    }
}
