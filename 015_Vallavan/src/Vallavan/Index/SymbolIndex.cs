/*
 * Defines the errors raised while building a symbol index, an immutable record of eight frozen
 * namespace and object-id lookups, and a two-case direction type. Each exception subclass carries
 * the context for its failure, such as a file path, a module definition, an object or a list of
 * nested errors. The subclasses that implement IPrismException write themselves to an ILogWriter
 * as fixed text mixed with named variables, so a log keeps those values as separate fields.
 * SymbolIndexingException.ToMessage turns a list of these errors into at most one message string.
 * NamespaceSymbolIndexOptions compares and hashes field by field, and TopologicalDirection
 * compares, orders and hashes by an integer tag on two shared instances.
 */
#pragma warning disable 1182

namespace Vallavan.Index
{
  using System;
  using System.Collections.Frozen;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using Vallavan.Basis;
  using Vallavan.FileSystem;
  using Vallavan.Index;
  using Vallavan.Syntax;
  using Vallavan.Workspace;
  
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class SymbolIndexingException : global::System.Exception, global::Vallavan.Basis.IPrismException
  {
    internal string message;

    /// <summary>
    /// Returns None for an empty list, which FSharpOption represents as null. A single error passes
    /// its Message through unchanged. Two or more errors are not joined; they become one summary
    /// built from the count alone, so three errors give one string that carries the number 3 and
    /// none of their texts.
    /// </summary>
    public static global::Microsoft.FSharp.Core.FSharpOption<string> ToMessage(FSharpList<global::Vallavan.Index.SymbolIndexingException> exceptions)
    {
      // Length walks the whole F# list, so it is read once here and reused by both checks and by
      // the format.
      var count = exceptions.Length;
      if (count == 0) { return null; }
      if (count == 1) { return global::Microsoft.FSharp.Core.FSharpOption<string>.Some(exceptions.Head.Message); }
      // The count is boxed into the format's argument array; this is the only value the summary
      // carries.
      return global::Microsoft.FSharp.Core.FSharpOption<string>.Some(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, int>("%i%P() errors.", new object[]{count}, null)));
    }
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class ModuleFileSymbolIndexingException : global::Vallavan.Index.SymbolIndexingException, global::Vallavan.Basis.IPrismException
  {
    /// <summary>
    /// The file whose parse error stopped module indexing; only its Name reaches the log.
    /// </summary>
    internal global::Vallavan.FileSystem.FilePath path;

    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
      // Writes a single line: fixed text, the path's Name as the variable "path", then a full
      // stop, with no indented detail.
      writer.Text(new global::Vallavan.Basis.LogInstr[]{global::Vallavan.Basis.LogInstr.NewText("Module indexing error for module with parse error in file "), global::Vallavan.Basis.LogVar.Of("path", path.Name), global::Vallavan.Basis.LogInstr.NewText(".")});
    }
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class ModuleSymbolIndexingException : global::Vallavan.Index.SymbolIndexingException, global::Vallavan.Basis.IPrismException
  {
    internal global::Vallavan.FileSystem.FilePath path;

    /// <summary>
    /// Supplies the publisher, name and version that the log header reports for the failing module.
    /// </summary>
    internal global::Vallavan.Workspace.ModuleDefinition definition;

    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
        // The header logs publisher, name and version as three separate variables rather than one
        // joined string, and ends with a colon because an indented section follows.
        writer.Text(new global::Vallavan.Basis.LogInstr[]{global::Vallavan.Basis.LogInstr.NewText("Module indexing error in file "), global::Vallavan.Basis.LogVar.Of("path", path.Name), global::Vallavan.Basis.LogInstr.NewText(" for "), global::Vallavan.Basis.LogVar.Of("publisher", definition.Publisher), global::Vallavan.Basis.LogInstr.NewText(" "), global::Vallavan.Basis.LogVar.Of("name", definition.Name), global::Vallavan.Basis.LogInstr.NewText(" "), global::Vallavan.Basis.LogVar.Of("version", definition.Version), global::Vallavan.Basis.LogInstr.NewText(":")});
        // The details are written by ModuleExceptionDetailsSection, built over this exception and
        // the same writer; calling it after the header makes them appear beneath it.
        writer.Indent(new global::GraphTraversal.IndexingExceptionLog.ModuleExceptionDetailsSection(this, writer));
    }
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class CompilationUnitSymbolIndexingException : global::Vallavan.Index.SymbolIndexingException
  {
    /// <summary>
    /// Per-object failures gathered for one compilation unit; ObjectExceptions returns this same
    /// list rather than a copy, and ToMessage can summarise it.
    /// </summary>
    internal FSharpList<global::Vallavan.Index.SymbolIndexingException> objectErrors;
    
    public FSharpList<global::Vallavan.Index.SymbolIndexingException> ObjectExceptions => objectErrors;
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class SnapshotSymbolIndexingException : global::Vallavan.Index.SymbolIndexingException, global::Vallavan.Basis.IPrismException
  {
    internal global::Vallavan.Syntax.AlObject alObject;

    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
    // Three separate writer calls produce the same text-then-variables line that the other
    // subclasses build with a single array.
    writer.Text("Snapshot indexing failed for ");
    // The keys "objectType" and "objectNameOrId" are also used by the declaration and
    // redundant-object errors, so a log reader can match the same object across all three; change
    // them together.
    writer.Var("objectType", alObject.NameReference.Type);
    writer.Var("objectNameOrId", alObject.NameReference.Reference.ReferenceIdentity());
    }
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class DeclarationSymbolIndexingException : global::Vallavan.Index.SymbolIndexingException, global::Vallavan.Basis.IPrismException
  {
    internal global::Vallavan.Syntax.AlObject alObject;

    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
    // Same shape as the snapshot error; only the leading text differs.
    writer.Text("Declaration indexing failed for ");
    writer.Var("objectType", alObject.NameReference.Type);
    writer.Var("objectNameOrId", alObject.NameReference.Reference.ReferenceIdentity());
    }
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class RedundantObjectSymbolIndexingException : global::Vallavan.Index.SymbolIndexingException, global::Vallavan.Basis.IPrismException
  {
    /// <summary>
    /// The second file in which the object was found; the first comes from the already recorded
    /// object info.
    /// </summary>
    internal FilePath redundantPath;

    internal global::Vallavan.Workspace.AlObjectInfo alObjectInfo;

    /// <summary>
    /// Read through the object's Filestamp, so it names the file that was indexed first.
    /// </summary>
    public string FirstObjectPathName => alObjectInfo.Filestamp.Path.Name;

    public string SecondObjectPathName => redundantPath.Name;

    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
    // Ends with a colon because the indented section below lists the two files.
    writer.Text(new global::Vallavan.Basis.LogInstr[]{global::Vallavan.Basis.LogInstr.NewText("Redundant "), global::Vallavan.Basis.LogVar.Of("objectType", alObjectInfo.NameReference.Type), global::Vallavan.Basis.LogVar.Of("objectNameOrId", alObjectInfo.NameReference.Reference.ReferenceIdentity()), global::Vallavan.Basis.LogInstr.NewText(" found in two compilation units:")});
    // Detail lines are written by RedundantObjectDetailsWriter, built over this exception and the
    // same writer, after the header so they render beneath it.
    writer.Indent(new global::GraphTraversal.IndexingExceptionLog.RedundantObjectDetailsWriter(this, writer));
    }
  }
  /// <summary>
  /// Eight frozen collections, none of which can be changed after construction. The fields are
  /// hidden from the debugger, and the properties below expose them with mapping indices 0 to 7
  /// that fix the field order.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [Serializable]
  public sealed class NamespaceSymbolIndexOptions : global::System.IEquatable<global::Vallavan.Index.NamespaceSymbolIndexOptions>, global::System.Collections.IStructuralEquatable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenSet<NamespaceName> allNames;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenSet<NamespaceName> rootNames;

