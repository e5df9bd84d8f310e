/*
 * Holds a product version with its URI and twelve ApplicationFeature values, one per analysis or
 * navigation capability. The constructor copies every argument into an internal field, and each
 * public property reads one of those fields back, so the object exposes no setter. The FSharp.Core
 * attributes mark the class as a record type whose fields are numbered 0 to 13 in the order of the
 * constructor parameters. ToString shows the profile as its version's Format text.
 */
using Vallavan.License;
using System;

namespace IxdaRio
{
    /// <summary>
    /// NoComparison and NoEquality declare that the record supports no structural comparison or
    /// equality, so instances cannot be compared or tested for equality by field value.
    /// </summary>
    [System.Serializable()]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [Microsoft.FSharp.Core.NoComparison()]
    [Microsoft.FSharp.Core.NoEqualityAttribute()]        
    public sealed class PrismApplicationProfile
    {
        /// <summary>
        /// Backing fields are hidden from debugger variable views, so a debugger lists the public
        /// properties instead. The fields are internal, not readonly, so code in the same assembly
        /// can still reassign them after construction.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal VersionClient.ProductVersion ProfileVersion;

        /// <summary>
        /// The URI that goes with ProfileVersion; it is stored as passed, with no check for null or
        /// format.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Uri ProfileVersionUri;

        /// <summary>
        /// Each ApplicationFeature field below pairs with one constructor parameter and one
        /// property of the same stem.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileDeveloperFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileUsedByFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileUsingFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindProcedureUsagesFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindTriggerUsagesFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindParameterUsagesFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindVariableUsagesFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindFieldUsagesFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindDatabaseTriggerEventUsagesFeature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindKeyUsagesFeature;

        /// <summary>
        /// Unlike its neighbours, this field and the next carry no "Feature" suffix, and their
        /// properties follow the same naming.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileExploreTableRelations;

        /// <summary>
        /// Last field, matching field index 13 and the constructor's final parameter.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplicationFeature ProfileFindObjectHotfixes;
    
        /// <summary>
        /// Takes all fourteen values positionally, so a caller that swaps two ApplicationFeature
        /// arguments gets no compile error because every feature parameter has the same type.
        /// </summary>
        public PrismApplicationProfile(VersionClient.ProductVersion version, Uri versionUri, ApplicationFeature developerFeature, ApplicationFeature usedByFeature, ApplicationFeature usingFeature, ApplicationFeature findProcedureUsagesFeature, ApplicationFeature findTriggerUsagesFeature, ApplicationFeature findParameterUsagesFeature, ApplicationFeature findVariableUsagesFeature, ApplicationFeature findFieldUsagesFeature, ApplicationFeature findDatabaseTriggerEventUsagesFeature, ApplicationFeature findKeyUsagesFeature, ApplicationFeature exploreTableRelations, ApplicationFeature findObjectHotfixes)
        {            
            // Arguments are stored unchanged with no validation, so a null here surfaces only when
            // a later reader uses the field.
            ProfileVersion = version;
            ProfileVersionUri = versionUri;
            ProfileDeveloperFeature = developerFeature;
            ProfileUsedByFeature = usedByFeature;
            ProfileUsingFeature = usingFeature;
            ProfileFindProcedureUsagesFeature = findProcedureUsagesFeature;
            ProfileFindTriggerUsagesFeature = findTriggerUsagesFeature;
            ProfileFindParameterUsagesFeature = findParameterUsagesFeature;
            ProfileFindVariableUsagesFeature = findVariableUsagesFeature;
            ProfileFindFieldUsagesFeature = findFieldUsagesFeature;
            ProfileFindDatabaseTriggerEventUsagesFeature = findDatabaseTriggerEventUsagesFeature;
            ProfileFindKeyUsagesFeature = findKeyUsagesFeature;
            ProfileExploreTableRelations = exploreTableRelations;
            ProfileFindObjectHotfixes = findObjectHotfixes;
        }
    
        /// <summary>
        /// The index in CompilationMapping gives this property's position among the record's
        /// fields. It matches the constructor parameter order, so index 0 is the version and index
        /// 13 is the hotfix feature.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public VersionClient.ProductVersion Version
        {
            // DebuggerNonUserCode makes the debugger step over this getter instead of stopping
            // inside it.
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileVersion;
            }
        }
        
        /// <summary>
        /// Field index 1, the second constructor parameter.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public Uri VersionUri
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileVersionUri;
            }
        }

        /// <summary>
        /// Indices 2 to 13 map the feature properties in the same order as their constructor
        /// parameters.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public ApplicationFeature DeveloperFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileDeveloperFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public ApplicationFeature UsedByFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileUsedByFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public ApplicationFeature UsingFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileUsingFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public ApplicationFeature FindProcedureUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindProcedureUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public ApplicationFeature FindTriggerUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindTriggerUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public ApplicationFeature FindParameterUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindParameterUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
        public ApplicationFeature FindVariableUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindVariableUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
        public ApplicationFeature FindFieldUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindFieldUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
        public ApplicationFeature FindDatabaseTriggerEventUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindDatabaseTriggerEventUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
        public ApplicationFeature FindKeyUsagesFeature
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindKeyUsagesFeature;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
        public ApplicationFeature ExploreTableRelations
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileExploreTableRelations;
            }
        }

        /// <summary>
        /// Last mapped field, index 13.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
        public ApplicationFeature FindObjectHotfixes
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ProfileFindObjectHotfixes;
            }
        }
        
        /// <summary>
        /// Gives the display text for the profile, for example in a list of available profiles,
        /// from the version alone.
        /// </summary>
        public override string ToString()
        {        
            // Only the version's Format is used; the URI and the feature values do not affect the
            // text.
            return ProfileVersion.Format;
        }    
    }

}
