/*
 * Exposes four application profiles as static read-only properties, each forwarding to the
 * same-named member of the profile registry, so callers reach them without referring to the
 * registry directly.
 */
namespace IxdaRio
{
    /// <summary>
    /// Common application profiles
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::Microsoft.FSharp.Core.CompilationMapping(
    global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class PrismApplicationProfiles
    {
        /// <summary>
        /// The Value mapping lets F# callers read this property as a module value, and
        /// RequireQualifiedAccess makes them write it as PrismApplicationProfiles.Development.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::IxdaRio.PrismApplicationProfile Development
        {
            get
            {
                // Nothing is cached: each read fetches the registry member again, so callers see
                // whatever it holds then.
                return global::AttributeFilters.ProfileRegistry.Development;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::IxdaRio.PrismApplicationProfile Standard
        {
            get
            {
                return global::AttributeFilters.ProfileRegistry.Standard;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::IxdaRio.PrismApplicationProfile StandardTrial
        {
            get
            {
                return global::AttributeFilters.ProfileRegistry.StandardTrial;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::IxdaRio.PrismApplicationProfile Community
        {
            get
            {
                // As in the other getters, no null check is made; the registry's value is returned
                // unchanged.
                return global::AttributeFilters.ProfileRegistry.Community;
            }
        }
    }
}
