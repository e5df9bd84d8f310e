using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    /// <summary>
    /// Contains information about an object to add to the symbol index.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectSymbolIndexNodeOptions
    {
        internal System.Guid moduleId;
        internal global::Vallavan.Syntax.ObjectReference nameRef;
        internal string name;
        /// <summary>
        /// A value option, so an object without a number is held as ValueNone rather than null.
        /// </summary>
        internal FSharpValueOption<int> id;
        /// <summary>
        /// None when the object has no base object.
        /// </summary>
        internal FSharpOption<global::Vallavan.Syntax.ObjectReference> baseObjectRef;
        internal global::Vallavan.FileSystem.FilePath path;
        internal bool parseError;
        internal Exception parseException;

        /// <summary>Initializes a new instance of the <c>ObjectSymbolIndexNodeOptions</c> class.</summary>
        public ObjectSymbolIndexNodeOptions(System.Guid moduleId, global::Vallavan.Syntax.ObjectReference nameRef, string name, FSharpValueOption<int> id, FSharpOption<global::Vallavan.Syntax.ObjectReference> baseObjectRef, global::Vallavan.FileSystem.FilePath path, bool parseError, Exception parseException)
        {
            this.moduleId = moduleId;
            this.nameRef = nameRef;
            this.name = name;
            this.id = id;
            this.baseObjectRef = baseObjectRef;
            this.path = path;
            this.parseError = parseError;
            // Holds the exception as given; the constructor does not check that it is set when
            // parseError is true.
            this.parseException = parseException;
        }

        /// <summary>
        /// Gets the object identifier with which to query the module index.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public System.Guid ModuleId { get => moduleId; }

        /// <summary>
        /// Gets the object language reference used to classify the model.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public global::Vallavan.Syntax.ObjectReference NameRef { get => nameRef; }

        /// <summary>
        /// Gets the object name used to classify the model.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name { get => name; }

        /// <summary>
        /// Gets the object identifier used to classify the model.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpValueOption<int> Id { get => id; }

        /// <summary>
        /// Gets the object reference for the base object.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<global::Vallavan.Syntax.ObjectReference> BaseObjectRef { get => baseObjectRef; }

        /// <summary>
        /// Gets the file path of the object code.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public global::Vallavan.FileSystem.FilePath Path { get => path; }

        /// <summary>
        /// Gets a value indicating whether the file being parsed contained a parsing error.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public bool ParseError { get => parseError; }

        /// <summary>
        /// Gets the exception raised while parsing the file.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public Exception ParseException { get => parseException; }

        /// <summary>
        /// Gets the string representation of the model node state.
        /// </summary>
        public override string ToString()
        {
            // "%+A" prints every field by name through the F# structured formatter, including the
            // internal ones.
            var format = new PrintfFormat<FSharpFunc<ObjectSymbolIndexNodeOptions, string>, Unit, string, string, ObjectSymbolIndexNodeOptions>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectSymbolIndexNodeOptions, string>>(format).Invoke(this);
        }
    }

}
namespace Vallavan.Index
{
    /// <summary>
    /// Represents a result of an index search for symbols.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectSymbolIndexResult : IEquatable<global::Vallavan.Index.ObjectSymbolIndexResult>, IStructuralEquatable
    {
        internal System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> indexNodes;
        internal bool usesDotNetType;

        /// <summary>Initializes a new instance of the <c>ObjectSymbolIndexResult</c> class.</summary>
        public ObjectSymbolIndexResult(System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> indexNodes, bool usesDotNetType)
        {
            // The sequence is stored as given, without copying, so later changes to it show
            // through IndexNodes, equality and hashing.
            this.indexNodes = indexNodes;
            this.usesDotNetType = usesDotNetType;
        }

        /// <summary>
        /// Gets the index nodes found in a search.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> IndexNodes { get => indexNodes; }

        /// <summary>
        /// Gets a value indicating whether the object uses a .NET interop type.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool UsesDotNetType { get => usesDotNetType; }

        /// <summary>
        /// Gets the string representation of the model node state.
        /// </summary>
        public override string ToString()
        {
            // "%+A" prints the node sequence through the F# structured formatter, which may
            // enumerate it.
            var format = new PrintfFormat<FSharpFunc<ObjectSymbolIndexResult, string>, Unit, string, string, ObjectSymbolIndexResult>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectSymbolIndexResult, string>>(format).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Mixes each field into the running hash as -1640531527 + (field + (hash << 6) + (hash
            // >> 2)), with usesDotNetType counted as 1 or 0. With hash starting at 0 and the flag
            // true, this step gives -1640531526.
            hash = -1640531527 + ((usesDotNetType ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // The node sequence is hashed through the comparer, so the result depends on how F#
            // generic hashing treats the IEnumerable instance; the order of the two steps must
            // match the order Equals checks the fields in.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, indexNodes) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            // Hashes with the F# generic equality comparer so the hash stays consistent with
            // Equals(object).
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ObjectSymbolIndexResult obj, IEqualityComparer comp)
        {
            // A null argument is never equal to this instance.
            if (obj == null)
            {
                return false;
            }

            // Compares the node sequences through the supplied comparer first, then the flag; both
            // must be equal for the results to count as equal.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, indexNodes, obj.indexNodes)
                && usesDotNetType == obj.usesDotNetType;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Any object that is not an ObjectSymbolIndexResult, including null, compares unequal.
            return obj is ObjectSymbolIndexResult other && Equals(other, comp);
        }

        public bool Equals(ObjectSymbolIndexResult obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Uses F# equivalence-relation equality for the nodes, unlike the comparer overload
            // above, so this path and GetHashCode() must stay in agreement with each other.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(indexNodes, obj.indexNodes)
                && usesDotNetType == obj.usesDotNetType;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectSymbolIndexResult other && Equals(other);
        }
    }

}
