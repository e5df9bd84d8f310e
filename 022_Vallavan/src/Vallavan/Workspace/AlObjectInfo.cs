/*
 * Describes one object found in a source file: an optional id reference, a name reference, the
 * file stamp it came from, its start and stop positions, and optionally the parsed object itself.
 * The constructor sets every field, and callers read them only through get-only properties.
 * CompilationUnitInfo keeps a list of these records and searches it by offset or by type and name.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    [DebuggerDisplay("{NameReference} at {Filestamp}")]
    public sealed class AlObjectInfo
    {
        /// <summary>
        /// None when no id reference was supplied. FSharpOption represents None as null, so test it
        /// with the option helpers rather than calling members on it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ObjectReference> idRef;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectReference nameRef;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileStamp stamp;
        /// <summary>
        /// Start and stop positions are stored exactly as the constructor receives them, with no
        /// check on their order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Position startPos;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Position stopPos;
        /// <summary>
        /// Optional parsed object. When it is None, callers have only the references, stamp and
        /// positions to work with.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<global::Vallavan.Syntax.AlObject> objectOption;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<ObjectReference> IdReference
        {
            [DebuggerNonUserCode]
            get
            {
                return idRef;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ObjectReference NameReference
        {
            [DebuggerNonUserCode]
            get
            {
                return nameRef;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FileStamp Filestamp
        {
            [DebuggerNonUserCode]
            get
            {
                return stamp;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Position StartPosition
        {
            [DebuggerNonUserCode]
            get
            {
                return startPos;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Position StopPosition
        {
            [DebuggerNonUserCode]
            get
            {
                return stopPos;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<global::Vallavan.Syntax.AlObject> ALObject
        {
            [DebuggerNonUserCode]
            get
            {
                return objectOption;
            }
        }

        /// <summary>
        /// This trimming annotation keeps every field and property of the type whenever the
        /// constructor is kept, so the reflective printing in ToString still finds them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(AlObjectInfo))]
        public AlObjectInfo(FSharpOption<ObjectReference> idReference, ObjectReference nameReference, FileStamp filestamp, Position startPosition, Position stopPosition, FSharpOption<global::Vallavan.Syntax.AlObject> aLObject)
        {
            this.idRef = idReference;
            this.nameRef = nameReference;
            this.stamp = filestamp;
            this.startPos = startPosition;
            this.stopPos = stopPosition;
            this.objectOption = aLObject;
        }

        /// <summary>
        /// Formats the whole record, every field included, with FSharp.Core's structured %A
        /// printer. The output grows with whatever parsed object ALObject holds.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlObjectInfo, string>>(new PrintfFormat<FSharpFunc<AlObjectInfo, string>, Unit, string, string, AlObjectInfo>("%+A")).Invoke(this);
        }
    }
}
