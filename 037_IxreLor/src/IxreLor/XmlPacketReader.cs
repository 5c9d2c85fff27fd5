/*
 * An XmlTextReader over a stream that also carries a native model pointer. SerializePacket creates
 * it with the request's model, and Model exposes that pointer.
 */
using System.Reflection;
using System.Xml;
using IxreLor;
namespace IxreLor
{
    [DefaultMember("Item")]
    internal class XmlPacketReader : XmlTextReader
    {
        private unsafe moModel_c *m_model;
        

        public unsafe XmlPacketReader(System.IO.Stream fs, moModel_c *model) : base(fs)
        {
            m_model = model;
        }

        public unsafe moModel_c *Model
        {
            get { return m_model; }
        }
    }
}
