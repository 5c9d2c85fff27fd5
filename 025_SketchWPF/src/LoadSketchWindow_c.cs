/*
 * Declares LoadSketchWindow_c, an empty class with no fields, methods or behavior.
 */
using CoreInterface;
using DveSupport;
using UiBase;

namespace SketchWPF
{
    public class LoadSketchWindow_c
    {

    }
}
