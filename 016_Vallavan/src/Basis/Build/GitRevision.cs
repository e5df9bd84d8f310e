using System;

namespace Basis.Build
{
    /// <summary>
    /// stores the build revision of the interface
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class GitRevision : Attribute
    {
        /// <summary>
        /// Stores hashString as given, including null.
        /// </summary>
        public GitRevision(string hashString)
        {
            Hash = hashString;
        }

        public string Hash{get; private set;}

        /// <summary>
        /// Parameterless form records an empty hash, so Hash is never null when this constructor is
        /// used.
        /// </summary>
        public GitRevision()
            : this(string.Empty)
        {
        }
    }
}
