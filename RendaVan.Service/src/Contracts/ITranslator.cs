/*
 * Declares a lookup returning display text for a given string key.
 */
namespace RendaVan.Service.Contracts
{
    public interface ITranslator
    {
        string GetString(string name);
    }
}
