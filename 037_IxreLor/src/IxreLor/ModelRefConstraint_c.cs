/*
 * Root of the constraint classes. It holds a failure status that starts as Ok and that only
 * derived classes can change, through the protected setter. Callers read the status through
 * FailureType.
 */
namespace IxreLor
{
    public abstract class ModelRefConstraint_c
    {
        // Fields
        private ModelRefConstraint_c.FailureType_e m_failureType;

        // Methods
        public ModelRefConstraint_c()
        {
            // Ok has value 0, so this matches the field's default but states the starting status
            // explicitly.
            this.m_failureType = FailureType_e.Ok;
        }

        // Properties
        public ModelRefConstraint_c.FailureType_e FailureType
        {
            get
            {
                return this.m_failureType;
            }
            protected set
            {
                this.m_failureType = value;
            }
        }

        // Nested Types
        public enum FailureType_e
        {
            // Fields
            Ok = 0,
            eUninitialized = 1,
            eInsufficientData = 2,
            eBadData = 3,
        }
    }
}
