/*
 * Turns a list of semantic usage links into a three-level tree: objects, the declarations inside
 * each object that host a usage, and one code line per usage. linkMatches is a separate predicate
 * that checks a link's hosting declaration against a scope function and, optionally, its source
 * line against a text filter. group walks the links once. It creates per-object and
 * per-declaration accumulators on first sight and records their order in side lists, then copies
 * the accumulators into immutable ObjectGroup, DeclarationGroup and CodeLine records.
 * DeclarationKey decides which usages share a declaration accumulator, and line-start tables are
 * cached per object for the length of one group call.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Services.WorkspaceQuery {
  [CompilationMapping(SourceConstructFlags.Module)]
  [RequireQualifiedAccess]
  public static class UsageForest {
    /// <summary>
    /// Returns the trimmed text that the Basis.Text helper yields for the stored object at the
    /// given position. The store lookup and the helper both sit inside the try, so an exception
    /// from either becomes an empty string. linkMatches and group therefore always get a string
    /// back, even when the object can no longer be read.
    /// </summary>
    [CompilationArgumentCounts(new int[3] { 1, 1, 1 })]
    internal static string readLineText(Vallavan.Index.ObjectIndexStore store, Vallavan.Syntax.ObjectReference oref, int position) {
      string text;
      try {
        text = Vallavan.Basis.Text.__n2f22e7fe38fb1e2ddf3c6aa3(store.Get(oref), position);
      }
      catch (Exception) {
        text = "";
      }

      // Trimming comes after the fallback, so both paths pass through it, and a line filter sees
      // text with no leading indentation or trailing whitespace.
      return text.Trim();
    }

    /// <summary>
    /// Decides whether a usage link is kept. For an external reference it takes the hosting
    /// declaration: the last container, or the object itself when the container list is empty. It
    /// rejects the link if inScope says no, then applies lineFilter when one is given. Example:
    /// containers [A; B] checks B against inScope.
    /// </summary>
    public static bool linkMatches(Vallavan.Semantics.SemanticAnalysis.Link link, Vallavan.Index.ObjectIndexStore store, FSharpFunc<Vallavan.Semantics.SemanticAnalysis.DeclarationReference, bool> inScope, FSharpOption<FSharpFunc<string, bool>> lineFilter) {
      // Every link kind other than an ExternalReferenceLink passes unchanged; only it is checked
      // against scope and the line filter.
      if (link.Tag != Vallavan.Semantics.SemanticAnalysis.Link.Tags.ExternalReferenceLink) {
        return true;
      }

      Vallavan.Semantics.SemanticAnalysis.Link.ExternalReferenceLink externalLink = (Vallavan.Semantics.SemanticAnalysis.Link.ExternalReferenceLink)link;
      Vallavan.Syntax.ObjectReference oref = externalLink.Item1;
      FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers = externalLink.Item2;
      FSharpOption<int> key = link.Key;
      // This is the same hosting-declaration rule that group uses; with no containers the usage is
      // attributed to an object-level reference built from the link's source.
      Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReference = containers.IsEmpty ? Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewObjectReference(externalLink.Item.Source) : ListModule.Last(containers);
      if (!inScope.Invoke(declarationReference)) {
        return false;
      }

      // A missing filter (None is null here) accepts the link once scope has passed, even when the
      // link has no key.
      if (lineFilter == null) {
        return true;
      }

      // With a filter present, a link without a position cannot produce line text, so it is
      // rejected rather than tested against an empty string.
      if (key == null) {
        return false;
      }

      return lineFilter.Value.Invoke(readLineText(store, oref, key.Value));
    }

    /// <summary>
    /// Builds the identity under which usages are merged within one object. It tries the path-step
    /// chain from containers and the declaration first, then a name-and-start-index position key,
    /// and falls back to ObjectLevel. The first that succeeds wins. Two declarations with equal
    /// step chains therefore map to one key even if their positions differ, and every declaration
    /// that has neither kind of key becomes the same ObjectLevel key.
    /// </summary>
    [CompilationArgumentCounts(new int[2] { 1, 1 })]
    public static DeclarationKey declarationKey(FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers, Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef) {
      FSharpOption<FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>> fSharpOption = Vallavan.Semantics.PrismPathResolution.tryDeclPrismPathStepChain(containers, declRef);
      FSharpOption<FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>> fSharpOption2;
      if (fSharpOption != null) {
        fSharpOption2 = fSharpOption;
        return DeclarationKey.NewSteps(fSharpOption2.Value);
      }

      FSharpValueOption<(string, int)> fSharpValueOption = Vallavan.Semantics.PrismPathResolution.tryDeclarationPositionKey(declRef);
      // Tag 0 of a value option is ValueNone, so any other tag means a position key was found.
      if (fSharpValueOption.Tag != 0) {
        var (item, startIndex) = fSharpValueOption.Item;
        return DeclarationKey.NewPosition(item, startIndex);
      }

      return DeclarationKey.ObjectLevel;
    }

    /// <summary>
    /// Returns the declaration map for oref, creating it on first sight. The creation path fills
    /// byObject, declOrder and objectOrder together. group depends on this, because it later reads
    /// declOrder[oref] and byObject[oref] for every entry in objectOrder. objectOrder holds each
    /// object once, in the order it was first met.
    /// </summary>
    internal static Dictionary<DeclarationKey, DeclAcc> GetOrCreateObjectDecls(List<Vallavan.Syntax.ObjectReference> objectOrder, Dictionary<Vallavan.Syntax.ObjectReference, Dictionary<DeclarationKey, DeclAcc>> byObject, Dictionary<Vallavan.Syntax.ObjectReference, List<DeclarationKey>> declOrder, Vallavan.Syntax.ObjectReference oref) {
      if (byObject.TryGetValue(oref, out var value)) {
        return value;
      }

      Dictionary<DeclarationKey, DeclAcc> dictionary = new Dictionary<DeclarationKey, DeclAcc>();
      byObject[oref] = dictionary;
      declOrder[oref] = new List<DeclarationKey>();
      objectOrder.Add(oref);
      return dictionary;
    }

    /// <summary>
    /// Returns the accumulator for the declaration's key in this object's map, creating it when
    /// absent. A new accumulator is appended to declOrder[oref], which must already exist because
    /// GetOrCreateObjectDecls creates it. When a later usage has the same key but a different
    /// declRef or different containers, the existing accumulator is returned unchanged, so the
    /// first usage's declaration and context are the ones reported.
    /// </summary>
    internal static DeclAcc GetOrCreateDeclAcc(Dictionary<Vallavan.Syntax.ObjectReference, List<DeclarationKey>> declOrder, Dictionary<DeclarationKey, DeclAcc> decls, Vallavan.Syntax.ObjectReference oref, Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef, FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers) {
      DeclarationKey key = declarationKey(containers, declRef);
      if (decls.TryGetValue(key, out var value)) {
        return value;
      }

      // Metadata starts as None; group fills it from the first usage that carries some.
      DeclAcc declAcc = new DeclAcc(declRef, containers, new List<CodeLine>(), null);
      decls[key] = declAcc;
      declOrder[oref].Add(key);
      return declAcc;
    }

    /// <summary>
    /// Maps a character position in an object to a line number using the object's line-start table,
    /// which is computed at most once per object for the given cache. A failure while reading the
    /// object or building its table is cached as None as well. A broken object is therefore not
    /// retried, and every later position in it also yields no line number.
    /// </summary>
    internal static FSharpOption<int> TryGetLineNumber(Vallavan.Index.ObjectIndexStore store, Dictionary<Vallavan.Syntax.ObjectReference, FSharpOption<int[]>> lineStartsByObject, Vallavan.Syntax.ObjectReference oref, int position) {
      FSharpOption<int[]> value;
      if (!lineStartsByObject.TryGetValue(oref, out var value2)) {
        FSharpOption<int[]> fSharpOption;
        try {
          fSharpOption = FSharpOption<int[]>.Some(LineWindow.lineStarts(store.Get(oref)));
        }
        catch (Exception) {
          fSharpOption = null;
        }

        FSharpOption<int[]> fSharpOption2 = fSharpOption;
        lineStartsByObject[oref] = fSharpOption2;
        value = fSharpOption2;
      }
      else {
        value = value2;
      }

      if (value == null) {
        return null;
      }

      value2 = value;
      int[] value4 = value2.Value;
      return FSharpOption<int>.Some(LineWindow.lineOfOffset(value4, position));
    }

    /// <summary>
    /// Groups usage links by object, then by hosting declaration, each in first-seen order; every
    /// link adds one code line (its line number when the position maps to one) to its declaration.
    /// Links that are not external references carry no object and are left out.
    /// </summary>
    public static FSharpList<ObjectGroup> group(FSharpList<Vallavan.Semantics.SemanticAnalysis.Link> links, Vallavan.Index.ObjectIndexStore store) {
      // The output is built from objectOrder and declOrder rather than by enumerating the
      // dictionaries, so callers get first-seen order. lineStartsByObject is local, so its cache
      // lasts only for this call.
      var objectOrder = new List<Vallavan.Syntax.ObjectReference>();
      var byObject = new Dictionary<Vallavan.Syntax.ObjectReference, Dictionary<DeclarationKey, DeclAcc>>();
      var declOrder = new Dictionary<Vallavan.Syntax.ObjectReference, List<DeclarationKey>>();
      var lineStartsByObject = new Dictionary<Vallavan.Syntax.ObjectReference, FSharpOption<int[]>>();
      foreach (var link in links) {
        // linkMatches is not called here, so apart from this skip the links are grouped as given.
        if (link is not Vallavan.Semantics.SemanticAnalysis.Link.ExternalReferenceLink external) continue;
        var oref = external.Item1;
        var containers = external.Item2;
        var declRef = containers.IsEmpty ? Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewObjectReference(external.Item.Source) : ListModule.Last(containers);
        var decls = GetOrCreateObjectDecls(objectOrder, byObject, declOrder, oref);
        // The declarations around the hosting one that give path steps (the object gives none).
        var context = ListModule.OfSeq(containers.Take(Math.Max(containers.Length - 1, 0)).Where(Vallavan.Semantics.PrismPathResolution.Shouldbeincontext));
        // Example: containers [A; B; C] take the first two, A and B, and keep those that
        // Shouldbeincontext accepts. With one container or none, Math.Max keeps the count at 0 and
        // the context is empty. The key is computed from this filtered context, so the context,
        // not the full container list, decides grouping.
        var acc = GetOrCreateDeclAcc(declOrder, decls, oref, declRef, context);
        var metadata = link.TryGetCodeUsageMetadata;
        // A declaration's metadata is the first Some seen among its usages and later values never
        // replace it, while each CodeLine still keeps its own link's metadata.
        if (acc.Metadata == null) acc.Metadata = metadata;
        var key = link.Key;
        // A link without a key gets no line number and empty text. A keyed link can still get None
        // when its object's line table could not be built.
        var lineNo = key == null ? null : TryGetLineNumber(store, lineStartsByObject, oref, key.Value);
        acc.Lines.Add(new CodeLine(lineNo, key == null ? "" : readLineText(store, oref, key.Value), metadata));
      }
      // Materialises the accumulators: objects in first-seen order, each object's declarations in
      // first-seen order, and each declaration's lines in link order, copied from the mutable list
      // into an F# list.
      return ListModule.OfSeq(objectOrder.Select(oref =>
        new ObjectGroup(oref, ListModule.OfSeq(declOrder[oref].Select(k => {
          var acc = byObject[oref][k];
          return new DeclarationGroup(acc.DeclRef, acc.Containers, ListModule.OfSeq(acc.Lines), acc.Metadata);
        })))));
    }

    /// <summary>
    /// One usage as shown to the reader: an optional line number, the trimmed text of that line
    /// (empty when unavailable), and the metadata of the link that produced it. Instances are
    /// immutable and have no equality or comparison.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CodeLine {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<int> lineNo;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string lineText;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<int> LineNo {
        [DebuggerNonUserCode]
        get {
          return lineNo;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string LineText {
        [DebuggerNonUserCode]
        get {
          return lineText;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> Metadata {
        [DebuggerNonUserCode]
        get {
          return metadata;
        }
      }

      public CodeLine(FSharpOption<int> lineNo, string lineText, FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata) {
        this.lineNo = lineNo;
        this.lineText = lineText;
        this.metadata = metadata;
      }

      /// <summary>
      /// Formats with %+A, the structured printer, so the string lists every field of the record.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CodeLine, string>, Unit, string, string, CodeLine>("%+A")).Invoke(this);
      }
    }

    /// <summary>
    /// Output for one hosting declaration inside an object. It holds the declaration reference and
    /// context containers taken from the first usage, the code lines of every usage merged under
    /// its DeclarationKey, and the first metadata found among those usages.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DeclarationGroup {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Vallavan.Semantics.SemanticAnalysis.DeclarationReference declaration;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<CodeLine> codeLines;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public Vallavan.Semantics.SemanticAnalysis.DeclarationReference Declaration {
        [DebuggerNonUserCode]
        get {
          return declaration;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> Containers {
        [DebuggerNonUserCode]
        get {
          return containers;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpList<CodeLine> CodeLines {
        [DebuggerNonUserCode]
        get {
          return codeLines;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> Metadata {
        [DebuggerNonUserCode]
        get {
          return metadata;
        }
      }

      public DeclarationGroup(Vallavan.Semantics.SemanticAnalysis.DeclarationReference declaration, FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers, FSharpList<CodeLine> codeLines, FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata) {
        this.declaration = declaration;
        this.containers = containers;
        this.codeLines = codeLines;
        this.metadata = metadata;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DeclarationGroup, string>, Unit, string, string, DeclarationGroup>("%+A")).Invoke(this);
      }
    }

    /// <summary>
    /// Top level of the tree: one object and its declaration groups, in the order group met them.
    /// An object is added only together with an accumulator for the link that introduced it, so
    /// Declarations built by group is never empty.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectGroup {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Vallavan.Syntax.ObjectReference objectRef;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<DeclarationGroup> declarations;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public Vallavan.Syntax.ObjectReference ObjectRef {
        [DebuggerNonUserCode]
        get {
          return objectRef;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpList<DeclarationGroup> Declarations {
        [DebuggerNonUserCode]
        get {
          return declarations;
        }
      }

      public ObjectGroup(Vallavan.Syntax.ObjectReference objectRef, FSharpList<DeclarationGroup> declarations) {
        this.objectRef = objectRef;
        this.declarations = declarations;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectGroup, string>, Unit, string, string, ObjectGroup>("%+A")).Invoke(this);
      }
    }

    /// <summary>
    /// Mutable working state for one declaration while group runs. Lines grows by one entry per
    /// usage and Metadata is set at most once from None to Some. DeclRef and Containers come from
    /// the first usage with this key.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class DeclAcc {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers;

      /// <summary>
      /// Filled in link order; ListModule.OfSeq in group copies it into the immutable CodeLines
      /// list.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly List<CodeLine> lines;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference DeclRef {
        [DebuggerNonUserCode]
        get {
          return declRef;
        }
        [DebuggerNonUserCode]
        set {
          declRef = value;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      internal FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> Containers {
        [DebuggerNonUserCode]
        get {
          return containers;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      internal List<CodeLine> Lines {
        [DebuggerNonUserCode]
        get {
          return lines;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      internal FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> Metadata {
        [DebuggerNonUserCode]
        get {
          return metadata;
        }
        [DebuggerNonUserCode]
        set {
          metadata = value;
        }
      }

      internal DeclAcc(Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef, FSharpList<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> containers, List<CodeLine> lines, FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata) {
        this.declRef = declRef;
        this.containers = containers;
        this.lines = lines;
        this.metadata = metadata;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DeclAcc, string>, Unit, string, string, DeclAcc>("%+A")).Invoke(this);
      }
    }

    /// <summary>
    /// Struct union naming a declaration within one object. Steps (tag 0) holds a path-step chain,
    /// Position (tag 1) holds a name and start index, and ObjectLevel (tag 2) holds no data. It
    /// keys the per-object dictionaries in group, so its Equals and GetHashCode decide which usages
    /// merge. Fields a case does not use stay at their defaults: null for _steps and _name, 0 for
    /// _startIndex.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    [Struct]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public struct DeclarationKey : IEquatable<DeclarationKey>, IStructuralEquatable, IComparable<DeclarationKey>, IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> _steps;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _name;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _startIndex;

      /// <summary>
      /// _tag selects the case and is read, directly or through Tag, by every comparison, hash and
      /// equality member.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _tag;

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      public static DeclarationKey NewSteps(FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> _steps) {
        DeclarationKey result = default(DeclarationKey);
        result._steps = _steps;
        return result;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsSteps {
        [DebuggerNonUserCode]
        get {
          return Tag == 0;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static DeclarationKey NewPosition(string _name, int _startIndex) {
        DeclarationKey result = default(DeclarationKey);
        result._tag = 1;
        result._name = _name;
        result._startIndex = _startIndex;
        return result;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsPosition {
        [DebuggerNonUserCode]
        get {
          return Tag == 1;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static DeclarationKey ObjectLevel {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        get {
          return new DeclarationKey(2);
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsObjectLevel {
        [DebuggerNonUserCode]
        get {
          return Tag == 2;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> steps {
        [DebuggerNonUserCode]
        get {
          return _steps;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get {
          return _name;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public int startIndex {
        [DebuggerNonUserCode]
        get {
          return _startIndex;
        }
      }

      [DebuggerNonUserCode]
      internal DeclarationKey(int _tag) {
        this._steps = null;
        this._name = null;
        this._startIndex = 0;
        this._tag = _tag;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          return _tag;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DeclarationKey, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DeclarationKey, string>, Unit, string, string, DeclarationKey>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders different cases by tag difference, so Steps sorts before Position and Position
      /// before ObjectLevel. Within Steps, the lists compare structurally with the generic
      /// comparer. Within Position, names compare ordinally, then start indexes. Example:
      /// Position("f", 10) against Position("f", 4) gives 1 - 0 = 1; two ObjectLevel values give 0.
      /// </summary>
      public int CompareTo(DeclarationKey obj) {
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag == tag2) {
          switch (Tag) {
            default:
              return 0;
            case 0: {
              IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
              FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> fSharpList = _steps;
              FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> fSharpList2 = obj._steps;
              return fSharpList.CompareTo(fSharpList2, genericComparer3);
            }
            case 1: {
              int num4 = string.CompareOrdinal(_name, obj._name);
              if (num4 < 0) {
                return num4;
              }
              if (num4 > 0) {
                return num4;
              }

              int num3 = _startIndex;
              int num2 = obj._startIndex;
              // The pair of comparisons yields exactly -1, 0 or 1 and cannot overflow the way
              // subtracting two large indexes could.
              return ((num3 > num2) ? 1 : 0) - ((num3 < num2) ? 1 : 0);
            }
          }
        }

        return tag - tag2;
      }

      /// <summary>
      /// Unboxes obj, so anything other than a boxed DeclarationKey throws instead of returning an
      /// order.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((DeclarationKey)obj);
      }

      /// <summary>
      /// Same ordering as the typed CompareTo, except that step lists are compared with the
      /// supplied comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        DeclarationKey declarationKey = (DeclarationKey)obj;
        int tag = _tag;
        int tag2 = declarationKey._tag;
        if (tag == tag2) {
          switch (Tag) {
            default:
              return 0;
            case 0: {
              FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> fSharpList = _steps;
              FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> fSharpList2 = declarationKey._steps;
              return fSharpList.CompareTo(fSharpList2, comp);
            }
            case 1: {
              int num2 = string.CompareOrdinal(_name, declarationKey._name);
              if (num2 < 0) {
                return num2;
              }
              if (num2 > 0) {
                return num2;
              }

              int num = _startIndex;
              int num3 = declarationKey._startIndex;
              return ((num > num3) ? 1 : 0) - ((num < num3) ? 1 : 0);
            }
          }
        }

        return tag - tag2;
      }

      /// <summary>
      /// Seeds the hash with the case number and mixes in each field with shifts and a fixed
      /// constant. Steps hashes its list through comp. Position mixes in startIndex, then the name,
      /// using 0 for a null name. ObjectLevel returns its tag, 2. Keys that are equal under Equals
      /// therefore hash alike.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        int hashCode = 0;
        switch (Tag) {
          case 0:
            hashCode = 0;
            hashCode = -1640531527 + (_steps.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
            return hashCode;
          case 1: {
            hashCode = 1;
            hashCode = -1640531527 + (_startIndex + ((hashCode << 6) + (hashCode >> 2)));
            string name = _name;
            hashCode = -1640531527 + (((name != null) ? name.GetHashCode() : 0) + ((hashCode << 6) + (hashCode >> 2)));
            return hashCode;
          }
        }

        return _tag;
      }

      /// <summary>
      /// Dictionaries keyed by DeclarationKey in group call this together with
      /// Equals(DeclarationKey), so the two must agree on which keys are equal.
      /// </summary>
      public override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares case by case, using the supplied comparer for step lists. Different tags are
      /// never equal. Position needs both an ordinally equal name and an equal start index.
      /// ObjectLevel always equals ObjectLevel.
      /// </summary>
      public bool Equals(DeclarationKey obj, IEqualityComparer comp) {
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag == tag2) {
          switch (Tag) {
            default:
              return true;
            case 0: {
              FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> fSharpList = _steps;
              FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> fSharpList2 = obj._steps;
              return fSharpList.Equals(fSharpList2, comp);
            }
            case 1:
              if (string.Equals(_name, obj._name)) {
                return _startIndex == obj._startIndex;
              }

              return false;
          }
        }

        return false;
      }

      /// <summary>
      /// This is the equality the dictionaries in group use. Step lists compare structurally,
      /// element by element, so two separately built chains with the same kinds and names merge
      /// into one declaration.
      /// </summary>
      public bool Equals(DeclarationKey obj) {
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag == tag2) {
          switch (Tag) {
            default:
              return true;
            case 0:
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_steps, obj._steps);
            case 1:
              if (string.Equals(_name, obj._name)) {
                return _startIndex == obj._startIndex;
              }

              return false;
          }
        }

        return false;
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is DeclarationKey) {
          DeclarationKey declarationKey = (DeclarationKey)obj;
          return Equals(declarationKey, comp);
        }

        return false;
      }

      /// <summary>
      /// Any object that is not a DeclarationKey, including null, is unequal.
      /// </summary>
      public override bool Equals(object obj) {
        if (obj is DeclarationKey) {
          return Equals((DeclarationKey)obj);
        }

        return false;
      }
    }

    /// <summary>
    /// Scope predicate over declaration references. It rejects only references whose Tag is 12 and
    /// accepts every other case. Its shape matches the inScope argument of linkMatches.
    /// </summary>
    [Serializable]
    internal sealed class ScopeFilter : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.DeclarationReference, bool> {
      internal static readonly ScopeFilter Instance;

      [DebuggerNonUserCode]
      internal ScopeFilter() {
      }

      public override bool Invoke(Vallavan.Semantics.SemanticAnalysis.DeclarationReference dr) {
        if (dr.Tag == 12) {
          return false;
        }

        return true;
      }

      /// <summary>
      /// The single shared Instance is created once, when the type is first used, so callers can
      /// pass it without allocating.
      /// </summary>
      static ScopeFilter() {
        Instance = new ScopeFilter();
      }
    }
  }
}
