/*
 * Declares a coupler that receives a profile request as its sketch.
 */
namespace IxreLor
{
	public interface ISketchCoupler
	{
		void setSketch (ProfileRequest_c request);
    }
}
