/*
 * Empty class; its only member is a constructor that does nothing.
 */
namespace SketchUI
{
  public class LoadSketchUi_c
  {
    public LoadSketchUi_c()
    {
    }
  }
}
