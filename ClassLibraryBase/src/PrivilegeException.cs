/*
 * An exception type with an optional message, adding no members beyond Exception.
 */
using System;

namespace ClassLibraryBase
{
    public class PrivilegeException : Exception
    {
        public PrivilegeException()
        {
        }
        public PrivilegeException(string message) : base(message)
        {
        }
    }
}
