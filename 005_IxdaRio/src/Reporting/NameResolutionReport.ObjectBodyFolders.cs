/*
 * Merges name-resolution results collected from the parts of an object body (tables, queries, XML
 * ports, codeunits and enums) into one sequence per object. Each class is an F# function object
 * whose Invoke receives already-folded child accumulators and appends their Result sequences in a
 * fixed order. Where an optional part is absent, its results are skipped. Some combiners take a
 * context, an id and a name, and return a function of Positions whose output comes only from the
 * folded body. All the combiners share a static Instance.
 */
using Folder = Vallavan.Folder;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio.Reporting;

using Results = IEnumerable<NameResolutionResult>;
using Positions = ImmutableArray<Vallavan.Syntax.Position>;
using CallbackDeclarations = Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>;
using TableBody = Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>;
using QueryBody = Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>;
using RequestPage = Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>;
using XmlPortBody = Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>;
using CodeunitBody = Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration>;
using EnumBody = Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>;

public static partial class NameResolutionReport
{
    internal sealed partial class CombinedResultsFunction : FSharpFunc<Folder.Folded<CallbackDeclarations, Results>, Results>
    {
        /// <summary>
        /// Combines the callback accumulator with the pacc, facc, kacc and optional gacc
        /// accumulators this instance already holds.
        /// </summary>
        public override Results Invoke(Folder.Folded<CallbackDeclarations, Results> cacc)
        {
            // Fixes the output order as pacc, then facc, then kacc. SeqModule.Append builds lazy
            // sequences, so no result is computed until the caller enumerates it.
            Results results = SeqModule.Append(SeqModule.Append(pacc.Result, facc.Result), kacc.Result);
            // An F# None option is represented as null, so this test means gacc is Some. When it
            // is None, the output is just pacc, facc, kacc, then cacc.
            if (gacc != null)
            {
                results = SeqModule.Append(results, gacc.Value.Result);
            }
            // Callback results always come last, after the optional gacc results.
            return SeqModule.Append(results, cacc.Result);
        }
    }

    /// <summary>
    /// Combines table body results with system field results. It returns a function of Positions
    /// instead of a final sequence.
    /// </summary>
    [Serializable]
    internal sealed class ObjectFieldKeysFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folder.Folded<TableBody, Results>, Folder.Folded<FSharpList<SystemField>, Results>, FSharpFunc<Positions, Results>>
    {
        internal ObjectFieldKeysFolder()
        {
        }

        /// <summary>
        /// The output comes only from tbacc and sfacc. The context, id and name arguments play no
        /// part in the sequence that is built.
        /// </summary>
        public override FSharpFunc<Positions, Results> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folder.Folded<TableBody, Results> tbacc, Folder.Folded<FSharpList<SystemField>, Results> sfacc)
        {
            // FromConverter wraps the lambda as an F# function. Whatever positions it is given, it
            // yields all table body results followed by all system field results, lazily through
            // Enumerable.Concat.
            return FSharpFunc<Positions, Results>.FromConverter(p => System.Linq.Enumerable.Concat(tbacc.Result, sfacc.Result));
        }

