/*
 * Exposes a meshing operation and a sweep operation as a service that keeps a single instance and
 * serves one call at a time. Each operation opens a document through the IxreLor library, fills a
 * request packet, applies it, and copies the results into a data-contract response. Every response
 * derives from ServiceResponse, so callers check Success and ExceptionString the same way. Any
 * exception is caught and returned as text instead of being thrown to the client.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;


namespace BelnezoService
{
    /// <summary>
    /// Implementation of ISimpleMeshBody
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SimpleService : ISimpleMeshBody, ISimpleSweep
    {
        /// <summary>
        /// Static, so it is constructed once for the type, before either operation runs.
        /// </summary>
        static IxreLor.Initialize IxreLorInit = new IxreLor.Initialize();

        /// <summary>
        /// Simple service to mesh the bodies in a part; the response holds the last one meshed
        /// </summary>
        /// <param name="part">path to the document</param>
        /// <returns>contains display mesh faces, vertices, and view point to look at the body</returns>
        public SimpleMeshResponse Mesh(string part)
        {
            // Success is false by default, so a part with no bodies returns Success false with no
            // ExceptionString.
            SimpleMeshResponse response = new SimpleMeshResponse();
            try
            {
                // Open a model.
                IxreLor.DocRequest_c doc = new IxreLor.DocRequest_c(part);
                foreach (IxreLor.CoreBody_c body in doc.Model.Bodies)
                {
                    // A new request and mesh packet are built for each body, and each pass
                    // overwrites the response fields.
                    IxreLor.MeshRequest_c meshRequest = new IxreLor.MeshRequest_c(doc.Model);
                    IxreLor.MeshRequest_c.SimpleDisplayMesh_c mesh = new IxreLor.MeshRequest_c.SimpleDisplayMesh_c(body);
                    meshRequest.ApplyPacket(mesh, 0);

                    // Positions is a flat x,y,z sequence; for example, 9 values become 3 points,
                    // and any leftover values past a multiple of 3 are dropped.
                    int length = mesh.Positions.GetLength(0);
                    response.Points = new Point[length / 3];

                    for (int i = 0; i < length / 3; i++)
                    {
                        int index = i * 3;
                        // Point is a struct, so assigning through the array element writes
                        // straight into the stored value.
                        response.Points[i].X = mesh.Positions[index];
                        response.Points[i].Y = mesh.Positions[index + 1];
                        response.Points[i].Z = mesh.Positions[index + 2];
                    }

                    // The "as" cast gives null if the cloned object is not an int array.
                    response.Indices = mesh.TriangleIndices.Clone() as int[];

                    double[] bbox = mesh.BBox;
                    // Assumes bbox holds min x,y,z then max x,y,z; the result is the box diagonal,
                    // e.g. [0,0,0,2,4,4] gives sqrt(4+16+16) = 6.
                    double lengthBox = Math.Sqrt(Math.Pow(bbox[3] - bbox[0], 2) + Math.Pow(bbox[4] - bbox[1], 2) + Math.Pow(bbox[5] - bbox[2], 2));

                    // X and Y are the box midpoints, and Z is eight diagonals out, not offset by
                    // the box centre; for the box above this gives (1, 2, 48).
                    response.ViewPoint = new Point(bbox[3] - (bbox[3] - bbox[0]) / 2, bbox[4] - (bbox[4] - bbox[1]) / 2, 8.0 * lengthBox);
                    // Takes the text after the last backslash, so "C:\parts\a.sldprt" gives
                    // "a.sldprt"; with no backslash, LastIndexOf returns -1 and the whole string
                    // is kept.
                    response.Name = part.Substring(part.LastIndexOf('\\') + 1);
                    response.Success = true;
                }

                doc.Close();
            }
            catch (Exception ex)
            {
                response.ExceptionString = ex.ToString();
            }
            
            return response;
        }
        /// <summary>
        /// Service to create a sweep
        /// </summary>
        /// <param name="templateDoc">SolidWorks part.</param>
        /// <param name="profilePackage">Profile package.</param>
        /// <param name="guidePackage">Guide package.</param>
        /// <param name="createThinSweep">Create thin sweep if true.</param>
        /// <param name="wallThickness">Thickness.</param>
        /// <returns>Sweep body built</returns>
        public SimpleSweepResponse CreateSweep(string templateDoc, string profilePackage, string guidePackage, bool createThinSweep, double wallThickness)
        {
            SimpleSweepResponse response = new SimpleSweepResponse();
            try
            {
                IxreLor.DocRequest_c doc = new IxreLor.DocRequest_c(templateDoc);
                IxreLor.CreateSweepRequest_c CreateSweepRequest =
                    new IxreLor.CreateSweepRequest_c(doc.Model);

                // The inputs are carried to the library only through this packet, which the
                // request reads when applied.
                IxreLor.CreateSweepRequest_c.CreateSweepPacket_c packet = new IxreLor.CreateSweepRequest_c.CreateSweepPacket_c();

                packet.SectionProfilePackage = profilePackage;

                packet.PathProfilePackage = guidePackage;

                packet.CreateThinSweep = createThinSweep;

                packet.WallThickness = wallThickness;

                CreateSweepRequest.ApplyPacket(packet, 0);

                doc.Close();
                // The outputs are read from the packet after the document is closed.
                response.SweepPacket = packet.SweepBodyPackage;
                response.ErrorID = packet.ErrorID;
                // Success only means no exception was thrown, so callers must also check ErrorID.
                response.Success = true;
            }
            catch (Exception ex)
            { response.ExceptionString = ex.ToString(); }

            return response;
        }
    }

    #region Data Contracts

    #region Points

    /// <summary>
    /// x,y,z point
    /// </summary>
    [DataContract]
    public struct Point
    {
        /// <summary>
        /// Exposed as public fields marked DataMember, so X, Y and Z are serialized directly.
        /// </summary>
        [DataMember]
        public double X;
        [DataMember]
        public double Y;
        [DataMember]
        public double Z;
        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }


    #endregion

    [DataContract]
    public class SimpleMeshResponse: ServiceResponse
    {
        int[] m_indices;
        Point[] m_points;
        string m_name;
        Point m_viewPoint;

        [DataMember]
        public int[] Indices
        {
            get { return m_indices; }
            set { m_indices = value; }
        }

        [DataMember]
        public Point[] Points
        {
            get { return m_points; }
            set { m_points = value; }
        }
        
        [DataMember]
        public Point ViewPoint
        {
            get { return m_viewPoint; }
            set { m_viewPoint = value; }
        }

        [DataMember]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }

    /// <summary>
    /// Base type for both responses, holding the success flag and the text of any caught exception.
    /// </summary>
    [DataContract]
    public class ServiceResponse
    {
        bool m_success;
        string m_exceptionString;

        [DataMember]
        public bool Success
        {
            get { return m_success; }
            set { m_success = value;}
        }

        [DataMember]
        public string ExceptionString
        {
            get { return m_exceptionString; }
            set { m_exceptionString = value; }
        }
    }

    /// <summary>
    /// SweepPacket holds the built sweep body exactly as the library returns it as a string.
    /// </summary>
    [DataContract]
    public class SimpleSweepResponse: ServiceResponse
    {
        string m_sweepPacket;
        int m_errorID;

        [DataMember]
        public string SweepPacket
        {
            get { return m_sweepPacket; }
            set { m_sweepPacket = value; }
        }

        [DataMember]
        public int ErrorID
        {
            get { return m_errorID; }
            set { m_errorID = value; }
        }
    }

    #endregion
}
