/*
 * Defines the settings record that controls how a node path grows while a syntax tree is folded,
 * plus small curried callbacks that the fold invokes. The property fold helpers ignore their
 * context and either return or concatenate the results already accumulated. Each per-node step
 * callback takes a syntax node and the current NodePath. It either pushes a new step that records
 * the node, with the current path as its parent, or returns the same path instance unchanged. Each
 * step callback keeps the options it was built with. Its flags decide which node kinds add steps,
 * and its optional OnNodePath observer is notified only when a step actually produced a new path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics {
  public static partial class NodePathContextBuilder {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class NodePathContextBuilderOptions {
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public bool InjectRootPropertyStep { get; }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public bool IncludeAllProperties { get; }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public bool IncludeAllDeclarations { get; }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public bool IncludeSemanticDetails { get; }
      /// <summary>
      /// Optional workspace index. Both Semantics presets set it to Some, and
      /// PresentationFullContext leaves it None (null).
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpOption<Vallavan.Index.WorkspaceSymbolIndex> SymbolIndex { get; }

      /// <summary>
      /// Observer of newly built paths. Every step class below calls it with the new path only when
      /// that path is a different instance from the one passed in. None, represented as null, turns
      /// notification off.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> OnNodePath { get; }

      /// <summary>
      /// Keeps this type's public and non-public fields and properties from being trimmed away, so
      /// reflection-based printing such as the "%+A" in ToString can still read them.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.NodePathContextBuilder.NodePathContextBuilderOptions))]
      public NodePathContextBuilderOptions(
        bool injectRootPropertyStep,
        bool includeAllProperties,
        bool includeAllDeclarations,
        bool includeSemanticDetails,
        FSharpOption<Vallavan.Index.WorkspaceSymbolIndex> symbolIndex,
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath) {
        // Plain field-by-field assignment with no validation, so a None SymbolIndex or OnNodePath
        // is stored as null.
        InjectRootPropertyStep = injectRootPropertyStep;
        IncludeAllProperties = includeAllProperties;
        IncludeAllDeclarations = includeAllDeclarations;
        IncludeSemanticDetails = includeSemanticDetails;
        SymbolIndex = symbolIndex;
        OnNodePath = onNodePath;
      }

      public override string ToString() {
        // "%+A" prints the record structurally with every field named, which makes option sets
        // easy to compare in logs.
        return ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<NodePathContextBuilderOptions, string>, Unit, string, string, NodePathContextBuilderOptions>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Semantic details are on, but properties and declarations are off. With
      /// IncludeAllDeclarations false, EventDeclarationNodePathStep returns the input path for
      /// every event.
      /// </summary>
      public static NodePathContextBuilderOptions SemanticsOnly(Vallavan.Index.WorkspaceSymbolIndex symbolIndex) {
        return new NodePathContextBuilderOptions(
          injectRootPropertyStep: true,
          includeAllProperties: false,
          includeAllDeclarations: false,
          includeSemanticDetails: true,
          symbolIndex: FSharpOption<Vallavan.Index.WorkspaceSymbolIndex>.Some(symbolIndex),
          onNodePath: null);
      }

      /// <summary>
      /// Same as SemanticsOnly except that all properties and declarations are included, so event
      /// declarations also push EventStep entries.
      /// </summary>
      public static NodePathContextBuilderOptions SemanticsFullContext(Vallavan.Index.WorkspaceSymbolIndex symbolIndex) {
        return new NodePathContextBuilderOptions(
          injectRootPropertyStep: true,
          includeAllProperties: true,
          includeAllDeclarations: true,
          includeSemanticDetails: true,
          symbolIndex: FSharpOption<Vallavan.Index.WorkspaceSymbolIndex>.Some(symbolIndex),
          onNodePath: null);
      }

      /// <summary>
      /// Expression-bodied, so each access builds a new instance. IncludeSemanticDetails is false,
      /// so the Expression, Statement and TypeDefinition steps pass the path through. The variable,
      /// parameter, procedure and event steps are gated differently and can still push steps.
      /// </summary>
      public static NodePathContextBuilderOptions PresentationFullContext => new NodePathContextBuilderOptions(
        injectRootPropertyStep: false,
        includeAllProperties: true,
        includeAllDeclarations: true,
        includeSemanticDetails: false,
        symbolIndex: null,
        onNodePath: null);
    }

    internal sealed partial class PassPropertyResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      /// <summary>
      /// Fold callback for a single property. It ignores the path, the name and the positions, and
      /// forwards the result already accumulated for the property.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pracc, ImmutableArray<Vallavan.Syntax.Position> p) {
        return pracc.Result;
      }
      /// <summary>
      /// Shared stateless instance for each element type r, so no closure is allocated per call.
      /// </summary>
      internal static readonly PassPropertyResult<r> Instance = new PassPropertyResult<r>();
    }

    [Serializable]
    internal sealed class AppendPropertyAndAssemblyResults<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.DotNetAssembly, IEnumerable<r>>, IEnumerable<r>> {
      [DebuggerNonUserCode]
      internal AppendPropertyAndAssemblyResults() {
      }
      /// <summary>
      /// Combines the two accumulated sequences with the property results first and the assembly
      /// results after them. Seq.append concatenates lazily, so neither sequence is enumerated
      /// here.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, Vallavan.Folder.Folded<Vallavan.Syntax.DotNetAssembly, IEnumerable<r>> dnaacc) {
        return SeqModule.Append<r>(pacc.Result, dnaacc.Result);
      }
      internal static readonly AppendPropertyAndAssemblyResults<r> Instance = new AppendPropertyAndAssemblyResults<r>();
    }

    [Serializable]
    internal sealed class PassPropertyAssemblyResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.DotNetAssembly>, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      [DebuggerNonUserCode]
      internal PassPropertyAssemblyResult() {
      }
      /// <summary>
      /// Same pass-through as PassPropertyResult, but the folded node is a property paired with its
      /// assembly.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.DotNetAssembly>, IEnumerable<r>> bacc, ImmutableArray<Vallavan.Syntax.Position> p) {
        return bacc.Result;
      }
      internal static readonly PassPropertyAssemblyResult<r> Instance = new PassPropertyAssemblyResult<r>();
    }

    /// <summary>
    /// Pushes an expression context only when semantic details are requested.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Expression, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal ExpressionNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Delegates to NodePath.AddExpressionContext. With IncludeSemanticDetails false, the result
      /// is the input instance, so the observer is skipped.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.Expression e, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        if (options.IncludeSemanticDetails) {
          result = nodePath.AddExpressionContext(e);
        }
        else {
          result = nodePath;
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        // Reference inequality means "a step was added". It stops the observer from seeing the
        // same path again for nodes that contributed nothing.
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class StatementNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Statement, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal StatementNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Only two statement kinds extend the path, and only with semantic details on. An assignment
      /// becomes an AssignStep and a with-statement becomes a WithDoStep. Both hold the statement's
      /// first tuple component, an Expression, with the current path as parent. Every other
      /// statement returns the input path.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.Statement s, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        if (options.IncludeSemanticDetails) {
          if (s is Vallavan.Syntax.Statement.StmtAssign assignStatement) {
            result = SemanticAnalysis.NodePath.NewAssignStep(new SemanticAnalysis.Step<Vallavan.Syntax.Expression>(
              assignStatement.Item.Item1, nodePath));
          }
          else if (s is Vallavan.Syntax.Statement.StmtWith withStatement) {
            result = SemanticAnalysis.NodePath.NewWithDoStep(new SemanticAnalysis.Step<Vallavan.Syntax.Expression>(
              withStatement.Item.Item1, nodePath));
          }
          else {
            result = nodePath;
          }
        }
        else {
          result = nodePath;
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class TypeDefinitionNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.TypeDefinition, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal TypeDefinitionNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Delegates to NodePath.AddTypeDefinitionStep when semantic details are on; otherwise the
      /// input path is returned untouched.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.TypeDefinition td, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        if (options.IncludeSemanticDetails) {
          result = nodePath.AddTypeDefinitionStep(td);
        }
        else {
          result = nodePath;
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class VariableDeclarationNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.VariableDeclaration, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal VariableDeclarationNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Not gated by any option flag, so this runs under every preset. Sequence nodes and any case
      /// other than _VariableDeclaration return the input path. A single declaration pushes a
      /// VariableStep instead.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.VariableDeclaration vd, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        if (vd is Vallavan.Syntax.VariableDeclaration.VariableDeclarationSequence
            || !(vd is Vallavan.Syntax.VariableDeclaration._VariableDeclaration declaration)) {
          result = nodePath;
        }
        else {
          // Item3 is the declared type and Item2 the identifier. Together they form the
          // TypedIdentifier the VariableStep carries.
          Vallavan.Syntax.TypeDefinition typeDefinition = declaration.Item.Item3;
          Vallavan.Syntax.Identifier identifier = declaration.Item.Item2;
          // Declarations reached through this step are always recorded with Local scope, whatever
          // their position.
          SemanticAnalysis.VariableStep variableStep = new SemanticAnalysis.VariableStep(
            new Vallavan.Syntax.TypedIdentifier(identifier, typeDefinition), Vallavan.Syntax.VariableScope.Local);
          result = SemanticAnalysis.NodePath.NewVariableStep(new SemanticAnalysis.Step<SemanticAnalysis.VariableStep>(variableStep, nodePath));
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class VariableDeclarationsNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.VariableDeclarations, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal VariableDeclarationsNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Unconditional: every call wraps the declaration list in a new VariableDeclarationsStep.
      /// The result is therefore a new path, and a set observer fires on each call.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.VariableDeclarations vds, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result = SemanticAnalysis.NodePath.NewVariableDeclarationsStep(new SemanticAnalysis.Step<Vallavan.Syntax.VariableDeclarations>(vds, nodePath));
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class ParameterDeclarationNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ParameterDeclaration, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal ParameterDeclarationNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Mirrors the variable step. Sequences and untyped parameters pass through, and a
      /// TypedParameterDeclaration pushes a ParameterStep. No option flag is consulted.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ParameterDeclaration vd, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        if (vd is Vallavan.Syntax.ParameterDeclaration.ParameterDeclarationSequence
            || !(vd is Vallavan.Syntax.ParameterDeclaration.TypedParameterDeclaration declaration)) {
          result = nodePath;
        }
        else {
          Vallavan.Syntax.TypeDefinition typeDefinition = declaration.Item.Item3;
          Vallavan.Syntax.Identifier identifier = declaration.Item.Item2;
          // Item1 is the evaluation mode and is kept in the step alongside the typed identifier
          // built from Item2 and Item3.
          Vallavan.Syntax.ParameterEvaluation evaluation = declaration.Item.Item1;
          SemanticAnalysis.ParameterStep parameterStep = new SemanticAnalysis.ParameterStep(
            new Vallavan.Syntax.TypedIdentifier(identifier, typeDefinition), evaluation);
          result = SemanticAnalysis.NodePath.NewParameterStep(new SemanticAnalysis.Step<SemanticAnalysis.ParameterStep>(parameterStep, nodePath));
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class ProcedureDeclarationNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ProcedureDeclaration, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal ProcedureDeclarationNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      /// <summary>
      /// Only ProcedureDefinition pushes a ProcedureStep, and it stores the whole declaration node.
      /// Sequences and all other procedure forms leave the path as it is.
      /// </summary>
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ProcedureDeclaration pd, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        if (pd is Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationSequence) {
          result = nodePath;
        }
        else if (pd is Vallavan.Syntax.ProcedureDeclaration.ProcedureDefinition) {
          result = SemanticAnalysis.NodePath.NewProcedureStep(new SemanticAnalysis.Step<Vallavan.Syntax.ProcedureDeclaration>(
            pd, nodePath));
        }
        else {
          result = nodePath;
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed class EventDeclarationNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.EventDeclaration, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal EventDeclarationNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
      public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.EventDeclaration ed, SemanticAnalysis.NodePath nodePath) {
        SemanticAnalysis.NodePath result;
        // Gated by IncludeAllDeclarations rather than IncludeSemanticDetails. Under SemanticsOnly,
        // events never extend the path, while both FullContext presets do.
        if (options.IncludeAllDeclarations
            && !(ed is Vallavan.Syntax.EventDeclaration.EventDeclarationSequence)
            && ed is Vallavan.Syntax.EventDeclaration._EventDeclaration declaration) {
          // Unlike the procedure step, only the event's identifier (Item2) is recorded, not the
          // whole declaration.
          result = SemanticAnalysis.NodePath.NewEventStep(new SemanticAnalysis.Step<Vallavan.Syntax.Identifier>(
            declaration.Item.Item2, nodePath));
        }
        else {
          result = nodePath;
        }
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> onNodePath = options.OnNodePath;
        if (onNodePath != null && !ReferenceEquals(nodePath, result)) {
          onNodePath.Value.Invoke(result);
        }
        return result;
      }
    }

    [Serializable]
    internal sealed partial class PropertyNodePathStep : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Property, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath> {
      /// <summary>
      /// Options used by this step's Invoke; they are set once in the constructor, as in the
      /// sibling step classes.
      /// </summary>
      public NodePathContextBuilderOptions options;
      [DebuggerNonUserCode]
      internal PropertyNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options) {
        this.options = options;
      }
    }
  }
}
