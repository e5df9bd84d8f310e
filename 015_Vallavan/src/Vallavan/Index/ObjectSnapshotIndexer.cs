/*
 * Converts folded syntax pieces into entries for an object snapshot index. Each nested class is an
 * F# function object. Its Invoke takes a context value, the node's own data, child nodes already
 * folded into Folded pairs of source and result, and the node's position array. It returns index
 * results built from these. Child results are read back through helpers such as
 * findTypeDefinition, findAnnotations and findParameters, so a parent entry can be built only once
 * its children have their results. The stateless visitors each expose one shared Instance per type
 * argument, while the closures carry their captured values in fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index
{
  public static partial class ObjectSnapshotIndexer
  {
    internal sealed partial class VariableDeclarationClosure<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      /// <summary>
      /// Builds exactly one variable entry from the closure's fields. The position argument p is
      /// not used, and the entry's context is always Some of the captured ctx.
      /// </summary>
      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(ImmutableArray<Position> p)
      {
        // Annotations and type come from the results already produced for the annotation and type
        // children, not from their source syntax.
        var annos = findAnnotations(annoacc.Result);
        var typedef = findTypeDefinition(tdacc.Result);
        var v = new VariableIndexNode<c>(FSharpOption<c>.Some(ctx), annos, id, typedef, scope);
        return new[] { ObjectIndexSearchResult<c>.NewVariableIndex(v) };
      }
    }

    /// <summary>
    /// Turns a parameter declaration into one parameter entry that combines its identifier, its
    /// ParameterEvaluation and the type entry produced for its type child.
    /// </summary>
    internal sealed class ParameterDeclarationVisitor<c> : OptimizedClosures.FSharpFunc<c, ParameterEvaluation, Identifier, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal ParameterDeclarationVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> tdacc, ImmutableArray<Position> p)
      {
        // findTypeDefinition yields a TypeDefinitionIndexNode from the type child's results, and
        // that node becomes the parameter's type. The position p is not stored.
        var typedef = findTypeDefinition(tdacc.Result);
        return new[] { ObjectIndexSearchResult<c>.NewParameterIndex(new ParameterIndexNode<c>(FSharpOption<c>.Some(ctx), id, typedef, pe)) };
      }

      /// <summary>
      /// The visitor holds no state, so one shared instance per type argument c serves every call.
      /// </summary>
      internal static readonly ParameterDeclarationVisitor<c> Instance = new ParameterDeclarationVisitor<c>();
    }

    /// <summary>
    /// Records the return type of a procedure body as one entry. idOpt is kept as given, so the
    /// entry carries no identifier when idOpt is None.
    /// </summary>
    internal sealed class ProcedureBodyVisitor<c> : OptimizedClosures.FSharpFunc<c, FSharpOption<Identifier>, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal ProcedureBodyVisitor()
      {
      }

      /// <summary>
      /// Only the folded type results are consulted. The return type's own source syntax is not
      /// stored on the entry.
      /// </summary>
      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> tdacc)
      {
        var typedef = findTypeDefinition(tdacc.Result);
        return new[] { ObjectIndexSearchResult<c>.NewReturnTypeIndex(new ReturnTypeIndexNode<c>(FSharpOption<c>.Some(ctx), idOpt, typedef)) };
      }

      internal static readonly ProcedureBodyVisitor<c> Instance = new ProcedureBodyVisitor<c>();
    }

    /// <summary>
    /// Builds the single procedure entry by merging the header's folded results with the folded
    /// results of the optional body.
    /// </summary>
    internal sealed class ProcedureDeclarationVisitor<c> : OptimizedClosures.FSharpFunc<c, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<c>>>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<c>>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal ProcedureDeclarationVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<c>>> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<c>>>> pbacc, ImmutableArray<Position> p)
      {
        // The header source tuple supplies the scope (second item) and the identifier (third item)
        // directly. Annotations, parameters and return type are taken from the header's results
        // instead, so they reflect what the children produced.
        var nh = phacc.Source;
        var scope = nh.Item2;
        var id = nh.Item3;
        var annos = findAnnotations(phacc.Result);
        var parameters = findParameters(phacc.Result);
        var rtype = tryFindReturnType(phacc.Result);
        // An F# None option is null at run time, so a procedure with no body gets an empty
        // variable list rather than a read of pbacc.Value.
        var variables = pbacc == null ? FSharpList<VariableIndexNode<c>>.Empty : findVariables(pbacc.Value.Result);

        // The entry keeps the original declaration, the raw header tuple and the position array
        // alongside the derived parts, so the syntax behind it stays reachable from the entry.
        var node2 = new ProcedureIndexNode<c>(FSharpOption<c>.Some(ctx), id, scope, annos, parameters, variables, rtype, FSharpOption<ProcedureDeclaration>.Some(node), nh, p);
        return new[] { ObjectIndexSearchResult<c>.NewProcedureIndex(node2) };
      }

      internal static readonly ProcedureDeclarationVisitor<c> Instance = new ProcedureDeclarationVisitor<c>();
    }

    /// <summary>
    /// Builds one event entry from an event header fold. It takes no body argument, so only
    /// annotations, identifier and parameters are recorded.
    /// </summary>
    internal sealed class EventDeclarationVisitor<c> : OptimizedClosures.FSharpFunc<c, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<c>>>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal EventDeclarationVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<c>>> ehacc)
      {
        // Item2 of the header tuple is the event's identifier. Annotations and parameters come
        // from the header's results, and the whole tuple is stored on the entry.
        var nh = ehacc.Source;
        var node = new EventIndexNode<c>(FSharpOption<c>.Some(ctx), findAnnotations(ehacc.Result), nh.Item2, findParameters(ehacc.Result), nh);
        return new[] { ObjectIndexSearchResult<c>.NewEventIndex(node) };
      }

      internal static readonly EventDeclarationVisitor<c> Instance = new EventDeclarationVisitor<c>();
    }

    /// <summary>
    /// Wraps a type definition in an entry that has no child type entries.
    /// </summary>
    internal sealed class CodeStatementVisitor<c> : OptimizedClosures.FSharpFunc<c, TypeDefinition, Folded<QualifiedName, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal CodeStatementVisitor()
      {
      }

      /// <summary>
      /// The qualified-name fold idacc and the position p do not contribute, so the entry holds td
      /// with an empty child list.
      /// </summary>
      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, TypeDefinition td, Folded<QualifiedName, IEnumerable<ObjectIndexSearchResult<c>>> idacc, ImmutableArray<Position> p)
      {
        var node = new TypeDefinitionIndexNode<c>(FSharpOption<c>.Some(ctx), td, FSharpList<TypeDefinitionIndexNode<c>>.Empty);
        return new[] { ObjectIndexSearchResult<c>.NewTypeDefinitionIndex(node) };
      }

      internal static readonly CodeStatementVisitor<c> Instance = new CodeStatementVisitor<c>();
    }

    /// <summary>
    /// Builds an entry for a type that has one element type, with a list of integer dimensions
    /// passed alongside.
    /// </summary>
    internal sealed class ArrayTypeIndexBuilder<c> : OptimizedClosures.FSharpFunc<c, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal ArrayTypeIndexBuilder()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> eacc, ImmutableArray<Position> p)
      {
        // Find the type definition
        var typedef = findTypeDefinition(eacc.Result);
        // The child list has exactly one item, the element type's entry. The dimensions list is
        // not recorded, so two such types that differ only in dimensions differ here only through
        // td.
        var node = new TypeDefinitionIndexNode<c>(FSharpOption<c>.Some(ctx), td, FSharpList<TypeDefinitionIndexNode<c>>.Cons(typedef, FSharpList<TypeDefinitionIndexNode<c>>.Empty));
        return new[] { ObjectIndexSearchResult<c>.NewTypeDefinitionIndex(node) };
      }

      internal static readonly ArrayTypeIndexBuilder<c> Instance = new ArrayTypeIndexBuilder<c>();
    }

    /// <summary>
    /// Builds an entry for a type with two component types, a key and a value, kept as ordered
    /// children.
    /// </summary>
    internal sealed class CodeBlockVisitor<c> : OptimizedClosures.FSharpFunc<c, TypeDefinition, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal CodeBlockVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> keyacc, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> valueacc, ImmutableArray<Position> p)
      {
        // Find the type definition
        var keytypedef = findTypeDefinition(keyacc.Result);
        // The value type is resolved the same way as the key type, from its own child's results.
        var valuetypedef = findTypeDefinition(valueacc.Result);
        // Consing value onto the empty list and then key onto that gives [key; value]. The key
        // entry is always first and the value entry second.
        var node =
          new TypeDefinitionIndexNode<c>(
            FSharpOption<c>.Some(ctx),
            td,
            FSharpList<TypeDefinitionIndexNode<c>>.Cons(keytypedef, FSharpList<TypeDefinitionIndexNode<c>>.Cons(valuetypedef, FSharpList<TypeDefinitionIndexNode<c>>.Empty)));
        return new[] { ObjectIndexSearchResult<c>.NewTypeDefinitionIndex(node) };
      }

      internal static readonly CodeBlockVisitor<c> Instance = new CodeBlockVisitor<c>();
    }

    /// <summary>
    /// Same shape as ArrayTypeIndexBuilder without the dimensions: one type with a single inner
    /// type child.
    /// </summary>
    internal sealed class CodeTypeVisitor<c> : OptimizedClosures.FSharpFunc<c, TypeDefinition, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal CodeTypeVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> eacc, ImmutableArray<Position> p)
      {
        // Find the type definition
        var typedef = findTypeDefinition(eacc.Result);
        // The child list holds only the inner type's entry.
        var node = new TypeDefinitionIndexNode<c>(FSharpOption<c>.Some(ctx), td, FSharpList<TypeDefinitionIndexNode<c>>.Cons(typedef, FSharpList<TypeDefinitionIndexNode<c>>.Empty));
        return new[] { ObjectIndexSearchResult<c>.NewTypeDefinitionIndex(node) };
      }

      internal static readonly CodeTypeVisitor<c> Instance = new CodeTypeVisitor<c>();
    }

    /// <summary>
    /// Handles a type definition with no folded children, so the resulting entry has an empty child
    /// list.
    /// </summary>
    internal sealed class CodeMemberVisitor<c> : OptimizedClosures.FSharpFunc<c, TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal CodeMemberVisitor()
      {
      }

      /// <summary>
      /// Takes only the context and the type, with no position, which makes it a two-argument
      /// function unlike the other type visitors.
      /// </summary>
      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, TypeDefinition td)
      {
        var node = new TypeDefinitionIndexNode<c>(FSharpOption<c>.Some(ctx), td, FSharpList<TypeDefinitionIndexNode<c>>.Empty);
        return new[] { ObjectIndexSearchResult<c>.NewTypeDefinitionIndex(node) };
      }

      internal static readonly CodeMemberVisitor<c> Instance = new CodeMemberVisitor<c>();
    }

    /// <summary>
    /// Turns a name and a folded expression into an annotation entry.
    /// </summary>
    internal sealed class AnnotationIndexBuilder<c> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal AnnotationIndexBuilder()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Identifier id, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc, ImmutableArray<Position> p)
      {
        // The Annotation is rebuilt from the expression's source syntax and the position p. The
        // expression's folded results are dropped, so entries produced inside the expression do
        // not appear in this result.
        var annotation = new Annotation(id, eacc.Source, p);
        return new[] { ObjectIndexSearchResult<c>.NewAnnotationIndex(new AnnotationIndexNode<c>(FSharpOption<c>.Some(ctx), annotation)) };
      }

      internal static readonly AnnotationIndexBuilder<c> Instance = new AnnotationIndexBuilder<c>();
    }

    /// <summary>
    /// Handles a property whose value is a single string. The value v is ignored, and only the
    /// property, its key k and the position feed the lookup.
    /// </summary>
    internal sealed class PropertyValueIndexBuilder<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal PropertyValueIndexBuilder()
      {
      }

      /// <summary>
      /// The output is whatever FindAnnotationIdentifier returns for the context, property, key and
      /// position. It is not necessarily a single entry like those from the builders above.
      /// </summary>
      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
      {
        return FindAnnotationIdentifier(ctx, node, k, p);
      }

      internal static readonly PropertyValueIndexBuilder<c> Instance = new PropertyValueIndexBuilder<c>();
    }

    /// <summary>
    /// Same signature and same behaviour as PropertyValueIndexBuilder: the string value plays no
    /// part in the result.
    /// </summary>
    internal sealed class PropertyNameVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal PropertyNameVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
      {
        return FindAnnotationIdentifier(ctx, node, k, p);
      }

      internal static readonly PropertyNameVisitor<c> Instance = new PropertyNameVisitor<c>();
    }

    /// <summary>
    /// Variant for properties whose value is a list of strings. The list is not inspected.
    /// </summary>
    internal sealed class PropertyListIndexBuilder<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal PropertyListIndexBuilder()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p)
      {
        return FindAnnotationIdentifier(ctx, node, k, p);
      }

      internal static readonly PropertyListIndexBuilder<c> Instance = new PropertyListIndexBuilder<c>();
    }

    /// <summary>
    /// Curried variant. The optimized closure bases in FSharp.Core take at most five arguments, so
    /// the sixth argument, the position array, is supplied to the closure that Invoke returns.
    /// </summary>
    internal sealed class PropertyAttributeVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>
    {
      internal PropertyAttributeVisitor()
      {
      }

      /// <summary>
      /// No lookup happens here. The five arguments are captured, and FindAnnotationIdentifier runs
      /// only when the returned closure is applied to a position.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> Invoke(c ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
      {
        return new PropertyAttributesClosure<c>(this, ctx, node, k, v, attributes);
      }

      internal static readonly PropertyAttributeVisitor<c> Instance = new PropertyAttributeVisitor<c>();
    }

    /// <summary>
    /// Holds the first five arguments of PropertyAttributeVisitor until the position array arrives.
    /// </summary>
    internal sealed class PropertyAttributesClosure<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      /// <summary>
      /// Parent, v and attributes are stored, but Invoke does not read them.
      /// </summary>
      public PropertyAttributeVisitor<c> Parent;
      public c ctx;
      public Property node;
      public Identifier k;
      public string v;
      public FSharpOption<LabelAttributes> attributes;

      internal PropertyAttributesClosure(PropertyAttributeVisitor<c> parent, c ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
      {
        Parent = parent;
        this.ctx = ctx;
        this.node = node;
        this.k = k;
        this.v = v;
        this.attributes = attributes;
      }

      /// <summary>
      /// Runs the same lookup as the other property visitors, using the captured ctx, node and key
      /// plus the late position p.
      /// </summary>
      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(ImmutableArray<Position> p)
      {
        return FindAnnotationIdentifier(ctx, node, k, p);
      }
    }

    /// <summary>
    /// Variant for properties whose default value is a list of optional identifiers. vs is not
    /// examined.
    /// </summary>
    internal sealed class PropertyDefaultVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      internal PropertyDefaultVisitor()
      {
      }

      public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p)
      {
        return FindAnnotationIdentifier(ctx, node, k, p);
      }

      internal static readonly PropertyDefaultVisitor<c> Instance = new PropertyDefaultVisitor<c>();
    }

    internal sealed partial class IdentifierEqualsStringFilter<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
      /// <summary>
      /// Created with no captured state. According to its base type, its fourth argument is a list
      /// of IdentifierEqualsString values.
      /// </summary>
      internal IdentifierEqualsStringFilter()
      {
      }
    }
  }
}
