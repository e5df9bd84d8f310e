/*
 * Supplies the combining functions for a fold that searches the syntax tree for a declaration
 * reference, where each node yields a value option holding a NodePath. Child results are merged by
 * a first-found rule: an earlier argument wins whenever it holds a value, so the search keeps the
 * earliest match in argument order and drops later ones. Several folds return curried F# functions
 * that ignore their Position or path argument and only forward merged child results. The initial
 * functions seed the fold with a constant, and the interface fold packs its arguments into an
 * InterfaceReferenceLookup instead of merging them here.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace Vallavan.Semantics
{
  public static partial class DeclarationReferenceExtensions
  {
    /// <summary>
    /// Picks first when it holds a value, otherwise second, so two empty inputs give empty.
    /// Example: (None, Some p) gives Some p, and (Some a, Some b) gives Some a.
    /// </summary>
    private static FSharpValueOption<NodePath> firstFound(FSharpValueOption<NodePath> first, FSharpValueOption<NodePath> second) =>
      first.IsSome ? first : second;

    /// <summary>
    /// Chains firstFound twice so the order of preference is expression, then xml port, then
    /// property. Example: expression None, xml Some x, property Some y gives Some x. The position,
    /// context and name are not used, and the Results are read only when the returned function is
    /// invoked.
    /// </summary>
    internal static readonly Func<NodePath, Identifier, Vallavan.Folder.Folded<Expression, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<XmlPortNode, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<Position, FSharpValueOption<NodePath>>> getDeclarationReferenceFolderImpl =
      (context, name, expressionAccumulated, xmlAccumulated, propertyAccumulated) =>
        FSharpFunc<Position, FSharpValueOption<NodePath>>.FromConverter(
          epos => firstFound(firstFound(expressionAccumulated.Result, xmlAccumulated.Result), propertyAccumulated.Result)
        );

    /// <summary>
    /// Forwards only the property result, without consulting the context path or name.
    /// </summary>
    internal static readonly Func<NodePath, Identifier, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> foldNamedPropertyReference =
      (context, name, propertyAccumulated) => propertyAccumulated.Result;

    /// <summary>
    /// Prefers the expression result and falls back to the property result, ignoring the position.
    /// </summary>
    internal static readonly Func<NodePath, Identifier, Vallavan.Folder.Folded<Expression, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, Position, FSharpValueOption<NodePath>> foldNamedExpressionPropertyReference =
      (context, name, expressionAccumulated, propertyAccumulated, epos) =>
        firstFound(expressionAccumulated.Result, propertyAccumulated.Result);

    /// <summary>
    /// Returns a function that gives the same seed value for every context path it is applied to.
    /// </summary>
    internal static readonly Func<FSharpValueOption<NodePath>, FSharpFunc<NodePath, FSharpValueOption<NodePath>>> initialDeclarationReference =
      initial => FSharpFunc<NodePath, FSharpValueOption<NodePath>>.FromConverter(context => initial);

    /// <summary>
    /// Of two enum value results the first non-empty one wins.
    /// </summary>
    internal static readonly Func<NodePath, Vallavan.Folder.Folded<EnumValue, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<EnumValue, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> foldEnumValuesReference =
      (context, firstValueAccumulated, secondValueAccumulated) =>
        firstFound(firstValueAccumulated.Result, secondValueAccumulated.Result);

    /// <summary>
    /// Passes the property result through, leaving id, name and positions unused.
    /// </summary>
    internal static readonly Func<NodePath, int, Identifier, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>> foldObjectPropertyReference =
      (context, id, name, propertyAccumulated, positions) => propertyAccumulated.Result;

    /// <summary>
    /// Seeds object reference folds with a constant, as initialDeclarationReference does.
    /// </summary>
    internal static readonly Func<FSharpValueOption<NodePath>, FSharpFunc<NodePath, FSharpValueOption<NodePath>>> initialObjectReference =
      initial => FSharpFunc<NodePath, FSharpValueOption<NodePath>>.FromConverter(context => initial);

    /// <summary>
    /// Of two assembly results the first non-empty one wins.
    /// </summary>
    internal static readonly Func<NodePath, Vallavan.Folder.Folded<DotNetAssembly, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<DotNetAssembly, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> foldAssembliesReference =
      (context, firstAssemblyAccumulated, secondAssemblyAccumulated) =>
        firstFound(firstAssemblyAccumulated.Result, secondAssemblyAccumulated.Result);

    /// <summary>
    /// Prefers a match in the property over one in the .NET type declaration.
    /// </summary>
    internal static readonly Func<NodePath, Identifier, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<DotNetTypeDeclaration, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>> foldDotNetTypePropertyReference =
      (context, id, propertyAccumulated, typeAccumulated, positions) =>
        firstFound(propertyAccumulated.Result, typeAccumulated.Result);

    /// <summary>
    /// Seeds .NET reference folds with a constant, independent of the path.
    /// </summary>
    internal static readonly Func<FSharpValueOption<NodePath>, FSharpFunc<NodePath, FSharpValueOption<NodePath>>> initialDotNetReference =
      initial => FSharpFunc<NodePath, FSharpValueOption<NodePath>>.FromConverter(context => initial);

    /// <summary>
    /// Of two type declaration results the first non-empty one wins.
    /// </summary>
    internal static readonly Func<NodePath, Vallavan.Folder.Folded<DotNetTypeDeclaration, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<DotNetTypeDeclaration, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> foldDotNetTypeDeclarationsReference =
      (context, firstTypeAccumulated, secondTypeAccumulated) =>
        firstFound(firstTypeAccumulated.Result, secondTypeAccumulated.Result);

    /// <summary>
    /// Builds a function that ignores its positions and returns the property result; the expression
    /// and alias do not affect it.
    /// </summary>
    internal static readonly Func<NodePath, Identifier, Expression, FSharpOption<Identifier>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> foldAliasedPropertyReference =
      (context, id, exp, alias, propertyAccumulated) =>
        FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>.FromConverter(positions => propertyAccumulated.Result);

    /// <summary>
    /// Prefers a property match over a match in the code block tuple.
    /// </summary>
    internal static readonly Func<NodePath, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> foldPropertyOrCodeBlockReference =
      (context, propertyAccumulated, codeBlockAccumulated) =>
        firstFound(propertyAccumulated.Result, codeBlockAccumulated.Result);

    /// <summary>
    /// Merges nothing here and captures every argument in a lookup object, which serves as the
    /// function from positions to a result.
    /// </summary>
    internal static readonly Func<NodePath, int, string, FSharpList<ObjectReference>, Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> foldInterfaceReference =
      (context, id, name, interfaces, codeBlockAccumulated) =>
        new InterfaceReferenceLookup(context, id, name, interfaces, codeBlockAccumulated);

    internal sealed partial class InterfaceReferenceLookup : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Public fields hold the constructor arguments as given: the context path, id, name,
      /// interface list and folded code block accumulation.
      /// </summary>
      public NodePath ctx;
      public int id;
      public string name;
      public FSharpList<ObjectReference> interfaces;
      public Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> cbacc;

      /// <summary>
      /// Stores each argument in its matching field without checking for null.
      /// </summary>
      internal InterfaceReferenceLookup(NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> cbacc)
      {
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.interfaces = interfaces;
        this.cbacc = cbacc;
      }
    }
  }
}
