/*
 * Request and response messages for reading a customer's package and features and for replacing
 * them.
 */
using LanroNor.Common.Exodus;

namespace LanroNor.Common
{
    /// <summary>
    /// Reply to GetFeaturesRequest carrying the package and its enabled feature flags.
    /// </summary>
    public class GetFeaturesResponse : Response
    {
        public Package Package { get; set; }
        public Features Features { get; set; }
    }
    /// <summary>
    /// Asks for the package and features of one customer; the id is fixed at construction.
    /// </summary>
    public class GetFeaturesRequest : Request<GetFeaturesResponse>
    {
        public int CustomerId { get; }
        public GetFeaturesRequest(int customerId)
        {
            CustomerId = customerId;
        }
    }
    /// <summary>
    /// Stores a package together with an explicit flag set for a customer and is answered with
    /// OkResponse.
    /// </summary>
    public class SetPackageAndFeaturesRequest : Request<OkResponse>
    {
        public int CustomerId { get; }
        public Package Package { get; set; }
        public Features Features { get; set; }
        public SetPackageAndFeaturesRequest(int customerId, Package package, Features features)
        {
            CustomerId = customerId;
            Package = package;
            Features = features;
        }
    }
}
