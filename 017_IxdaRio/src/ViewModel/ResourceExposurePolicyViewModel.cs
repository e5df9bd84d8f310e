/*
 * Presents a resource exposure policy to the UI as three nullable booleans. On every read, each
 * property copies the matching optional setting from policy: an unset (null) setting gives an
 * empty Nullable, and a set one gives its boolean.
 */
namespace IxdaRio.ViewModel
{
    using Vallavan.Workspace;
    using System;

    [Serializable()]    
    public sealed class ResourceExposurePolicyViewModel : ViewModel
    {
        internal ResourceExposurePolicy policy;
        
        public Nullable<bool> AllowDebugging
        {
            get
            {
                var allowDebugging = this.policy.AllowDebugging;
                // A set false stays false, so only an unset setting shows as null.
                return ((allowDebugging) != null)? new global::System.Nullable<bool>(allowDebugging.Value): new global::System.Nullable<bool>();
            }
        }
        
        public Nullable<bool> AllowDownloadingSource
        {
            get
            {
                var allowDownloadingSource = this.policy.AllowDownloadingSource;
                return ((allowDownloadingSource) != null)? new global::System.Nullable<bool>(allowDownloadingSource.Value): new global::System.Nullable<bool>();
            }
        }
        
        public Nullable<bool> IncludeSourceInSymbolFile
        {
            get
            {
                var includeSourceInSymbolFile = this.policy.IncludeSourceInSymbolFile;
                return ((includeSourceInSymbolFile) != null)? new global::System.Nullable<bool>(includeSourceInSymbolFile.Value): new global::System.Nullable<bool>();
            }
        }
    }
}
