using System;

namespace JalveVel.Core
{
    /// <summary>
    /// A selector was saved to or deleted from one of the user's selector folders.
    /// </summary>
    public class SelectorDirectoryUpdatedEventArgs : EventArgs
    {
        public SelectorDirectoryUpdatedEventArgs(string directory)
        {
            Directory = directory;
        }

        public string Directory { get; }
    }
}
