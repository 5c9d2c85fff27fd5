/*
 * Abstract constraint base whose subclasses answer IsCollinear, a yes-or-no check marshalled as
 * one byte.
 */
using System.Runtime.InteropServices;

namespace IxreLor
{
    public abstract class CollinearContraint_c : ModelRefConstraint_c
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsCollinear();

        public CollinearContraint_c()
        {
        }
    }
}