    /// <summary>
    /// Maps each parent namespace to its children as full names, while unqualifiedChildrenByParent
    /// holds single segments for the same parent.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> childrenByParent;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<NamespaceName, FrozenSet<NamespaceNameSegment>> unqualifiedChildrenByParent;

    /// <summary>
    /// Module identifiers grouped under their parent namespace.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<NamespaceName, FrozenSet<Guid>> modulesByParent;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenSet<int> objectIds;

    /// <summary>
    /// Object ids are grouped by namespace here, while globalObjectIds is one flat set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<NamespaceName, FrozenSet<int>> localObjectIdsByParent;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenSet<int> globalObjectIds;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenSet<NamespaceName> All => allNames;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenSet<NamespaceName> Roots => rootNames;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> Children => childrenByParent;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FrozenDictionary<NamespaceName, FrozenSet<NamespaceNameSegment>> UnqualifiedChildren => unqualifiedChildrenByParent;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FrozenDictionary<NamespaceName, FrozenSet<global::System.Guid>> Modules => modulesByParent;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FrozenSet<int> Objects => objectIds;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FrozenDictionary<NamespaceName, FrozenSet<int>> LocalObjects => localObjectIdsByParent;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FrozenSet<int> GlobalObjects => globalObjectIds;

    /// <summary>
    /// Stores each argument by reference with no checks or copies, so a null argument stays null.
    /// The parameter order matches property indices 0 to 7.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Index.NamespaceSymbolIndexOptions))]
    public NamespaceSymbolIndexOptions(FrozenSet<Vallavan.Syntax.NamespaceName> all, FrozenSet<Vallavan.Syntax.NamespaceName> roots, FrozenDictionary<Vallavan.Syntax.NamespaceName, FrozenSet<Vallavan.Syntax.NamespaceName>> children, FrozenDictionary<Vallavan.Syntax.NamespaceName, FrozenSet<Vallavan.Syntax.NamespaceNameSegment>> unqualifiedChildren, FrozenDictionary<Vallavan.Syntax.NamespaceName, FrozenSet<global::System.Guid>> modules, FrozenSet<int> objects, FrozenDictionary<Vallavan.Syntax.NamespaceName, FrozenSet<int>> localObjects, FrozenSet<int> globalObjects)
    {
      allNames = all;
      rootNames = roots;
      childrenByParent = children;
      unqualifiedChildrenByParent = unqualifiedChildren;
      modulesByParent = modules;
      objectIds = objects;
      localObjectIdsByParent = localObjects;
      globalObjectIds = globalObjects;
    }

