/*
 * Contract for storing and retrieving one vendor configuration object.
 */
namespace Minolor.VideoInfra.Interfaces
{
    public interface IVendorConfiguration
    {
        void SetConfiguration(Models.VendorCofiguration config);

        Models.VendorCofiguration GetConfiguration();
    }
}
