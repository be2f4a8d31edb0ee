/*
 * Exception type that adds only a message-only constructor.
 */
using System;

namespace App.Validation
{
    public sealed class CatalogException : Exception
    {
        public CatalogException(string message) : base(message)
        {
        }
    }
}
