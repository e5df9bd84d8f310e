/*
 * Immutable record joining an optional namespace, an object type, an optional reference and the
 * JSON element that the object was read from. The constructor sets all four fields, and each field
 * is read back through a public property with a matching name.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using System.Text.Json;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Parser;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SymbolReferenceObject {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<NamespaceName> NamespaceOption;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ObjectType ObjectKind;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<Reference> ReferenceOption;
    /// <summary>
    /// JsonElement points into its owning JsonDocument, so reading it after that document is
    /// disposed throws ObjectDisposedException.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal JsonElement ElementData;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<NamespaceName> Namespace {
        [DebuggerNonUserCode]
        get {
            return this.NamespaceOption;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectType Type {
        [DebuggerNonUserCode]
        get {
            return this.ObjectKind;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<Reference> Reference {
        [DebuggerNonUserCode]
        get {
            return this.ReferenceOption;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public JsonElement Element {
        [DebuggerNonUserCode]
        get {
            return this.ElementData;
        }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolReferenceObject))]
    public SymbolReferenceObject(FSharpValueOption<NamespaceName> @namespace, ObjectType type, FSharpValueOption<Reference> reference, JsonElement element) {
        this.NamespaceOption = @namespace;
        this.ObjectKind = type;
        this.ReferenceOption = reference;
        this.ElementData = element;
    }

    /// <summary>
    /// Prints every field using F# %+A structured formatting, including the JSON element.
    /// </summary>
    public override string ToString() {
        var format = new PrintfFormat<
          FSharpFunc<SymbolReferenceObject, string>,
          Unit,
          string,
          string,
          SymbolReferenceObject
        >("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }
}
