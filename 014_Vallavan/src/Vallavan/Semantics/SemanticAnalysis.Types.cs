using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>The table triggers a database event or a table-manipulation call maps to.</summary>
    [Serializable]
    public sealed class TableTrigger : IEquatable<TableTrigger>
    {
      public static class Tags
      {
        public const int OnInsert = 0;
        public const int OnModify = 1;
        public const int OnDelete = 2;
        public const int OnRename = 3;
      }

      TableTrigger(int tag) { Tag = tag; }

      public int Tag { get; }

      public static TableTrigger OnInsert { get; } = new TableTrigger(Tags.OnInsert);
      public static TableTrigger OnModify { get; } = new TableTrigger(Tags.OnModify);
      public static TableTrigger OnDelete { get; } = new TableTrigger(Tags.OnDelete);
      public static TableTrigger OnRename { get; } = new TableTrigger(Tags.OnRename);

      public bool IsOnInsert => Tag == Tags.OnInsert;
      public bool IsOnModify => Tag == Tags.OnModify;
      public bool IsOnDelete => Tag == Tags.OnDelete;
      public bool IsOnRename => Tag == Tags.OnRename;

      public string Name => Tag switch { Tags.OnInsert => "OnInsert", Tags.OnModify => "OnModify", Tags.OnDelete => "OnDelete", _ => "OnRename" };

      /// <summary>The trigger that the record function (INSERT, MODIFY, DELETE, RENAME) runs; None for any other name.</summary>
      public static FSharpOption<TableTrigger> TryOfFunctionName(string name) =>
        name?.ToUpperInvariant() switch
        {
          "INSERT" => FSharpOption<TableTrigger>.Some(OnInsert),
          "MODIFY" => FSharpOption<TableTrigger>.Some(OnModify),
          "DELETE" => FSharpOption<TableTrigger>.Some(OnDelete),
          "RENAME" => FSharpOption<TableTrigger>.Some(OnRename),
          _ => null,
        };

      public static FSharpOption<TableTrigger> TryOfTriggerName(string name)
      {
        foreach (var t in new[] { OnInsert, OnModify, OnDelete, OnRename })
        {
          if (string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)) return FSharpOption<TableTrigger>.Some(t);
        }
        return null;
      }

      public bool Equals(TableTrigger other) => other is not null && other.Tag == Tag;
      public override bool Equals(object obj) => Equals(obj as TableTrigger);
      public override int GetHashCode() => Tag;
      public override string ToString() => Name;
    }

    /// <summary>Kind of a trigger declaration: the codeunit OnRun trigger, a table trigger or any other named trigger.</summary>
    [Serializable]
    public abstract class TriggerType
    {
      internal TriggerType() { }

      public static TriggerType OnRunTrigger { get; } = new _OnRunTrigger();
      public static TriggerType NewTableTrigger(SemanticAnalysis.TableTrigger item) => new TableTrigger(item);
      public static TriggerType NewOtherTrigger(string item) => new _OtherTrigger(item);

      public bool IsOnRunTrigger => this is _OnRunTrigger;
      public bool IsTableTrigger => this is TableTrigger;
      public bool IsOtherTrigger => this is _OtherTrigger;

      /// <summary>The trigger type of a trigger name: OnRun, a table trigger, or any other trigger.</summary>
      public static TriggerType OfName(string name)
      {
        if (string.Equals(name, "OnRun", StringComparison.OrdinalIgnoreCase)) return OnRunTrigger;
        var tt = SemanticAnalysis.TableTrigger.TryOfTriggerName(name);
        return tt != null ? NewTableTrigger(tt.Value) : NewOtherTrigger(name);
      }

      [Serializable]
      public sealed class _OnRunTrigger : TriggerType { }

      [Serializable]
      public sealed class TableTrigger : TriggerType
      {
        internal readonly SemanticAnalysis.TableTrigger item;
        public TableTrigger(SemanticAnalysis.TableTrigger item) { this.item = item; }
        public SemanticAnalysis.TableTrigger Item => item;
      }

      [Serializable]
      public sealed class _OtherTrigger : TriggerType
      {
        internal readonly string item;
        public _OtherTrigger(string item) { this.item = item; }
        public string Item => item;
      }
    }

    /// <summary>How an object stands to the object it names in its header.</summary>
    public enum ObjectUsageMetadata
    {
      Extends = 0,
      Implements = 1,
      Customizes = 2,
    }

    /// <summary>What a code usage does to the thing it names.</summary>
    [Flags]
    public enum CodeUsageFlags
    {
      None = 0,
      Target = 1,
      SingleInstance = 2,
    }

    public static class CodeUsageFlagsModule
    {
      /// <summary>The flags with Target added when the usage is the target of an assignment.</summary>
      public static CodeUsageFlags getAssignmentTarget(CodeUsageFlags flags, bool isTarget) =>
        isTarget ? flags | CodeUsageFlags.Target : flags;
    }

    public enum ReturnKind
    {
      Procedure = 0,
      Trigger = 1,
    }

    public enum XmlPortElementKind
    {
      Element = 0,
      Attribute = 1,
    }

    public enum XmlPortSourceKind
    {
      Text = 0,
      Table = 1,
      Field = 2,
    }

    /// <summary>A name made of the names of the steps that lead to a declaration.</summary>
    [Serializable]
    public sealed record QualifiedStepName(FSharpList<string> Names)
    {
      public string Name => Names.IsEmpty ? "" : ListModule.Last(Names);
      /// <summary>The path-step value: the names joined by dots.</summary>
      public string Value => ToString();
      /// <summary>The step's own name.</summary>
      public string aap => Name;
      /// <summary>The qualifying names before the step's own name; ValueSome only when there are any.</summary>
      public FSharpValueOption<FSharpList<string>> aaq =>
        Names.Length > 1 ? FSharpValueOption<FSharpList<string>>.NewValueSome(ListModule.Take(Names.Length - 1, Names)) : FSharpValueOption<FSharpList<string>>.ValueNone;
      public override string ToString() => string.Join(".", Names);
    }

    /// <summary>An external usage: the object that holds it, the inner link and the declarations around it.</summary>
    [Serializable]
    public sealed partial class LinkInfo
    {
      public readonly Vallavan.Workspace.QualifiedObjectReference eux;
      public readonly Link euy;
      public readonly FSharpList<DeclarationReference> DeclarationReferences;
      public readonly FSharpOption<string> eva;
      public readonly FSharpOption<string> evb;
      public readonly FSharpOption<string> evc;
      public readonly FSharpOption<Identifier> evd;
      public readonly CodeUsageFlags eve;

      public LinkInfo(Vallavan.Workspace.QualifiedObjectReference source, Link target, FSharpList<DeclarationReference> declarationReferences,
        FSharpOption<string> codeModifier, FSharpOption<string> codeProcedure, FSharpOption<string> codeTrigger, FSharpOption<Identifier> typeIdentifier, CodeUsageFlags codeUsageFlags)
      {
        eux = source;
        euy = target;
        DeclarationReferences = declarationReferences ?? FSharpList<DeclarationReference>.Empty;
        eva = codeModifier;
        evb = codeProcedure;
        evc = codeTrigger;
        evd = typeIdentifier;
        eve = codeUsageFlags;
      }

      public static LinkInfo Create(Vallavan.Workspace.QualifiedObjectReference source, Link target, FSharpList<DeclarationReference> declarationReferences, FSharpOption<Identifier> typeIdentifier) =>
        new LinkInfo(source, target, declarationReferences, null, null, null, typeIdentifier, CodeUsageFlags.None);

      public Vallavan.Workspace.QualifiedObjectReference Source => eux;
      public Vallavan.Workspace.QualifiedObjectReference Object => eux;
      public Vallavan.Workspace.QualifiedObjectReference sourceObject => eux;
      public Link Target => euy;
      public Link Link => euy;
      public FSharpOption<string> codeModifier => eva;
      public FSharpOption<string> codeProcedure => evb;
      public FSharpOption<string> codeTrigger => evc;
      public FSharpOption<Identifier> typeIdentifier => evd;
      public CodeUsageFlags codeUsageFlags => eve;
      public CodeUsageFlags Flags => eve;
      public Vallavan.Workspace.QualifiedObjectReference SourceObject => eux;
      public Vallavan.Workspace.QualifiedObjectReference sourceModule => eux;
      public FSharpOption<string> Label => eva;
      public FSharpOption<string> Detail => evb;
      public FSharpOption<string> Description => evb;
      public FSharpOption<string> Kind => evc;
      public FSharpOption<Identifier> Location => evd;
      public CodeUsageFlags Payload => eve;
    }

    /// <summary>A page (or C/AL form) control or action named by a declaration reference.</summary>
    [Serializable]
    public sealed record PageControlNode(Identifier Identifier, FSharpOption<string> RawPrismPathSegment)
    {
      public Identifier NameIdentifier => Identifier;
    }

    [Serializable]
    public sealed record FormControlNode(Identifier NameIdentifier, FSharpOption<string> RawPrismPathSegment)
    {
      public Identifier Identifier => NameIdentifier;
    }

    [Serializable]
    public sealed record PageActionNode(Identifier Identifier, FSharpOption<string> RawPrismPathSegment)
    {
      public string Name => Identifier.Name;
      public Identifier NameIdentifier => Identifier;
    }

    /// <summary>The target of an action change: an action area or an action.</summary>
    [Serializable]
    public abstract class PageActionOrAreaNode
    {
      internal PageActionOrAreaNode() { }
      public bool IsArea => this is Area;
      public bool IsAction => this is Action;

      [Serializable]
      public sealed class Area : PageActionOrAreaNode
      {
        public Area(Identifier item) { Item = item; }
        public Identifier Item { get; }
      }

      [Serializable]
      public sealed class Action : PageActionOrAreaNode
      {
        public Action(PageActionNode item) { Item = item; }
        public PageActionNode Item { get; }
      }
    }

    /// <summary>What an expression stands for when it is used as the left side of a member access.</summary>
    public static partial class ScopeModule
    {
      [Serializable]
      public sealed partial record ScopeMetadata(Vallavan.Workspace.QualifiedObjectReference Source);

      [Serializable]
      public abstract partial class Scope
      {
        internal Scope() { }

        /// <summary>A value of a type definition, with the symbol of the object that the type names (0 when none).</summary>
        [Serializable]
        public sealed class TypeScope : Scope
        {
          public TypeScope(TypeDefinition item1, int item2, FSharpOption<ScopeMetadata> item3) { Item1 = item1; Item2 = item2; Item3 = item3; }
          public TypeDefinition Item1 { get; }
          public int Item2 { get; }
          public FSharpOption<ScopeMetadata> Item3 { get; }
        }

        /// <summary>A data type used as a namespace (<c>Codeunit::X</c>), with the qualified name below it.</summary>
        [Serializable]
        public sealed class DataTypeScope : Scope
        {
          public DataTypeScope(DataType item1, FSharpValueOption<QualifiedName> item2) { Item1 = item1; Item2 = item2; }
          public DataType Item1 { get; }
          public FSharpValueOption<QualifiedName> Item2 { get; }
        }

        /// <summary>An object named in code (a record or codeunit the scope resolves to).</summary>
        [Serializable]
        public sealed class ObjectScope : Scope
        {
          public ObjectScope(Vallavan.Workspace.QualifiedObjectReference item) { Item = item; }
          public Vallavan.Workspace.QualifiedObjectReference Item { get; }
        }
      }

      /// <summary>The named type definition of a type scope.</summary>
      public static FSharpOption<Tuple<TypeDefinition, int>> eyy(Scope scope) =>
        scope is Scope.TypeScope t ? FSharpOption<Tuple<TypeDefinition, int>>.Some(Tuple.Create(t.Item1, t.Item2)) : null;

      /// <summary>The data type and deeper name of a data-type scope.</summary>
      public static FSharpOption<Tuple<DataType, FSharpValueOption<QualifiedName>>> eyz(Scope scope) =>
        scope is Scope.DataTypeScope d ? FSharpOption<Tuple<DataType, FSharpValueOption<QualifiedName>>>.Some(Tuple.Create(d.Item1, d.Item2)) : null;

      /// <summary>The object of an object scope.</summary>
      public static FSharpOption<Vallavan.Workspace.QualifiedObjectReference> ezb(Scope scope) =>
        scope is Scope.ObjectScope o ? FSharpOption<Vallavan.Workspace.QualifiedObjectReference>.Some(o.Item) : null;

      public static FSharpValueOption<Tuple<TypeDefinition, int, FSharpOption<ScopeMetadata>>> TableSource(Scope scope) =>
        scope is Scope.TypeScope { Item1: TypeDefinition.TypeRecord } t
          ? FSharpValueOption<Tuple<TypeDefinition, int, FSharpOption<ScopeMetadata>>>.NewValueSome(Tuple.Create(t.Item1, t.Item2, t.Item3))
          : FSharpValueOption<Tuple<TypeDefinition, int, FSharpOption<ScopeMetadata>>>.ValueNone;

      public static FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference> DefForSource(Scope scope) =>
        scope is Scope.TypeScope { Item3: not null } t
          ? FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.NewValueSome(t.Item3.Value.Source)
          : scope is Scope.ObjectScope o
            ? FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.NewValueSome(o.Item)
            : FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.ValueNone;
    }
  }

  public static partial class PrismPathResolution
  {
    /// <summary>A declaration met in an object, the declarations around it (outermost first) and its source range.</summary>
    [Serializable]
    public sealed record DeclarationInObject(SemanticAnalysis.DeclarationReference Declaration, FSharpList<SemanticAnalysis.DeclarationReference> Context, FSharpList<Position> Range);
  }
}

namespace Vallavan.Semantics
{
  /// <summary>How the steps of a declaration match the steps asked for: exactly, only by the unqualified names, or not.</summary>
  [Serializable]
  public sealed class StepMatch : IEquatable<StepMatch>
  {
    public static class Tags
    {
      public const int Exact = 0;
      public const int Unqualified = 1;
      public const int NoMatch = 2;
    }

    StepMatch(int tag) { Tag = tag; }

    public int Tag { get; }

    public static StepMatch Exact { get; } = new StepMatch(Tags.Exact);
    public static StepMatch Unqualified { get; } = new StepMatch(Tags.Unqualified);
    public static StepMatch NoMatch { get; } = new StepMatch(Tags.NoMatch);

    public bool IsExact => Tag == Tags.Exact;
    public bool IsUnqualified => Tag == Tags.Unqualified;
    public bool IsNoMatch => Tag == Tags.NoMatch;

    public bool Equals(StepMatch other) => other is not null && other.Tag == Tag;
    public override bool Equals(object obj) => Equals(obj as StepMatch);
    public override int GetHashCode() => Tag;
  }
}
