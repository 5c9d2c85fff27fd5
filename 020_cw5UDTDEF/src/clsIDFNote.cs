/*
 * Holds one text note with its position, text height, length and filter status.
 */
namespace cw5UDTDEF
{
    [System.Serializable()]
    public class clsIDFNote
    {
        public double Xpos;
        public double Ypos;
        public double Height;
        public double Length;
        public string Text;
        public byte FilterStatus;
    }
}
