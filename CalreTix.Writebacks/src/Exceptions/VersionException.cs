using System;

namespace CalreTix.Exceptions
{
    /// <summary>
    /// Thrown when a writeback does not suit the database's version.
    /// </summary>
    public class VersionException : Exception
    {
        public VersionException(string message) : base(message) { }
    }
}
