/*
 * Declares three serializable exception types in namespace c. Inside this namespace the local name
 * Exception hides System.Exception, so every base type and parameter spells out System.Exception.
 * ModuleLoadExceptionHandlerException extends ModuleLoadException with a second, nested exception,
 * which it carries through serialization and prints after the primary one in ToString.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace c
{
    [Serializable]
    class Exception : System.Exception
    {
        protected Exception(
            SerializationInfo info,
            StreamingContext context
            )
            : base(info, context)
        {
        }

        public Exception(
            string message,
            System.Exception innerException)
            : base(message, innerException)
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    [Serializable]
    class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(
            SerializationInfo info,
            StreamingContext context
            )
            : base(info, context)
        {
        }

        public ModuleLoadException(
            string message,
            System.Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
            : base(message)
        {
        }
    }

    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The placeholders are {0} the exception type, {1} the message, {2} the inner exception
        /// and {3} the nested exception, with the last two each framed by start and end markers.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        System.Exception mNestedException;

        /// <summary>
        /// Reads the value stored under the key NestedException, which must stay identical to the
        /// key GetObjectData writes.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // Reconstitute the nested exception after deserialization.
            NestedException =
                (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(
            string message,
            System.Exception innerException,
            System.Exception nestedException)
            : base(message, innerException)
        {
            // Stored alongside innerException, which the base keeps as InnerException.
            NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return mNestedException;
            }
            set
            {
                mNestedException = value;
            }
        }

        public override string ToString()
        {
            // A missing inner or nested exception prints as empty text between its markers. For
            // example, with no nested exception both nested markers still appear with an empty
            // line between them.
            var innerExceptionString =
                InnerException != null ? InnerException.ToString() : string.Empty;

            var nestedExceptionString =
                NestedException != null ? NestedException.ToString() : string.Empty;

            return string.Format(formatString, GetType(), Message ?? string.Empty,
                innerExceptionString ?? string.Empty,
                nestedExceptionString ?? string.Empty);
        }


        /// <summary>
        /// The value is added with its type given as System.Exception, so the serialization
        /// constructor's cast accepts any exception subtype that was stored.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            // 1. Serialize the inherited fields.
            base.GetObjectData(info, context);

            // 2. Specifically take care of the nested exception object.
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
        }
    }
}
