/*
 * Exposes values fixed when the assembly was built: build times, hard and soft expiration times
 * with their internal step, check and end values, the .NET SDK version and Git data. Each property
 * getter here only reads a static field of BuildMetadataStartup, so the values are worked out
 * there and reading them here does nothing beyond that type's static setup. The nested Git module
 * mixes compile-time constants with forwarded values. Its static constructor makes sure
 * BuildMetadataStartup is set up before the first forwarded Git value is read.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    /// <summary>
    /// RequireQualifiedAccess makes F# callers write BuildMetadata.Name rather than opening the
    /// module, and the CompilationMapping attributes let F# code see this static class as a module
    /// and its properties as module values.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class BuildMetadata
    {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static DateTime BuildDateTimeUtc
        {
            get
            {
                // Reads the startup field on every call; nothing is cached or computed in this
                // getter.
                return BuildMetadataStartup.buildDateTimeUtc;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static global::Basis.Build.BuildDateTimeUtc BuildDateTimeUtcProvided
        {
            get
            {
                // Internal and typed as Basis.Build.BuildDateTimeUtc rather than DateTime, so only
                // code in this assembly sees this form of the build time.
                return BuildMetadataStartup.buildDateTimeUtcProvided;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static DateTime BuildDateTime
        {
            get
            {
                return BuildMetadataStartup.buildDateTime;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static DateTime BuildDateTimeStep
        {
            get
            {
                // The Step and Check values and BuildExpirationEnd stay internal; only the build
                // times, the hard and soft expiration times and the SDK version are public.
                return BuildMetadataStartup.buildDateTimeStep;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static DateTime HardExpirationStep
        {
            get
            {
                return BuildMetadataStartup.hardExpirationStep;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static DateTime HardBuildExpirationDateTime
        {
            get
            {
                return BuildMetadataStartup.hardBuildExpirationDateTime;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static DateTime HardExpirationCheck
        {
            get
            {
                return BuildMetadataStartup.hardExpirationCheck;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static DateTime SoftExpirationStep
        {
            get
            {
                return BuildMetadataStartup.softExpirationStep;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static DateTime SoftBuildExpirationDateTime
        {
            get
            {
                // This getter applies no rule of its own between the soft and hard expiration
                // times; both are returned exactly as BuildMetadataStartup holds them.
                return BuildMetadataStartup.softBuildExpirationDateTime;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static DateTime SoftExpirationCheck
        {
            get
            {
                return BuildMetadataStartup.softExpirationCheck;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static DateTime BuildExpirationEnd
        {
            get
            {
                return BuildMetadataStartup.buildExpirationEnd;
            }
        }

        /// <summary>
        /// Version of the .NET SDK that built this assembly; empty when the build did not record it.
        /// </summary>
        public static string NetSdkVersion => BuildMetadataStartup.netSdkVersion;

        /// <summary>
        /// Nested module with the same qualified-access rule, so callers write
        /// BuildMetadata.Git.Sha.
        /// </summary>
        [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        public static class Git
        {
            /// <summary>
            /// The four literals are C# constants, so callers in other assemblies get the value
            /// copied in when they are compiled and keep seeing it until they are rebuilt;
            /// DebuggerBrowsable Never hides them from the debugger's variable views.
            /// </summary>
            [global::Microsoft.FSharp.Core.LiteralAttribute]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public const string Branch = "master";
            [global::Microsoft.FSharp.Core.LiteralAttribute]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public const string PendingChanges = "";
            [global::Microsoft.FSharp.Core.LiteralAttribute]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public const bool HasPendingChanges = false;
            /// <summary>
            /// Full commit hash as a literal; ShortSha below is read from BuildMetadataStartup and
            /// is not derived from this constant here.
            /// </summary>
            [global::Microsoft.FSharp.Core.LiteralAttribute]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public const string Sha = "bac1a9174a17426424843571e93e8e2f5f41c9a1";
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
            public static string ShortSha
            {
                get
                {
                    return BuildMetadataStartup.shortSha;
                }
            }
            /// <summary>
            /// Value1 to Value4 are internal integers, forwarded in the same way as the other
            /// values.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
            internal static int Value1
            {
                get
                {
                    return BuildMetadataStartup.value1;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
            internal static int Value2
            {
                get
                {
                    return BuildMetadataStartup.value2;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
            internal static int Value3
            {
                get
                {
                    return BuildMetadataStartup.value3;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
            internal static int Value4
            {
                get
                {
                    return BuildMetadataStartup.value4;
                }
            }

            static Git()
            {
                // Runs before the first use of a non-literal Git member. Writing and then reading
                // BuildMetadataStartup.init touches that type, so its static setup has run before
                // ShortSha or the Value getters read its fields. Reading the literals does not run
                // this constructor, because constants are compiled into the caller.
                BuildMetadataStartup.init = 0;
                _ = BuildMetadataStartup.init;
            }
        }
    }
}
