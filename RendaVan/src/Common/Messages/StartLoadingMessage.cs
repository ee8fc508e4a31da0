/*
 * Message that pairs a loading text with a System.Type rather than a view model instance.
 */
namespace RendaVan.Common.Messages
{
    using System;

    public class StartLoadingMessage
    {
        public string LoadingText { get; set; }

        public Type ViewModelType { get; set; }
    }
}
