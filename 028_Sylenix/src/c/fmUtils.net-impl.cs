/*
 * Declares a serializable exception with a parameterless constructor and the protected constructor
 * that deserialization calls.
 */
using System;

using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace c
{
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(
            SerializationInfo info,
            StreamingContext context
            )
            : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
