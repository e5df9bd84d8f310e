/*
 * Collects references to one target object as external-reference links while syntax is walked:
 * each closure class is invoked with a declaration or property node and the surrounding NodePath.
 * It resolves the object reference carried by that node to an integer symbol and compares it with
 * targetSymbol. On a match it appends a link to the shared results list. All closures built for
 * one search receive the same options, results list, sourceObjectRef and targetSymbol, so results
 * accumulate across every invocation in call order. Nothing is ever removed from the list.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Vallavan.Semantics
{
  public static partial class FindUsages
  {
    /// <summary>
    /// Second stage of a curried closure: VariableDeclarationUsage captures the declaration
    /// context, and this object is applied to the positions to add a variable link when the
    /// declared type names the target object.
    /// </summary>
    [global::System.Serializable]
    internal sealed class VariableDeclarationUsageAtPositions : global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      /// <summary>
      /// The caller-owned list every match is appended to; it is shared with the parent and any
      /// sibling closures, so entries are never replaced, only added.
      /// </summary>
      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      /// <summary>
      /// Symbol of the object being searched for; a resolved reference counts as a usage only when
      /// its symbol equals this value exactly.
      /// </summary>
      public int targetSymbol;

      /// <summary>
      /// Back-reference to the closure that created this one; Invoke reads options, results,
      /// sourceObjectRef and targetSymbol through it rather than through this object's own copies.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.FindUsages.VariableDeclarationUsage parent;

      /// <summary>
      /// Path to the declaration node; supplies the object symbol used as resolution context and
      /// the declaration references stored on each produced link.
      /// </summary>
      public SemanticAnalysis.NodePath ctx;

      public global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Microsoft.FSharp.Core.Unit> annos;

      public global::Vallavan.Syntax.Identifier id;

      /// <summary>
      /// Folded type definition of the variable; only its Source is read, to find the object
      /// reference the type names.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Core.Unit> tdacc;

      public global::Vallavan.Syntax.VariableScope globl;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal VariableDeclarationUsageAtPositions(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol, global::Vallavan.Semantics.FindUsages.VariableDeclarationUsage parent, SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Microsoft.FSharp.Core.Unit> annos, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Core.Unit> tdacc, global::Vallavan.Syntax.VariableScope globl) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
        this.parent = parent;
        this.ctx = ctx;
        this.annos = annos;
        this.id = id;
        this.tdacc = tdacc;
        this.globl = globl;
      }

      /// <summary>
      /// Returns unit (null) in every branch; its only effect is the possible append to the
      /// parent's results list.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        global::Vallavan.Semantics.FindUsages.VariableDeclarationUsage outer = this.parent;
        global::Vallavan.Syntax.TypeDefinition typeDefinition = this.tdacc.Source;
        // A null FSharpOption is F#'s None, so a type that names no object adds nothing and falls
        // to the final return.
        FSharpOption<global::Vallavan.Syntax.ObjectReference> objectReference = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(typeDefinition);
        if (objectReference != null)
        {
          global::Vallavan.Syntax.ObjectReference reference = objectReference.Value;
          // Resolution is relative to ctx.ObjectSymbol, so the same written reference can yield
          // different symbols in different containing objects.
          FSharpValueOption<int> symbol = outer.options.dkb.TryObjectSymbol(this.ctx.ObjectSymbol, reference);
          // Tag 1 is ValueSome. With targetSymbol 42, a result of ValueSome 42 adds a link, while
          // ValueSome 7 or ValueNone adds nothing.
          if (symbol.Tag == 1 && symbol.Item == outer.targetSymbol)
          {
            SemanticAnalysis.Link link = SemanticAnalysis.Link.NewVariableLink(this.id);
            List<SemanticAnalysis.Link> outerResults = outer.results;
            // Builds default link info for the source object, then copies it field by field,
            // replacing only the third component with the declaration references computed from
            // ctx.
            SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(outer.sourceObjectRef, link, null, null);
            // The variable link is wrapped as an external reference, so every entry added here is
            // an ExternalReferenceLink rather than a bare variable link.
            outerResults.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, this.ctx.DeclarationReferences(outer.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
            return null;
          }
          return null;
        }
        return null;
      }
    }

    /// <summary>
    /// Five-argument closure applied once per parameter declaration; it adds a parameter link when
    /// the parameter's type resolves to the target object.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParameterUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.ParameterEvaluation, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Core.Unit>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ParameterUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      /// <summary>
      /// Same path as the variable case, but ctx, id and the type come in as arguments instead of
      /// captured fields, and options, results and target come from this object directly.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.ParameterEvaluation pe, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Core.Unit> tdacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        global::Vallavan.Syntax.TypeDefinition typeDefinition = tdacc.Source;
        // No object reference in the parameter type means None here, and the method returns
        // without touching results.
        FSharpOption<global::Vallavan.Syntax.ObjectReference> objectReference = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(typeDefinition);
        if (objectReference != null)
        {
          global::Vallavan.Syntax.ObjectReference reference = objectReference.Value;
          FSharpValueOption<int> symbol = this.options.dkb.TryObjectSymbol(ctx.ObjectSymbol, reference);
          // Match requires both a resolved symbol (Tag 1) and equality with targetSymbol;
          // unresolved references are never counted.
          if (symbol.Tag == 1 && symbol.Item == this.targetSymbol)
          {
            // The parameter identifier becomes a parameter link, which is then wrapped as an
            // external reference exactly as in the other closures.
            SemanticAnalysis.Link link = SemanticAnalysis.Link.NewParameterLink(id);
            List<SemanticAnalysis.Link> resultList = this.results;
            SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(this.sourceObjectRef, link, null, null);
            resultList.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(this.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
            return null;
          }
          return null;
        }
        return null;
      }
    }

    /// <summary>
    /// First stage of a curried closure for procedure declarations: given the context, annotations,
    /// scope, name and parameters, it returns a closure that still needs the return type and
    /// positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProcedureReturnUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>>>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ProcedureReturnUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      /// <summary>
      /// Does no matching itself; it only captures its five arguments, so nothing is added to
      /// results until the returned closure is applied.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, global::Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>> Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Microsoft.FSharp.Core.Unit> annos, global::Vallavan.Syntax.ProcedureScope ps, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.Unit> pdacc)
      {
        // Passes this as the parent, which is where the returned closure later reads options,
        // results, sourceObjectRef and targetSymbol.
        return new FindUsages.ProcedureReturnUsageAtPositions(this.options, this.results, this.sourceObjectRef, this.targetSymbol, this, ctx, annos, ps, id, pdacc);
      }
    }

    /// <summary>
    /// Final stage for procedures: checks whether the declared return type resolves to the target
    /// object and, if so, records a return link.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProcedureReturnUsageAtPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, global::Microsoft.FSharp.Core.Unit>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      /// <summary>
      /// Reached in Invoke for options, results, sourceObjectRef and targetSymbol, so the values
      /// given to the parent's constructor decide the outcome.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.FindUsages.ProcedureReturnUsage parent;

      public SemanticAnalysis.NodePath ctx;

      public global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Microsoft.FSharp.Core.Unit> annos;

      public global::Vallavan.Syntax.ProcedureScope ps;

      /// <summary>
      /// Procedure name; used as the identifier of the return link.
      /// </summary>
      public global::Vallavan.Syntax.Identifier id;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.Unit> pdacc;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ProcedureReturnUsageAtPositions(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol, global::Vallavan.Semantics.FindUsages.ProcedureReturnUsage parent, SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Microsoft.FSharp.Core.Unit> annos, global::Vallavan.Syntax.ProcedureScope ps, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.Unit> pdacc) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
        this.parent = parent;
        this.ctx = ctx;
        this.annos = annos;
        this.ps = ps;
        this.id = id;
        this.pdacc = pdacc;
      }

      /// <summary>
      /// Returns unit in every branch; a link is added only when a return type exists, names an
      /// object, and that object resolves to targetSymbol.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, global::Microsoft.FSharp.Core.Unit> rtoacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        FSharpOption<global::Vallavan.Syntax.ReturnType> returnTypeOption = rtoacc.Source;
        // A procedure without a declared return type has a None option here and can never produce
        // a return link.
        if (returnTypeOption == null)
          return null;
        global::Vallavan.Syntax.ReturnType returnType = returnTypeOption.Value;
        // The return type is first turned into a type definition so the same object-reference
        // extraction used for variables and parameters can be applied.
        global::Vallavan.Syntax.TypeDefinition typeDefinition = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf8233ba114ac1ba418c43d3d(returnType);
        FSharpOption<global::Vallavan.Syntax.ObjectReference> objectReference = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(typeDefinition);
        if (objectReference != null)
        {
          global::Vallavan.Syntax.ObjectReference reference = objectReference.Value;
          // Resolution context is this closure's ctx, captured at the first stage, while the
          // knowledge base and target come from the parent.
          FSharpValueOption<int> symbol = this.parent.options.dkb.TryObjectSymbol(this.ctx.ObjectSymbol, reference);
          if (symbol.Tag == 1 && symbol.Item == this.parent.targetSymbol)
          {
            // ReturnKind.Procedure marks the link as a procedure return, keyed by the procedure's
            // identifier rather than a variable name.
            SemanticAnalysis.Link link = SemanticAnalysis.Link.NewReturnLink(this.id, SemanticAnalysis.ReturnKind.Procedure);
            List<SemanticAnalysis.Link> resultList = this.parent.results;
            SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(this.parent.sourceObjectRef, link, null, null);
            resultList.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, this.ctx.DeclarationReferences(this.parent.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
            return null;
          }
          return null;
        }
        return null;
      }
    }

    /// <summary>
    /// Property closure that hands permission properties to CollectPermissionUsage instead of
    /// resolving references itself.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PermissionPropertyUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.PermissionInfo, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PermissionPropertyUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.PermissionInfo permissionInfo, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // The property's identifier is taken from the node via GetIdentifier; the trailing
        // argument is passed as null, and this method always returns unit.
        FindUsages.CollectPermissionUsage(this.options, this.results, this.sourceObjectRef, this.targetSymbol, ctx, global::Vallavan.Syntax.Extensions.SyntaxExtensions.GetIdentifier(node), permissionInfo, null);
        return null;
      }
    }

    /// <summary>
    /// Property closure for implementation lists; which helper runs depends on the target object's
    /// type, captured at construction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ImplementationListPropertyUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, FSharpList<global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      /// <summary>
      /// Kind of object being searched for; only Interface and Codeunit lead to any work in Invoke.
      /// </summary>
      public global::Vallavan.Syntax.ObjectType targetObjectType;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ImplementationListPropertyUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, global::Vallavan.Syntax.ObjectType targetObjectType, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetObjectType = targetObjectType;
        this.targetSymbol = targetSymbol;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier id, FSharpList<global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName> implementations, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // When the target is an interface, the implementation pairs are handed to
        // AddMethodImplementationUsages.
        if (this.targetObjectType == global::Vallavan.Syntax.ObjectType.Interface)
        {
          FindUsages.AddMethodImplementationUsages(this.options, this.results, this.sourceObjectRef, this.targetSymbol, ctx, id, implementations, null);
          return null;
        }
        // When the target is a codeunit, the same pairs go to AddPropertyImplementationUsages
        // instead.
        if (this.targetObjectType == global::Vallavan.Syntax.ObjectType.Codeunit)
        {
          FindUsages.AddPropertyImplementationUsages(this.options, this.results, this.sourceObjectRef, this.targetSymbol, ctx, id, implementations, null);
          return null;
        }
        // Any other target object type adds nothing for implementation-list properties.
        return null;
      }
    }

    /// <summary>
    /// Property closure for properties holding a single object reference; adds a property link when
    /// that reference resolves to the target.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectReferencePropertyUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ObjectReferencePropertyUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      /// <summary>
      /// The reference arrives already parsed as oref, so there is no option to unwrap and
      /// resolution is attempted directly.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Syntax.ObjectReference oref, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        FSharpValueOption<int> symbol = this.options.dkb.TryObjectSymbol(ctx.ObjectSymbol, oref);
        // Same rule as elsewhere: only ValueSome equal to targetSymbol counts. For example,
        // ValueSome 42 against target 42 matches, and ValueNone is skipped.
        if (symbol.Tag == 1 && symbol.Item == this.targetSymbol)
        {
          // The property link carries the property key k and ValueNone as its second identifier.
          SemanticAnalysis.Link link = SemanticAnalysis.Link.NewPropertyLink(k, FSharpValueOption<global::Vallavan.Syntax.Identifier>.ValueNone);
          List<SemanticAnalysis.Link> resultList = this.results;
          SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(this.sourceObjectRef, link, null, null);
          resultList.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(this.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
          return null;
        }
        return null;
      }
    }

    /// <summary>
    /// Property closure for properties holding a list of object references; each entry is resolved
    /// and checked on its own.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectReferenceListPropertyUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, FSharpList<global::Vallavan.Syntax.ObjectReference>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ObjectReferenceListPropertyUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier id, FSharpList<global::Vallavan.Syntax.ObjectReference> orefs, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // Walks the F# list by cons cells: a cell whose TailOrNull is null is the empty list, so
        // an empty list runs the loop zero times and adds nothing.
        FSharpList<global::Vallavan.Syntax.ObjectReference> current = orefs;
        FSharpList<global::Vallavan.Syntax.ObjectReference> tail = current.TailOrNull;
        while (tail != null)
        {
          // Inside the loop the current cell is non-empty, so HeadOrDefault yields a real element.
          global::Vallavan.Syntax.ObjectReference reference = current.HeadOrDefault;
          FSharpValueOption<int> symbol = this.options.dkb.TryObjectSymbol(ctx.ObjectSymbol, reference);
          // Each matching entry adds its own link, so duplicates count separately. With target T
          // and list [A; T; T], two identical property links are added.
          if (symbol.Tag == 1 && symbol.Item == this.targetSymbol)
          {
            SemanticAnalysis.Link link = SemanticAnalysis.Link.NewPropertyLink(id, FSharpValueOption<global::Vallavan.Syntax.Identifier>.ValueNone);
            List<SemanticAnalysis.Link> resultList = this.results;
            SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(this.sourceObjectRef, link, null, null);
            resultList.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(this.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
          }
          // Advance one cell; the loop stops when the new current cell is the empty list.
          current = tail;
          tail = current.TailOrNull;
        }
        return null;
      }
    }

    /// <summary>
    /// Wraps the index's context-free symbol lookup as an F# function so it can be applied to an
    /// optional object reference.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ContextFreeObjectSymbolOf : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.QualifiedObjectReference, int>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceSymbolIndex objectArg;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ContextFreeObjectSymbolOf(global::Vallavan.Index.WorkspaceSymbolIndex objectArg) : base()
      {
        this.objectArg = objectArg;
      }

      public override int Invoke(global::Vallavan.Workspace.QualifiedObjectReference objectRef)
      {
        // Unlike TryObjectSymbol, no containing object symbol is given, and the result is a plain
        // int rather than an optional value.
        return this.objectArg.ContextFreeObjectSymbol(objectRef);
      }
    }

    /// <summary>
    /// Property closure for table relation properties; for each relation it checks whether the
    /// related table resolves to the target and records a table relation link.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableRelationPropertyUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, global::Microsoft.FSharp.Core.Unit>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TableRelationPropertyUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, global::Microsoft.FSharp.Core.Unit> trsacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // The folded list of relations is walked cell by cell; an empty relation list adds
        // nothing.
        FSharpList<global::Vallavan.Syntax.TableRelation> current = trsacc.Source;
        FSharpList<global::Vallavan.Syntax.TableRelation> tail = current.TailOrNull;
        while (tail != null)
        {
          global::Vallavan.Syntax.TableRelation relation = current.HeadOrDefault;
          // The related table and field are resolved against ctx's object symbol first, giving a
          // declaration whose object reference may be absent.
          SemanticAnalysis.DeclarationReference declaration = ctx.ResolveTableRelationTableAndField(ctx.ObjectSymbol, relation.RelatedTableField, this.options.dkb);
          FSharpOption<global::Vallavan.Workspace.QualifiedObjectReference> objectRefOption = declaration.TryObjectRef;
          FSharpValueOption<global::Vallavan.Workspace.QualifiedObjectReference> objectRef;
          // Converts the reference-type option (null is None) into a value option so the later Tag
          // checks can be used.
          if (objectRefOption != null)
            objectRef = FSharpValueOption<global::Vallavan.Workspace.QualifiedObjectReference>.NewValueSome(objectRefOption.Value);
          else
            objectRef = FSharpValueOption<global::Vallavan.Workspace.QualifiedObjectReference>.ValueNone;
          // The symbol is computed with the context-free lookup, not TryObjectSymbol, once a
          // qualified object reference is already known.
          FSharpFunc<global::Vallavan.Workspace.QualifiedObjectReference, int> symbolOf = new FindUsages.ContextFreeObjectSymbolOf(this.options.dkb);
          FSharpValueOption<int> symbol;
          // No object reference in the declaration gives ValueNone, which can never equal
          // targetSymbol.
          if (objectRef.Tag == 1)
            symbol = FSharpValueOption<int>.NewValueSome(symbolOf.Invoke(objectRef.Item));
          else
            symbol = FSharpValueOption<int>.ValueNone;
          // Only relations whose table resolves to exactly targetSymbol go on to analysis. Other
          // relations in the same list are still visited.
          if (symbol.Tag == 1 && symbol.Item == this.targetSymbol)
          {
            // A matching table still needs a successful analysis of the related table field; when
            // the analysis returns ValueNone (Tag 0), no link is added for this relation.
            FSharpValueOption<SemanticAnalysis.TableRelationAnalysis> analysis = declaration.AnalyzeRelatedTableField(relation.RelatedTableField, this.options.dkb);
            if (analysis.Tag != 0)
            {
              SemanticAnalysis.TableRelationAnalysis relationAnalysis = analysis.Item;
              // The link is built from the analysis result's eut value with ValueNone as its
              // second identifier, then wrapped as an external reference.
              SemanticAnalysis.Link link = SemanticAnalysis.Link.NewTableRelationLink(relationAnalysis.eut, FSharpValueOption<global::Vallavan.Syntax.Identifier>.ValueNone);
              List<SemanticAnalysis.Link> resultList = this.results;
              SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(this.sourceObjectRef, link, null, null);
              resultList.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(this.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
            }
          }
          // Moves to the next relation, so several matching relations in one property each add
          // their own link.
          current = tail;
          tail = current.TailOrNull;
        }
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed partial class CalcFormulaTableUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CalcFormula, global::Microsoft.FSharp.Core.Unit>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// Same captured search state as the other property closures: options with the lookup index,
      /// the shared results list, the source object and the target symbol.
      /// </summary>
      public FindUsages.FindUsageOptions options;

      public List<SemanticAnalysis.Link> results;

      public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      public int targetSymbol;

      /// <summary>
      /// Only stores the four values, with no resolution or matching here; they are kept as given
      /// for use when the closure is invoked.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CalcFormulaTableUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) : base()
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }
    }
  }
}
