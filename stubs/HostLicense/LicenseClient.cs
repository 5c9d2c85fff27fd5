// Stands in for the host CAD program's licence service. The service is not here: the client
// connects, but every checkout is refused.
namespace BelnezoLicensing
{
    public class LicenseClient
    {
        /// <summary>
        /// Connects to the licence service; the stand-in has nothing to connect to and succeeds.
        /// </summary>
        public bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Asks for a licence of the named product feature. Always refused.
        /// </summary>
        public bool Checkout(string sFeature)
        {
            return false;
        }
    }
}
