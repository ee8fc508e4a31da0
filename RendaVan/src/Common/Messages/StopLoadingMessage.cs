/*
 * Message holding only a System.Type, with no text or instance.
 */
namespace RendaVan.Common.Messages
{
    using System;

    public class StopLoadingMessage
    {
        public Type ViewModelType { get; set; }
    }
}
