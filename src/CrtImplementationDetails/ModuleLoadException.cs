/*
 * Defines two serializable exceptions for a module that fails to load. The first carries only a
 * message and an optional inner exception. The subclass also keeps a second, nested exception that
 * was raised while the first was being handled. It writes that nested exception into the
 * serialization data under the key "NestedException" and reads it back in its deserializing
 * constructor, so both sides must use the same key. Its ToString lays out the type, message,
 * primary and nested exception text as one block with start and end markers around each exception.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
	/// <summary>
	/// Mixed-Mode assembly failed to load exception
	/// </summary>
	[Serializable]
    internal class ModuleLoadException : System.Exception
    {
		/// <summary>
		/// Ends with a newline, so any text appended after it begins on its own line.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load." + "\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Handler for primary mixed-mode assembly failed to load exception threw an unexpected exception while printing the exception
    /// </summary>
	[Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        System.Exception m_nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the same key that GetObjectData writes; renaming it on only one side would
            // lose the nested exception on a serialization round trip.
            NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return m_nestedException;
            }
            set
            {
                m_nestedException = value;
            }
        }

        public override string ToString()
        {
            string innerMessage;
            string nestedMessage;

            if (this.InnerException != null)
            {
                innerMessage = this.InnerException.ToString();
            }
            else
            {
                innerMessage = System.String.Empty;
            }
            if (this.NestedException != null)
            {
                nestedMessage = this.NestedException.ToString();
            }
            else
            {
                nestedMessage = System.String.Empty;
            }
            // A missing exception or message becomes empty text, so the markers are still printed.
            // For example, with no inner exception, the primary block shows its start and end
            // lines with an empty line between them.
            return string.Format(ModuleLoadExceptionHandlerException.formatString, this.GetType(), this.Message != null ? this.Message : string.Empty, innerMessage != null ? innerMessage : string.Empty, nestedMessage != null ? nestedMessage : string.Empty);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored with the declared type System.Exception, which matches the type requested and
            // cast in the deserializing constructor.
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }
    }
}
