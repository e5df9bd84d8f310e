/*
 * Represents a semantic reference as one of two cases: a Declaration wrapping a
 * DeclarationReference that is already resolved, or a Path wrapping a NodePath that may still need
 * resolving. TryDeclarationReference turns either case into a declaration and uses a workspace
 * symbol index only for paths. Nested debug view classes show each case's item in the debugger.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace Vallavan.Graph;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class SemanticReference
{
    /// <summary>
    /// The internal constructor keeps subclasses within this assembly. Tag and
    /// TryDeclarationReference treat anything that is not a Path as a Declaration.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(SemanticReference))]
    internal SemanticReference() { }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static SemanticReference NewDeclaration(DeclarationReference item) => new Declaration(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDeclaration => this is Declaration;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static SemanticReference NewPath(NodePath item) => new Path(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPath => this is Path;

    /// <summary>
    /// Tag is 1 for Path and 0 otherwise, matching the UnionCase numbers on NewDeclaration and
    /// NewPath.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is Path ? 1 : 0;

    /// <summary>
    /// Supplies the debugger's display text, using a different format string from ToString.
    /// </summary>
    internal object __DebugDisplay()
    {
        var format = new PrintfFormat<FSharpFunc<SemanticReference, string>, Unit, string, string, string>("%+0.8A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SemanticReference, string>>(format).Invoke(this);
    }

    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<SemanticReference, string>, Unit, string, string, SemanticReference>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SemanticReference, string>>(format).Invoke(this);
    }

    /// <summary>
    /// A Declaration is returned as it is, wrapped in Some. A Path defers to
    /// NodePath.TryDeclarationReference with the same index, and that result, None included, is
    /// returned directly.
    /// </summary>
    public FSharpOption<DeclarationReference> TryDeclarationReference(WorkspaceSymbolIndex symbols)
    {
        if (this is Path path)
            return path.item.TryDeclarationReference(symbols);

        // The cast assumes any instance that is not a Path is a Declaration; any other subclass
        // would throw InvalidCastException here.
        return FSharpOption<DeclarationReference>.Some(((Declaration)this).item);
    }
    
    /// <summary>
    /// Case 0 holds a DeclarationReference in a readonly field set once at construction.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DeclarationDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Declaration : global::Vallavan.Graph.SemanticReference
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DeclarationReference item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticReference))]
        internal Declaration(DeclarationReference item) : base() => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public DeclarationReference Item => item;
    }
    
    /// <summary>
    /// Case 1 holds a NodePath, likewise fixed at construction.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(PathDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Path : global::Vallavan.Graph.SemanticReference
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly NodePath item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticReference))]
        internal Path(NodePath item) : base() => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public NodePath Item => item;
    }

    /// <summary>
    /// Proxy the debugger shows in place of a Declaration, exposing its item as the Item property
    /// while the field itself stays hidden.
    /// </summary>
    internal class DeclarationDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Declaration _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticReference))]
        public DeclarationDebugView(Declaration obj) => _obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public DeclarationReference Item => _obj.item;
    }

    /// <summary>
    /// Plays the same proxy role for a Path.
    /// </summary>
    internal class PathDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Path _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticReference))]
        public PathDebugView(Path obj) => _obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public NodePath Item => _obj.item;
    }
}
