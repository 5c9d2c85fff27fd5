/*
 * Bundles a request, a data packet, a property and a near point, and on construction may write the
 * point into the packet through that property.
 */
using IxreLor;

using System.Reflection;

namespace CmdInterface
{
    public class SubmittableContext_c
    {
        private Request_c m_request;
        private DataPacket_c m_packet;
        private PropertyInfo m_propertyInfo;
        private CorePoint_s m_nearPoint;

		public SubmittableContext_c (Request_c request, DataPacket_c packet, PropertyInfo info, CorePoint_s nearPoint)
		{
            m_request = request;
			m_packet = packet;
			m_propertyInfo = info;
			m_nearPoint = nearPoint;

            if (info != null)
            {
			    MethodInfo si = info.GetSetMethod();

			    // The setter runs only when the property was reflected from exactly the packet's
			    // runtime type, so a property taken from a base type skips it.
			    if (si.ReflectedType == packet.GetType())
				    si.Invoke(packet, new object[] {nearPoint});
            }
		}

		public Request_c Request
		{
			get { return m_request; }
		}

		public DataPacket_c Packet
		{
			get { return m_packet; }
		}

		public PropertyInfo Property
		{
			get { return m_propertyInfo; }
		}

		public CorePoint_s NearPoint
		{
			get { return m_nearPoint; }
		}
	}
}
