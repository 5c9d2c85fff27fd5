/*
 * Declares a class whose only member is a private integer field.
 */
using DveSupport;

namespace SketchWPF
{
    public class LoadSketchWpfHelper_c
    {
        private int foo;
    }
}
