using System;
using System.ServiceModel;

namespace BelnezoService
{
    /// <summary>
    /// Simple service that meshes a body
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, Namespace = "http://BelnezoService")]
    public interface ISimpleMeshBody
    {
        /// <summary>
        /// SessionMode.Required means only session-capable bindings can expose this contract.
        /// </summary>
        [OperationContract]
        SimpleMeshResponse Mesh(String part);
    }
}