    /// <summary>
    /// The %+A format prints the whole record, including every field.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NamespaceSymbolIndexOptions, string>>(new PrintfFormat<FSharpFunc<NamespaceSymbolIndexOptions, string>, Unit, string, string, NamespaceSymbolIndexOptions>("%+A")).Invoke(this);

    /// <summary>
    /// Hashing with a supplied comparer goes to NamespaceIndexHelpers.ComputeHashCode, with null as
    /// the last argument.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this is null) { return 0; }
    
      return global::GraphTraversal.NamespaceIndexHelpers.ComputeHashCode(comp, this, null);
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so the result agrees with the comparer-based overload.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument gives false. Otherwise the comparison goes to
    /// NamespaceIndexHelpers.ValuesEqual with the supplied comparer.
    /// </summary>
    public bool Equals(global::Vallavan.Index.NamespaceSymbolIndexOptions obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this is null)
        return obj is null;

      if (obj is null) { return false; }
    
      return global::GraphTraversal.NamespaceIndexHelpers.ValuesEqual(this, obj, comp, null);
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is global::Vallavan.Index.NamespaceSymbolIndexOptions b && Equals(b, comp);

    /// <summary>
    /// Compares the eight fields in declaration order with F# generic equality and stops at the
    /// first pair that differs. For example, records whose allNames are equal but whose rootNames
    /// differ return false without the remaining six fields being looked at.
    /// </summary>
    public bool Equals(global::Vallavan.Index.NamespaceSymbolIndexOptions obj)
    {
      if (this is null)
        return obj is null;

      if (obj is null) { return false; }

      if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>(this.allNames, obj.allNames))
      {
        if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>(this.rootNames, obj.rootNames))
        {
          if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>>(this.childrenByParent, obj.childrenByParent))
          {
            if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceNameSegment>>>(this.unqualifiedChildrenByParent, obj.unqualifiedChildrenByParent))
            {
              if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::System.Guid>>>(this.modulesByParent, obj.modulesByParent))
              {
                if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenSet<int>>(this.objectIds, obj.objectIds))
                {
                  if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<int>>>(this.localObjectIdsByParent, obj.localObjectIdsByParent))
                  {
                    // Reached only when the first seven fields match, so the global id sets decide
                    // the result.
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenSet<int>>(this.globalObjectIds, obj.globalObjectIds);
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Any argument that is null or not this record type gives false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is global::Vallavan.Index.NamespaceSymbolIndexOptions b && Equals(b);
  }
  /// <summary>
  /// Two cases, TopDown with tag 0 and BottomUp with tag 1. The constructor is internal and the
  /// properties return two instances created once, so code can only get those two. Equality,
  /// ordering and hashing look only at the tag, which means TopDown sorts before BottomUp.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.SumType)]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public sealed class TopologicalDirection : global::System.IEquatable<global::Vallavan.Index.TopologicalDirection>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Vallavan.Index.TopologicalDirection>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Set once in the constructor; every comparison, hash and case test reads it through Tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Shared singletons, so TopDown and BottomUp also compare equal by reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Index.TopologicalDirection _unique_TopDown = new global::Vallavan.Index.TopologicalDirection(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Index.TopologicalDirection _unique_BottomUp = new global::Vallavan.Index.TopologicalDirection(1);

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Index.TopologicalDirection))]
    [DebuggerNonUserCode()]
    internal TopologicalDirection(int _tag)
    {
      this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public static Vallavan.Index.TopologicalDirection TopDown
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode()]
      get
      {
        return Vallavan.Index.TopologicalDirection._unique_TopDown;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public bool IsTopDown
    {
      [DebuggerNonUserCode()]
      get
      {
        // Tag 0 is TopDown. Any other value is not, and only 0 and 1 are ever created.
        return Tag == 0;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public static Vallavan.Index.TopologicalDirection BottomUp
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode()]
      get
      {
        return Vallavan.Index.TopologicalDirection._unique_BottomUp;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public bool IsBottomUp
    {
      [DebuggerNonUserCode()]
      get
      {
        return Tag == 1;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public int Tag
    {
      [DebuggerNonUserCode()]
      get
      {
        return _tag;
      }
    }

    /// <summary>
    /// Feeds the DebuggerDisplay attribute on the type, which shows this text in place of the
    /// object's fields.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode()]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TopologicalDirection, string>>(new PrintfFormat<FSharpFunc<TopologicalDirection, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TopologicalDirection, string>>(new PrintfFormat<FSharpFunc<TopologicalDirection, string>, Unit, string, string, Vallavan.Index.TopologicalDirection>("%+A")).Invoke(this);

    /// <summary>
    /// A null argument sorts before any instance, so this returns 1. Otherwise the tags decide:
    /// TopDown.CompareTo(BottomUp) has i = 0 and j = 1 and returns -1, and the reverse returns 1.
    /// </summary>
    public int CompareTo(Vallavan.Index.TopologicalDirection obj)
    {
      if (this is null)
        return ((object)obj is null) ? 0 : -1;
      else if ((object)obj is null)
        return 1;

      var i = _tag;
      var j = obj._tag;
      if (i == j) { return 0; }
      return i < j ? -1 : 1;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type. A null argument casts to
    /// null and returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((global::Vallavan.Index.TopologicalDirection)obj);

    /// <summary>
    /// The comparer is not consulted. The result matches CompareTo, from tags alone.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      Vallavan.Index.TopologicalDirection objTemp = (Vallavan.Index.TopologicalDirection)obj;
      if (this is null)
        return ((object)objTemp is null) ? 0 : -1;
      else if ((object)objTemp is null)
        return 1;

      var i = _tag;
      var j = objTemp._tag;
      if (i == j) { return 0; }
      return i < j ? -1 : 1;
    }

    /// <summary>
    /// The hash is the tag itself, 0 for TopDown and 1 for BottomUp, and the comparer is ignored.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this is null) { return 0; }
      return _tag;
    }

    public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument gives false. Otherwise two values are equal only when their tags match.
    /// </summary>
    public bool Equals(global::Vallavan.Index.TopologicalDirection obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this is null)
        return (obj is null) ? true : false;
      else if (obj is null)
        return false;
      var i = _tag;
      var j = obj._tag;
      bool e = i == j;
      return e;
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is global::Vallavan.Index.TopologicalDirection b && Equals(b, comp);

    /// <summary>
    /// Same tag-only test as the comparer overload, so both give the same answer for any argument.
    /// </summary>
    public bool Equals(global::Vallavan.Index.TopologicalDirection obj)
    {
      if (this is null)
        return (obj is null) ? true : false;
      else if (obj is null)
        return false;
      var i = _tag;
      var j = obj._tag;
      bool e = i == j;
      return e;
    }

    /// <summary>
    /// Any argument that is null or not a TopologicalDirection gives false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is global::Vallavan.Index.TopologicalDirection b && Equals(b);
  }
}
