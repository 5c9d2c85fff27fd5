/*
 * Defines a WCF service contract with one operation that returns a SimpleSweepResponse from
 * string, flag and thickness inputs.
 */
using System.ServiceModel;

namespace BelnezoService
{
    /// <summary>
    /// SessionMode.Required makes the service host reject bindings that cannot carry sessions.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, Namespace = "http://BelnezoService")]
    public interface ISimpleSweep
    {
        [OperationContract]
        SimpleSweepResponse CreateSweep(string templateDoc, string ProfilePackage, string guidePackage, bool createThinSweep, double wallThickness);
    }
}
