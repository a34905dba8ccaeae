/*
 * Defines exceptions for a C++ module that fails to load. ModuleLoadExceptionHandlerException
 * carries two causes: the primary one as InnerException and one that came after it as
 * NestedException. Its ToString lays both out in a fixed framed text. Its serialization
 * constructor and GetObjectData carry NestedException across serialization alongside the base
 * state.
 */
using System;

namespace c
{
    [Serializable]
    internal class Exception : System.Exception
    {
        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public Exception(string message)
            : base(message)
        {
        }

        protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Message text for a nested failure; it ends in a newline.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
            : base(message)
        {
        }

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private System.Exception nestedException;

        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Reads the value under the same nameof key that GetObjectData writes, so renaming the
            // property keeps both sides in step.
            this.NestedException = (System.Exception)info.GetValue(nameof(NestedException), typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return this.nestedException;
            }
            set
            {
                this.nestedException = value;
            }
        }

        public override string ToString()
        {
            string innerText;
            // A null InnerException, NestedException or Message becomes empty text instead of
            // ToString being called on null.
            if (InnerException != null)
                innerText = InnerException.ToString();
            else
                innerText = string.Empty;
            string nestedText;
            if (NestedException != null)
                nestedText = NestedException.ToString();
            else
                nestedText = string.Empty;
            string messageText;
            if (this.Message != null)
                messageText = this.Message;
            else
                messageText = string.Empty;
            // For example, message "load failed" with no inner exception and one nested error
            // gives: a newline, the type name, a colon and the message, then an empty primary
            // section, then the nested exception's text between its start and end markers.
            return string.Format(formatString, GetType(), messageText, innerText, nestedText);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored with the declared type System.Exception, which matches the type the
            // serialization constructor asks for.
            info.AddValue(nameof(NestedException), (object)NestedException, typeof(System.Exception));
        }
    }
}
