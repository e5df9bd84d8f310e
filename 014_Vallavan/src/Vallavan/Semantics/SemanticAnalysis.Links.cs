using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using QualifiedObjectReference = Vallavan.Workspace.QualifiedObjectReference;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>
    /// The declaration a graph label-name node stands for: the label of that name. None for an
    /// empty name.
    /// </summary>
    public static FSharpOption<DeclarationReference> TryLocalKeyNameReference(Identifier name) =>
      string.IsNullOrWhiteSpace(name.Name)
        ? null
        : FSharpOption<DeclarationReference>.Some(DeclarationReference.NewLabelDeclarationReference(name.Name));

    public abstract partial class DeclarationReference
    {
      /// <summary>False only for a reference that did not resolve to any declaration.</summary>
      public bool IsResolvable => Localize.Tag != Tags.UnresolvableReference;
    }

    public sealed partial class LinkInfo
    {
      /// <summary>The link inside the object, without the object.</summary>
      public Link Local => euy;
    }

    public abstract partial class Link
    {
      /// <summary>
      /// This link as found in the given object. An external link gets the new object in place of
      /// its own; any other link is wrapped with the object.
      /// </summary>
      public Link WithObject(QualifiedObjectReference source) => this switch
      {
        ExternalReferenceLink external => NewExternalReferenceLink(new LinkInfo(source, external.item.euy, external.item.DeclarationReferences,
          external.item.eva, external.item.evb, external.item.evc, external.item.evd, external.item.eve)),
        ExternalObjectLink o => NewExternalObjectLink(source, o.item2),
        _ => NewExternalReferenceLink(LinkInfo.Create(source, this, FSharpList<DeclarationReference>.Empty, null)),
      };

      /// <summary>The source position a code line link (also inside an external link) points at.</summary>
      public FSharpValueOption<int> LocalKey => Localize is CodeLineLink line
        ? FSharpValueOption<int>.NewValueSome(line.item)
        : FSharpValueOption<int>.ValueNone;

      /// <summary>The object the link is in; throws for a link that carries no object.</summary>
      public QualifiedObjectReference ObjectReference =>
        Object?.Value ?? throw new InvalidOperationException($"The link {GetType().Name} carries no object.");

      /// <summary>The kind of thing the link points at, as shown to users.</summary>
      public string Group => Localize.Tag switch
      {
        Tags.ExternalReferenceLink or Tags.ExternalObjectLink => "Object",
        Tags.CodeLineLink => "Code",
        Tags.AnnotationLink => "Annotation",
        Tags.FieldLink or Tags.FieldModificationLink => "Field",
        Tags.FieldGroupLink or Tags.FieldGroupModificationLink => "FieldGroup",
        Tags.KeyLink => "Key",
        Tags.TriggerLink or Tags.DatabaseTriggerEventLink or Tags.PageTriggerEventLink => "Trigger",
        Tags.VariableLink => "Variable",
        Tags.ParameterLink => "Parameter",
        Tags.ReturnLink => "Return",
        Tags.ProcedureLink => "Procedure",
        Tags.EventLink => "Event",
        Tags.EnumValueLink => "EnumValue",
        Tags.PropertyLink => "Property",
        Tags.TableRelationLink => "TableRelation",
        Tags.ConditionLink => "Condition",
        Tags.PageControlLink or Tags.PageControlAreaLink or Tags.PageControlChangeLink => "Control",
        Tags.PageActionLink or Tags.PageActionAreaLink or Tags.PageActionChangeLink => "Action",
        Tags.PageViewLink or Tags.PageViewChangeLink => "View",
        Tags.RequestPageLink => "RequestPage",
        Tags.ReportDataItemLink or Tags.ReportAddDataItemsLink or Tags.QueryDataItemLink => "DataItem",
        Tags.ReportColumnLink or Tags.ReportAddColumnsLink or Tags.QueryColumnLink => "Column",
        Tags.ReportLayoutLink => "Layout",
        Tags.ReportLabelLink => "Label",
        Tags.ReportModifyDataSetLink => "DataSet",
        Tags.QueryFilterLink => "Filter",
        Tags.XmlPortTableElementLink or Tags.XmlPortTextElementLink or Tags.XmlPortFieldElementLink => "Element",
        Tags.XmlPortTextAttributeLink or Tags.XmlPortFieldAttributeLink => "Attribute",
        Tags.SystemDefinedVariableLink => "SystemVariable",
        Tags.DataTypeLink => "DataType",
        Tags.BuiltInFunctionLink => "BuiltInFunction",
        Tags.DotNetTypeLink => "DotNetType",
        _ => "DotNetAssembly",
      };

      public sealed partial class PropertyLink
      {
        public FSharpValueOption<Identifier> innerIdentifier => item2;
      }

      public sealed partial class TableRelationLink
      {
        public Identifier table => item1;
        public FSharpValueOption<Identifier> innerIdentifier => item2;
      }

      public sealed partial class ConditionLink
      {
        public Identifier @field => item1;
        public FSharpValueOption<Identifier> innerIdentifier => item2;
      }

      public sealed partial class PageControlLink
      {
        public FSharpValueOption<Identifier> innerIdentifier => item2;
      }

      public sealed partial class ReportColumnLink
      {
        public FSharpValueOption<Identifier> innerIdentifier => item2;
      }

      public sealed partial class DataTypeLink
      {
        /// <summary>The data type's name.</summary>
        public string Item1 => item.Name;
      }

      public sealed partial class BuiltInFunctionLink
      {
        /// <summary>The function's name.</summary>
        public string Item1 => item.Name;
      }

      public sealed partial class DotNetTypeLink
      {
        /// <summary>The type the link names.</summary>
        public Identifier typeId => item;
        /// <summary>The link holds the type name only, so it has no alias.</summary>
        public FSharpValueOption<Identifier> alias => FSharpValueOption<Identifier>.ValueNone;
      }
    }

    public abstract partial class NodePath
    {
      /// <summary>
      /// The declaration the innermost declaring step of this path stands for, as a declaration of
      /// the path's object; the object itself when no step below it declares anything.
      /// </summary>
      public FSharpOption<DeclarationReference> TryDeclarationReference(WorkspaceSymbolIndex index)
      {
        var declarations = DeclarationReferences(index);
        if (declarations.IsEmpty)
          return null;
        var innermost = ListModule.Last(declarations);
        if (innermost is DeclarationReference.ObjectReference)
          return FSharpOption<DeclarationReference>.Some(innermost);
        foreach (var declaration in declarations)
        {
          if (declaration is DeclarationReference.ObjectReference o)
            return FSharpOption<DeclarationReference>.Some(DeclarationReference.NewExternalReference(o.item, innermost));
        }
        return FSharpOption<DeclarationReference>.Some(innermost);
      }

      /// <summary>
      /// The declaration a call of <paramref name="name"/> with the given arguments stands for at
      /// this point: for a call right of a dot, the member of the receiver's object; else a
      /// procedure of the object with that name (one taking as many parameters as there are
      /// arguments first), else a built-in function of that name, else what the name resolves to
      /// in scope.
      /// </summary>
      public DeclarationReference ResolveCall(Identifier name, FSharpList<Expression> arguments, WorkspaceSymbolIndex index)
      {
        var member = TryResolveMember(name, index);
        if (member != null)
          return member;
        for (var cursor = this; cursor != null; cursor = cursor.Parent)
        {
          if (cursor is not ObjectStep o)
            continue;
          var code = ObjectCode(o.Item.Node);
          if (code == null)
            break;
          Identifier? sameName = null;
          foreach (var (id, parameters) in ProcedureDefinitions(code.Item2))
          {
            if (!string.Equals(id.Name, name.Name, StringComparison.OrdinalIgnoreCase))
              continue;
            if (Count(Parameters(parameters)) == arguments.Length)
              return DeclarationReference.NewProcedureDeclarationReference(id);
            sameName ??= id;
          }
          if (sameName != null)
            return DeclarationReference.NewProcedureDeclarationReference(sameName.Value);
          break;
        }
        var builtIn = global::Vallavan.Syntax.BuiltInFunction.FindUnqualifiedStaticMethod(name);
        if (builtIn != null)
          return DeclarationReference.NewBuiltInFunctionDeclarationReference(builtIn.Value, null);
        return Resolve(name, index);
      }

      static int Count<T>(IEnumerable<T> items)
      {
        var n = 0;
        foreach (var _ in items) n++;
        return n;
      }

      /// <summary>The name and parameters of every procedure of a procedures block, in order.</summary>
      static IEnumerable<(Identifier, ParameterDeclaration)> ProcedureDefinitions(ProcedureDeclaration procedures)
      {
        switch (procedures)
        {
          case ProcedureDeclaration.ProcedureDeclarationSequence sequence:
            foreach (var p in ProcedureDefinitions(sequence.Item.Item1)) yield return p;
            foreach (var p in ProcedureDefinitions(sequence.Item.Item2)) yield return p;
            break;
          case ProcedureDeclaration.ProcedureDefinition definition:
            yield return (definition.Item.Item1.Item3, definition.Item.Item1.Item4);
            break;
        }
      }
    }
  }

  /// <summary>Finds where a link stands in the source object it was found in.</summary>
  public static class LinkContextSearch
  {
    /// <summary>
    /// The path of the declaration a link points at in its source object. A code line link names
    /// a source position: the declaration whose name starts there, else the innermost declaration
    /// whose source holds it. An object link gives the object; any other link the first
    /// declaration of the same kind and name. None when nothing matches or the fold fails.
    /// </summary>
    public static FSharpOption<SemanticAnalysis.NodePath> NodePath(SemanticAnalysis.Link link, Guid sourceModuleId, AlObject sourceObject, int sourceObjectSymbol, WorkspaceSymbolIndex symbols, Serilog.ILogger logger)
    {
      var top = SemanticAnalysis.NodePath.NewTop(new SemanticAnalysis.ObjectMetadataStep(sourceModuleId, sourceObjectSymbol));
      var declared = new List<(SemanticAnalysis.NodePath, SemanticAnalysis.DeclarationReference)>();
      var onNodePath = FSharpFunc<SemanticAnalysis.NodePath, Unit>.FromConverter(nodePath =>
      {
        var declaration = nodePath.TryStepDeclarationReference(symbols);
        if (declaration != null)
          declared.Add((nodePath, declaration));
        return null;
      });
      var options = new NodePathContextBuilder.NodePathContextBuilderOptions(false, true, true, false,
        symbols == null ? null : FSharpOption<WorkspaceSymbolIndex>.Some(symbols),
        FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>>.Some(onNodePath));
      try
      {
        Vallavan.Folder.Folder.Fold<SemanticAnalysis.NodePath, IEnumerable<Unit>>(sourceObject, top, NodePathContextBuilder.Build(options),
          Vallavan.Folder.RecursionControl.NoCal<SemanticAnalysis.NodePath>(), SeqModule.Empty<Unit>(),
          Vallavan.Folder.SuperCombiner.ContextSeqCombiners<SemanticAnalysis.NodePath, Unit>(top));
      }
      catch (Exception e)
      {
        logger?.Warning(e, "Could not walk object {ObjectSymbol} to find link {Link}", sourceObjectSymbol, link.Name);
        return null;
      }

      var localKey = link.LocalKey;
      if (localKey.IsSome)
      {
        var key = localKey.Item;
        SemanticAnalysis.NodePath holder = null;
        foreach (var (nodePath, declaration) in declared)
        {
          var start = PrismPathResolution.tryDeclarationPositionKey(declaration);
          if (start.IsValueSome && start.Item.Item2 == key)
            return FSharpOption<SemanticAnalysis.NodePath>.Some(nodePath);
          // Declarations come parent first, so the last one holding the key is the innermost.
          foreach (var position in PrismPathResolution.StepPositions(nodePath, declaration))
          {
            if (position.StartIndex <= key && key <= position.StopIndex)
              holder = nodePath;
          }
        }
        return holder == null ? null : FSharpOption<SemanticAnalysis.NodePath>.Some(holder);
      }

      var local = link.Localize;
      foreach (var (nodePath, declaration) in declared)
      {
        if (local is SemanticAnalysis.Link.ExternalObjectLink)
        {
          if (declaration is SemanticAnalysis.DeclarationReference.ObjectReference)
            return FSharpOption<SemanticAnalysis.NodePath>.Some(nodePath);
          continue;
        }
        if (declaration is SemanticAnalysis.DeclarationReference.ObjectReference)
          continue;
        var target = declaration.Link(symbols);
        if (target.Tag == local.Tag && string.Equals(target.Name, local.Name, StringComparison.OrdinalIgnoreCase))
          return FSharpOption<SemanticAnalysis.NodePath>.Some(nodePath);
      }
      return local is SemanticAnalysis.Link.ExternalObjectLink ? FSharpOption<SemanticAnalysis.NodePath>.Some(top) : null;
    }
  }
}
