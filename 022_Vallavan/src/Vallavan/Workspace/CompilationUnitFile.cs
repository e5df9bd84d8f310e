/*
 * Pairs a file stamp, a module id and a unit kind with the outcome of building that file's
 * CompilationUnitInfo. The outcome is an FSharpResult, so a failure is kept as an Exception value
 * in the Error case instead of being thrown. Callers must match on Ok or Error before they can
 * reach the info.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    [DebuggerDisplay("{Filestamp} : {Type}")]
    public sealed class CompilationUnitFile
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileStamp stamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid moduleGuid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CompilationUnitType unitType;
        /// <summary>
        /// The CompilationUnitInfo in the Ok case carries its own Filestamp and ModuleId. The
        /// constructor stores both sets as given and does not check that they agree.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpResult<CompilationUnitInfo, Exception> unitResult;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FileStamp Filestamp
        {
            [DebuggerNonUserCode]
            get
            {
                return stamp;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Guid ModuleId
        {
            [DebuggerNonUserCode]
            get
            {
                return moduleGuid;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public CompilationUnitType Type
        {
            [DebuggerNonUserCode]
            get
            {
                return unitType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpResult<CompilationUnitInfo, Exception> CompilationUnit
        {
            [DebuggerNonUserCode]
            get
            {
                return unitResult;
            }
        }

        /// <summary>
        /// This trimming annotation keeps the type's fields and properties alongside the
        /// constructor, so the reflective printing in ToString keeps working.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CompilationUnitFile))]
        public CompilationUnitFile(FileStamp filestamp, Guid moduleId, CompilationUnitType type, FSharpResult<CompilationUnitInfo, Exception> compilationUnit)
        {
            this.stamp = filestamp;
            this.moduleGuid = moduleId;
            this.unitType = type;
            this.unitResult = compilationUnit;
        }

        /// <summary>
        /// Prints every field, including the whole result and any exception it holds, through
        /// FSharp.Core's %A formatting.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitFile, string>>(new PrintfFormat<FSharpFunc<CompilationUnitFile, string>, Unit, string, string, CompilationUnitFile>("%+A")).Invoke(this);
        }
    }
}
