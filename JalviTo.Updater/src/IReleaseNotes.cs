/*
 * Read-only release details shared by server, installed and placeholder metadata.
 */
using System;

namespace JalviTo.Updater
{
    public interface IReleaseNotes
    {
        string Version { get; }
        string ReleaseNotes { get; }
        DateTime ReleaseDate { get; }
        string ReleaseDateString { get; }
        long Revision { get; }
    }
}
