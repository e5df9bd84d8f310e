/*
 * Builds fold handlers that turn xmlport, enum and .NET declaration nodes into index search
 * results for context type T. Each factory passes callbacks to Folder.Build and wraps the
 * resulting folder with EventFolder.add. That gives a function from a FunctionDeclaration to a
 * fold result over expressions. Each callback reads its children's folded results and pulls out
 * properties, triggers, nested xmlport nodes or .NET types with the find helpers. It then returns
 * a one-element sequence holding a new index node, with the context wrapped as Some. Some
 * callbacks receive their position as a separate curried argument.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSnapshotIndexer
{
    /// <summary>
    /// This handler covers an xmlport node that carries a table reference and produces an
    /// XmlPortTableElementIndex. The node keeps its nested nodes from nacc and its properties and
    /// triggers from pacc.
    /// </summary>
    public static Func<FunctionDeclaration, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>>>
    xmlPort<T>() => EventFolder.add(Folder.Build(
        onXmlPort: (T ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<T>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc) =>
        {
            // Properties and triggers are both taken from the same folded property results in
            // pacc.Result.
            var properties = findProperties(pacc.Result);
            var triggers = findTriggers(pacc.Result);
            var xacc = findAbstractXmlPortNodes(nacc.Result);

            // A singleton sequence matches the IEnumerable result type that the folded children
            // carry.
            return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewXmlPortTableElementIndex(
                new XmlPortTableElementIndexNode<T>(
                    FSharpOption<T>.Some(ctx),
                    properties,
                    triggers,
                    name,
                    table,
                    xacc)));
        }));

    /// <summary>
    /// This factory handles two node kinds. An xmlport node without a table becomes a text element
    /// index, and an xmlport field becomes a field element index that carries its expression and
    /// position.
    /// </summary>
    public static Func<FunctionDeclaration, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>>>
    xmlPortField<T>() => EventFolder.add(Folder.Build(
        onXmlPort: (T ctx, Identifier name, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<T>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc) =>
        {
            var properties = findProperties(pacc.Result);
            var triggers = findTriggers(pacc.Result);
            var xacc = findAbstractXmlPortNodes(nacc.Result);

            return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewXmlPortTextElementIndex(
                new XmlPortTextElementIndexNode<T>(
                    FSharpOption<T>.Some(ctx),
                    properties,
                    triggers,
                    name,
                    xacc)));
        },
        onXmlPortField: (T ctx, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>> eacc, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<T>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc) =>
            (Position epos) =>
            {
                // Here the position arrives as a second curried argument after the folded parts;
                // the attribute handler below takes epos as an ordinary parameter.
                var properties = findProperties(pacc.Result);
                var triggers = findTriggers(pacc.Result);
                var xacc = findAbstractXmlPortNodes(nacc.Result);

                // The node receives eacc.Source, the field expression's Source, rather than its
                // folded Result.
                return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewXmlPortFieldElementIndex(
                    new XmlPortFieldElementIndexNode<T>(
                        FSharpOption<T>.Some(ctx),
                        properties,
                        triggers,
                        name,
                        eacc.Source,
                        epos,
                        xacc)));
            }));

    /// <summary>
    /// This factory is the attribute counterpart of xmlPortField. It folds no nested xmlport nodes,
    /// so text and field attribute indexes are built from properties, triggers, name and, for
    /// fields, the expression and position.
    /// </summary>
    public static Func<FunctionDeclaration, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>>>
    xmlPortFieldAttributes<T>() => EventFolder.add(Folder.Build(
        onXmlPort: (T ctx, Identifier name, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc) => 
        {
            var properties = findProperties(pacc.Result);
            var triggers = findTriggers(pacc.Result);

            return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewXmlPortTextAttributeIndex(
                new XmlPortTextAttributeIndexNode<T>(
                    FSharpOption<T>.Some(ctx),
                    properties,
                    triggers,
                    name)));
        },
        onXmlPortField: (T ctx, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>> eacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc, Position epos) =>
        {
            // Triggers are still looked up among the folded properties, just as for elements.
            var properties = findProperties(pacc.Result);
            var triggers = findTriggers(pacc.Result);

            return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewXmlPortFieldAttributeIndex(
                new XmlPortFieldAttributeIndexNode<T>(
                    FSharpOption<T>.Some(ctx),
                    properties,
                    triggers,
                    name,
                    eacc.Source,
                    epos)));
        }));

    /// <summary>
    /// This factory produces one EnumValueIndex per enum value, holding its number, identifier and
    /// properties. No triggers are extracted for enum values.
    /// </summary>
    public static Func<FunctionDeclaration, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>>>
    enum_<T>() => EventFolder.add(Folder.Build(
        onEnum: (T ctx, int num, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc, ImmutableArray<Position> p) =>
        {
            var properties = findProperties(pacc.Result);

            return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewEnumValueIndex(
                new EnumValueIndexNode<T>(
                    FSharpOption<T>.Some(ctx),
                    num,
                    id,
                    properties)));
        }));

    /// <summary>
    /// This factory indexes a .NET assembly declaration with its properties and the type
    /// declarations found in its folded types tacc.
    /// </summary>
    public static Func<FunctionDeclaration, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>>>
    dotNetAssembly<T>() => EventFolder.add(Folder.Build(
        onDotNetAssembly: (T ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc, Folded<DotNetTypeDeclaration, IEnumerable<ObjectIndexSearchResult<T>>> tacc, ImmutableArray<Position> p) =>
        {
            var properties = findProperties(pacc.Result);
            // Type nodes come from tacc, not pacc, so the assembly node holds its types separately
            // from its properties.
            var types = findDotNetTypes(tacc.Result);

            return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewDotNetAssemblyIndex(
                new DotNetAssemblyIndexNode<T>(
                    FSharpOption<T>.Some(ctx),
                    id,
                    properties,
                    types)));
        }));

    /// <summary>
    /// This factory indexes a .NET type declaration, keeping its expression and optional alias
    /// exactly as given to the callback.
    /// </summary>
    public static Func<FunctionDeclaration, Folded<Expression, IEnumerable<ObjectIndexSearchResult<T>>>>
    dotNetType<T>() => EventFolder.add(Folder.Build(
        onDotNetType: (T ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<ObjectIndexSearchResult<T>>> pacc) =>
            (ImmutableArray<Position> p) =>
            {
                // Only properties are extracted here; the node stores id, exp and alias unchanged.
                var properties = findProperties(pacc.Result);

                return SeqModule.Singleton(ObjectIndexSearchResult<T>.NewDotNetTypeIndex(
                    new DotNetTypeIndexNode<T>(
                        FSharpOption<T>.Some(ctx),
                        id,
                        exp,
                        alias,
                        properties)));
            }));
}
