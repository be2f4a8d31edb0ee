using System;

namespace App.Validation
{
    public sealed class DefinitionException : Exception
    {
        /// <summary>
        /// Raised when a definition document or one of its values is invalid; only a message is kept.
        /// </summary>
        public DefinitionException(string message) : base(message)
        {
        }
    }
}
