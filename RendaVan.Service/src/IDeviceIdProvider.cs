/*
 * Declares a parameterless call that returns the device identifier as a string.
 */
namespace RendaVan.Service
{
    public interface IDeviceIdProvider
    {
        string GetId();
    }
}
