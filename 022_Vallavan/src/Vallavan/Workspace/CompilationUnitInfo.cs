/*
 * Holds what was read from one compilation unit: its file stamp, the objects it declares, an
 * optional namespace, its using names, module id, compiler directives and skipped code regions.
 * Lookups walk the objects list in order with FSharp.Core's List.tryFind. They use filter objects
 * from PackageCacheAsync.ObjectFilters and return the first match wrapped in an option.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    [DebuggerDisplay("{Filestamp}")]
    public sealed class CompilationUnitInfo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileStamp stamp;
        /// <summary>
        /// Order matters here. Both lookups return the first matching entry, so when two objects
        /// match the same offset or the same type and name, the one earlier in this list wins.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<AlObjectInfo> objects;
        /// <summary>
        /// None when no namespace was supplied, which FSharpOption represents as null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<QualifiedName> namespaceName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<QualifiedName> usingList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid moduleGuid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<CompilerDirective> directives;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<SkippedCode> skipped;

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
        public FSharpList<AlObjectInfo> ALObjects
        {
            [DebuggerNonUserCode]
            get
            {
                return objects;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<QualifiedName> Namespace
        {
            [DebuggerNonUserCode]
            get
            {
                return namespaceName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<QualifiedName> Usings
        {
            [DebuggerNonUserCode]
            get
            {
                return usingList;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Guid ModuleId
        {
            [DebuggerNonUserCode]
            get
            {
                return moduleGuid;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpList<CompilerDirective> CompilerDirectives
        {
            [DebuggerNonUserCode]
            get
            {
                return directives;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpList<SkippedCode> SkippedCode
        {
            [DebuggerNonUserCode]
            get
            {
                return skipped;
            }
        }

        /// <summary>
        /// This trimming annotation keeps the fields and properties reachable for the reflective
        /// printing in ToString.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CompilationUnitInfo))]
        public CompilationUnitInfo(FileStamp filestamp, FSharpList<AlObjectInfo> aLObjects, FSharpOption<QualifiedName> @namespace, FSharpList<QualifiedName> usings, Guid moduleId, FSharpList<CompilerDirective> compilerDirectives, FSharpList<SkippedCode> skippedCode)
        {
            this.stamp = filestamp;
            this.objects = aLObjects;
            this.namespaceName = @namespace;
            this.usingList = usings;
            this.moduleGuid = moduleId;
            this.directives = compilerDirectives;
            this.skipped = skippedCode;
        }

        /// <summary>
        /// Prints every field, including the full objects list, through FSharp.Core's %A
        /// formatting, so the output size grows with the number of objects.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitInfo, string>>(new PrintfFormat<FSharpFunc<CompilationUnitInfo, string>, Unit, string, string, CompilationUnitInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Scans objects from the head and returns Some for the first AlObjectInfo that the
        /// OffsetFilter built from offset accepts. It returns None when nothing matches, including
        /// when the list is empty. Each call is linear in the list length.
        /// </summary>
        public FSharpOption<AlObjectInfo> ObjectInfoByOffset(int offset)
        {
            return ListModule.TryFind<AlObjectInfo>(new PackageCacheAsync.ObjectFilters.OffsetFilter(offset), objects);
        }

        /// <summary>
        /// Does the same linear first-match scan as ObjectInfoByOffset, using an
        /// ObjectReferenceFilter built from objType and name. No index is kept, so repeated lookups
        /// rescan the list each time.
        /// </summary>
        public FSharpOption<AlObjectInfo> ObjectInfoByName(ObjectType objType, string name)
        {
            return ListModule.TryFind<AlObjectInfo>(new PackageCacheAsync.ObjectFilters.ObjectReferenceFilter(objType, name), objects);
        }
    }
}