        /// <summary>
        /// Holds no state, so a single shared instance serves every call.
        /// </summary>
        internal static readonly ObjectFieldKeysFolder Instance = new ObjectFieldKeysFolder();
    }

    /// <summary>
    /// Takes the table body accumulator plus context, id, name and object reference, and defers the
    /// result until positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class ObjectFieldGroupsFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folder.Folded<TableBody, Results>, FSharpFunc<Positions, Results>>
    {
        internal ObjectFieldGroupsFolder()
        {
        }

        public override FSharpFunc<Positions, Results> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Folder.Folded<TableBody, Results> tbacc)
        {
            // Instead of wrapping a lambda, it returns a dedicated function object that carries
            // all its arguments plus this folder.
            return new PartialObjectBinder(this, ctx, id, name, bid, tbacc);
        }

        internal static readonly ObjectFieldGroupsFolder Instance = new ObjectFieldGroupsFolder();
    }

    /// <summary>
    /// A partially applied form of ObjectFieldGroupsFolder: it stores the first five arguments and
    /// waits for the positions argument.
    /// </summary>
    [Serializable]
    internal sealed class PartialObjectBinder : FSharpFunc<Positions, Results>
    {
        /// <summary>
        /// Back-reference to the folder that created this binder. Invoke does not read it.
        /// </summary>
        public ObjectFieldGroupsFolder ObjectBinder;
        public SemanticAnalysis.NodePath ctx;
        public int id;
        public string name;
        public ObjectReference bid;
        public Folder.Folded<TableBody, Results> tbacc;

        internal PartialObjectBinder(ObjectFieldGroupsFolder objectBinder, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Folder.Folded<TableBody, Results> tbacc)
        {
            ObjectBinder = objectBinder;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.bid = bid;
            this.tbacc = tbacc;
        }

        /// <summary>
        /// Yields exactly the folded table body results. The positions and the other stored fields
        /// do not change the output.
        /// </summary>
        public override Results Invoke(Positions p)
        {
            return tbacc.Result;
        }
    }

    /// <summary>
    /// Combines a query object's results in the order properties, query elements, callbacks.
    /// </summary>
    [Serializable]
    internal sealed class ObjectQueryFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Property, Results>, Folder.Folded<QueryElements, Results>, Folder.Folded<CallbackDeclarations, Results>, Results>
    {
        internal ObjectQueryFolder()
        {
        }

        public override Results Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Property, Results> pacc, Folder.Folded<QueryElements, Results> eacc, Folder.Folded<CallbackDeclarations, Results> cacc)
        {
            // Example: if pacc yields [a], eacc yields [b, c] and cacc yields [d], the result
            // enumerates a, b, c, d.
            return SeqModule.Append(SeqModule.Append(pacc.Result, eacc.Result), cacc.Result);
        }

        internal static readonly ObjectQueryFolder Instance = new ObjectQueryFolder();
    }

    /// <summary>
    /// Folds a query element by passing its folded query body through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ObjectQueryElementsFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folder.Folded<QueryBody, Results>, Positions, Results>
    {
        internal ObjectQueryElementsFolder()
        {
        }

        /// <summary>
        /// The element's own id, name and positions add nothing. Only qbacc.Result is returned.
        /// </summary>
        public override Results Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folder.Folded<QueryBody, Results> qbacc, Positions p)
        {
            return qbacc.Result;
        }

        internal static readonly ObjectQueryElementsFolder Instance = new ObjectQueryElementsFolder();
    }

    /// <summary>
    /// Combines an XML port's results. The schema and request page parts are optional.
    /// </summary>
    [Serializable]
    internal sealed class ObjectXmlPortFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Property, Results>, FSharpOption<Folder.Folded<XmlPortSchema, Results>>, FSharpOption<Folder.Folded<RequestPage, Results>>, Folder.Folded<CallbackDeclarations, Results>, Results>
    {
        internal ObjectXmlPortFolder()
        {
        }

        /// <summary>
        /// The order is properties, then schema, then request page, then callbacks. Absent optional
        /// parts leave no gap.
        /// </summary>
        public override Results Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Property, Results> pacc, FSharpOption<Folder.Folded<XmlPortSchema, Results>> sacc, FSharpOption<Folder.Folded<RequestPage, Results>> rpacc, Folder.Folded<CallbackDeclarations, Results> cacc)
        {
            Results results = pacc.Result;
            // A None schema (null) is skipped, so an XML port without a schema contributes only
            // its property, request page and callback results.
            if (sacc != null)
            {
                results = SeqModule.Append(results, sacc.Value.Result);
            }
            // Checked separately from the schema, so either optional part may be present on its
            // own.
            if (rpacc != null)
            {
                results = SeqModule.Append(results, rpacc.Value.Result);
            }
            // Callback results are appended unconditionally, as the final segment.
            return SeqModule.Append(results, cacc.Result);
        }

        internal static readonly ObjectXmlPortFolder Instance = new ObjectXmlPortFolder();
    }

    /// <summary>
    /// Folds an XML port schema element by returning its folded body results unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ObjectXmlPortSchemaFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folder.Folded<XmlPortBody, Results>, Positions, Results>
    {
        internal ObjectXmlPortSchemaFolder()
        {
        }

        /// <summary>
        /// Only xbacc.Result reaches the output. The element's id, name and positions are not
        /// added.
        /// </summary>
        public override Results Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folder.Folded<XmlPortBody, Results> xbacc, Positions p)
        {
            return xbacc.Result;
        }

        internal static readonly ObjectXmlPortSchemaFolder Instance = new ObjectXmlPortSchemaFolder();
    }

    /// <summary>
    /// Combines a body made of properties, procedure declarations and event declarations.
    /// </summary>
    [Serializable]
    internal sealed class ObjectProcedureEventFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Property, Results>, Folder.Folded<ProcedureDeclaration, Results>, Folder.Folded<EventDeclaration, Results>, Results>
    {
        internal ObjectProcedureEventFolder()
        {
        }

        public override Results Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Property, Results> pacc, Folder.Folded<ProcedureDeclaration, Results> pdacc, Folder.Folded<EventDeclaration, Results> edacc)
        {
            // The order is property results, procedure results, then event results.
            return SeqModule.Append(SeqModule.Append(pacc.Result, pdacc.Result), edacc.Result);
        }

        internal static readonly ObjectProcedureEventFolder Instance = new ObjectProcedureEventFolder();
    }

    /// <summary>
    /// Folds a named procedure by returning its folded codeunit body results.
    /// </summary>
    [Serializable]
    internal sealed class ObjectNamedProcedureFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folder.Folded<CodeunitBody, Results>, Positions, Results>
    {
        internal ObjectNamedProcedureFolder()
        {
        }

        /// <summary>
        /// The name and positions do not alter the output. It is exactly bacc.Result.
        /// </summary>
        public override Results Invoke(SemanticAnalysis.NodePath ctx, string name, Folder.Folded<CodeunitBody, Results> bacc, Positions p)
        {
            return bacc.Result;
        }

        internal static readonly ObjectNamedProcedureFolder Instance = new ObjectNamedProcedureFolder();
    }

    /// <summary>
    /// Combines an enum's results: properties first, then values.
    /// </summary>
    [Serializable]
    internal sealed class EnumCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Property, Results>, Folder.Folded<EnumValue, Results>, Results>
    {
        internal EnumCombiner()
        {
        }

        public override Results Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Property, Results> pacc, Folder.Folded<EnumValue, Results> vacc)
        {
            // Example: property results [p1] and value results [v1, v2] enumerate as p1, v1, v2.
            return SeqModule.Append(pacc.Result, vacc.Result);
        }

        internal static readonly EnumCombiner Instance = new EnumCombiner();
    }

    /// <summary>
    /// Handles an enum value with its implemented interfaces, returning a function of Positions
    /// rather than a final sequence.
    /// </summary>
    [Serializable]
    internal sealed class EnumValueBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, FSharpList<ObjectReference>, Folder.Folded<EnumBody, Results>, FSharpFunc<Positions, Results>>
    {
        internal EnumValueBinder()
        {
        }

        /// <summary>
        /// Returns a function object that stores the context, id, name, interface list and body
        /// accumulator for later use.
        /// </summary>
        public override FSharpFunc<Positions, Results> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folder.Folded<EnumBody, Results> bacc)
        {
            // Passes this binder first, then the five arguments in the same order as the fields of
            // PartialEnumBinder.
            return new PartialEnumBinder(this, ctx, id, name, interfaces, bacc);
        }

        internal static readonly EnumValueBinder Instance = new EnumValueBinder();
    }

    [Serializable]
    internal sealed partial class PartialEnumBinder : FSharpFunc<Positions, Results>
    {
        /// <summary>
        /// Fields that hold the binder and the arguments EnumValueBinder.Invoke passed when it
        /// built this object.
        /// </summary>
        public EnumValueBinder EnumBinder;
        public SemanticAnalysis.NodePath ctx;
        public int id;
        public string name;
        public FSharpList<ObjectReference> interfaces;
        public Folder.Folded<EnumBody, Results> bacc;
    }
}
