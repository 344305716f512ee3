/*
 * Exception thrown when Excel or JalviTo is running while a metadata package is being installed.
 */
using System;

namespace JalviTo.Updater.Exceptions
{
    public class ProcessActiveException : Exception
    {
        public ProcessActiveException(string message) : base(message)
        {
        }
    }
}
