/*
 * Defines the messages a translation-index agent accepts, as an F# union with three cases: Create,
 * CreateCompleted and Destroy. Each case carries an FSharpAsyncReplyChannel<Unit>, so whoever
 * handles the message can reply to the sender with unit once the work is done. CreateCompleted
 * also carries a multi-value dictionary that maps TranslationId keys to
 * ContextualizedXliffTranslationUnit values. The base class holds the tag, hashing, equality and
 * printing logic, and branches on the runtime case. The three nested sealed-in-practice classes
 * hold only the fields.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Index.Xliff;

/// <summary>
/// Abstract base of the union. Every value is one of the nested case classes, and the static New*
/// methods build them.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
internal abstract class ObjectLanguageTranslationIndexAgentMessage : IEquatable<ObjectLanguageTranslationIndexAgentMessage>, IStructuralEquatable {
  /// <summary>
  /// The constructor is internal, so only types in this assembly can derive from the base, in
  /// practice the three nested cases.
  /// </summary>
  internal ObjectLanguageTranslationIndexAgentMessage() {
  }

  /// <summary>
  /// Builds the case with tag 0. It wraps the channel the sender waits on.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  internal static ObjectLanguageTranslationIndexAgentMessage NewCreate(FSharpAsyncReplyChannel<Unit> item) {
    return new ObjectLanguageTranslationIndexAgentMessage.Create(item);
  }

  /// <summary>
  /// Tests the runtime type directly, so it is true only for instances of the nested Create class.
  /// </summary>
  internal bool IsCreate {
    get{
      return this is ObjectLanguageTranslationIndexAgentMessage.Create;
    }
  }

  /// <summary>
  /// Builds the tag 1 case, pairing a reply channel with the index dictionary. Neither argument is
  /// checked for null here.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  internal static ObjectLanguageTranslationIndexAgentMessage NewCreateCompleted(FSharpAsyncReplyChannel<Unit> item1, FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> item2) {
    return new ObjectLanguageTranslationIndexAgentMessage.CreateCompleted(item1, item2);
  }

  internal bool IsCreateCompleted {
    get{
      return this is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted;
    }
  }

  /// <summary>
  /// Builds the tag 2 case. Like Create, it carries only a reply channel.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  internal static ObjectLanguageTranslationIndexAgentMessage NewDestroy(FSharpAsyncReplyChannel<Unit> item) {
    return new ObjectLanguageTranslationIndexAgentMessage.Destroy(item);
  }

  internal bool IsDestroy {
    get{
      return this is ObjectLanguageTranslationIndexAgentMessage.Destroy;
    }
  }

  /// <summary>
  /// Checks Destroy, then CreateCompleted, and falls back to 0. Any instance that is neither of
  /// those two gets tag 0, the Create tag.
  /// </summary>
  internal int Tag {
    get{
      if (this is ObjectLanguageTranslationIndexAgentMessage.Destroy) {
        return 2;
      }
      else {
        if (this is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted) {
          return 1;
        }
        else {
          return 0;
        }
      }
    }
  }

  /// <summary>
  /// Renders the value with the F# "%+A" structured format, which shows the case name and its
  /// fields.
  /// </summary>
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectLanguageTranslationIndexAgentMessage, string>>(new PrintfFormat<FSharpFunc<ObjectLanguageTranslationIndexAgentMessage, string>, Unit, string, string, ObjectLanguageTranslationIndexAgentMessage>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Mixes the case number into the field hashes with a fixed constant plus shift terms. For each
  /// case, the term (num &lt;&lt; 6) + (num &gt;&gt; 2) adds 0 for Create, 64 for CreateCompleted
  /// and 128 for Destroy.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this != null) {
      int num;
      if (this is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted createCompleted) {
        num = 1;
        // CreateCompleted hashes in two rounds. First num becomes the constant plus hash(item2)
        // plus 64. That num is then shifted and mixed with hash(item1), so both fields affect the
        // result.
        num = -1640531527 + (createCompleted.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, createCompleted.item1) + ((num << 6) + (num >> 2)));
      }
      // Destroy has num = 2, so (2 << 6) + (2 >> 2) = 128 + 0 = 128 is added to the channel's
      // hash. This separates it from a Create with the same channel, which adds 0.
      if (this is ObjectLanguageTranslationIndexAgentMessage.Destroy destroy) {
        num = 2;
        return -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, destroy.item) + ((num << 6) + (num >> 2)));
      }
      // Any case that is not CreateCompleted or Destroy is cast to Create here. The cast would
      // throw for any other subclass.
      ObjectLanguageTranslationIndexAgentMessage.Create create = (ObjectLanguageTranslationIndexAgentMessage.Create)(this);
      num = 0;
      return -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, create.item) + ((num << 6) + (num >> 2)));
    }
    else {
      return 0;
    }
  }

  /// <summary>
  /// Uses F#'s generic equality comparer. This keeps the hash consistent with the comparer-based
  /// Equals overload when that overload is given the same comparer.
  /// </summary>
  public sealed override int GetHashCode() {
    IEqualityComparer genericEqualityComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer;
    return this.GetHashCode(genericEqualityComparer);
  }

  /// <summary>
  /// Works out both tags with the same Destroy/CreateCompleted/else-0 chain as Tag. Fields are
  /// compared only when the tags match. Values of different cases are never equal, even if their
  /// channels are the same object.
  /// </summary>
  internal bool Equals(ObjectLanguageTranslationIndexAgentMessage obj, IEqualityComparer comp) {
    if (this != null) {
      if (obj != null) {
        int num;
        int num2;
        ObjectLanguageTranslationIndexAgentMessage objectLanguageTranslationIndexAgentMessage = this;
        if (objectLanguageTranslationIndexAgentMessage is ObjectLanguageTranslationIndexAgentMessage.Destroy) {
          num = 2;
        }
        else {
          if (objectLanguageTranslationIndexAgentMessage is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted) {
            num = 1;
          }
          else {
            num = 0;
          }
        }
        ObjectLanguageTranslationIndexAgentMessage objectLanguageTranslationIndexAgentMessage2 = obj;
        if (objectLanguageTranslationIndexAgentMessage2 is ObjectLanguageTranslationIndexAgentMessage.Destroy) {
          num2 = 2;
        }
        else {
          if (objectLanguageTranslationIndexAgentMessage2 is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted) {
            num2 = 1;
          }
          else {
            num2 = 0;
          }
        }
        // Once the tags match, the cast of obj to this value's case class cannot fail, because the
        // tag chain matched the same types.
        if (num == num2) {
          if (this is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted createCompleted) {
            ObjectLanguageTranslationIndexAgentMessage.CreateCompleted createCompleted2 = (ObjectLanguageTranslationIndexAgentMessage.CreateCompleted)(obj);
            // CreateCompleted is equal only when both the channels and the dictionaries match, and
            // every comparison uses the supplied comparer. The && skips the dictionary check when
            // the channels differ.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, createCompleted.item1, createCompleted2.item1) && createCompleted.item2.Equals((object)createCompleted2.item2, comp);
          }
          if (this is ObjectLanguageTranslationIndexAgentMessage.Destroy destroy) {
            ObjectLanguageTranslationIndexAgentMessage.Destroy destroy2 = (ObjectLanguageTranslationIndexAgentMessage.Destroy)(obj);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, destroy.item, destroy2.item);
          }
          ObjectLanguageTranslationIndexAgentMessage.Create create = (ObjectLanguageTranslationIndexAgentMessage.Create)(this);
          ObjectLanguageTranslationIndexAgentMessage.Create create2 = (ObjectLanguageTranslationIndexAgentMessage.Create)(obj);
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, create.item, create2.item);
        }
        else {
          return false;
        }
      }
      else {
        return false;
      }
    }
    else {
      // This branch returns true only when both sides are null.
      if (obj != null) {
        return false;
      }
      else {
        return true;
      }
    }
  }

  /// <summary>
  /// Returns false for null or for any object that is not this union type, and otherwise delegates
  /// to the typed comparer overload.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp) {
    ObjectLanguageTranslationIndexAgentMessage objectLanguageTranslationIndexAgentMessage = obj as ObjectLanguageTranslationIndexAgentMessage;
    if (objectLanguageTranslationIndexAgentMessage != null) {
      ObjectLanguageTranslationIndexAgentMessage obj2 = (ObjectLanguageTranslationIndexAgentMessage)(objectLanguageTranslationIndexAgentMessage);
      return this.Equals(obj2, comp);
    }
    else {
      return false;
    }
  }

  /// <summary>
  /// Follows the same tag-then-field logic as the comparer overload. Channels are compared with
  /// F#'s ER generic equality, and the dictionary uses its own Equals, with no comparer supplied.
  /// </summary>
  public bool Equals(ObjectLanguageTranslationIndexAgentMessage obj) {
    if (this != null) {
      if (obj != null) {
        int num;
        int num2;
        ObjectLanguageTranslationIndexAgentMessage objectLanguageTranslationIndexAgentMessage = this;
        if (objectLanguageTranslationIndexAgentMessage is ObjectLanguageTranslationIndexAgentMessage.Destroy) {
          num = 2;
        }
        else {
          if (objectLanguageTranslationIndexAgentMessage is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted) {
            num = 1;
          }
          else {
            num = 0;
          }
        }
        ObjectLanguageTranslationIndexAgentMessage objectLanguageTranslationIndexAgentMessage2 = obj;
        if (objectLanguageTranslationIndexAgentMessage2 is ObjectLanguageTranslationIndexAgentMessage.Destroy) {
          num2 = 2;
        }
        else {
          if (objectLanguageTranslationIndexAgentMessage2 is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted) {
            num2 = 1;
          }
          else {
            num2 = 0;
          }
        }
        if (num == num2) {
          if (this is ObjectLanguageTranslationIndexAgentMessage.CreateCompleted createCompleted) {
            ObjectLanguageTranslationIndexAgentMessage.CreateCompleted createCompleted2 = (ObjectLanguageTranslationIndexAgentMessage.CreateCompleted)(obj);
            // Both fields must match. The dictionary comparison runs only if the channels are
            // equal.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(createCompleted.item1, createCompleted2.item1) && createCompleted.item2.Equals(createCompleted2.item2);
          }
          if (this is ObjectLanguageTranslationIndexAgentMessage.Destroy destroy) {
            ObjectLanguageTranslationIndexAgentMessage.Destroy destroy2 = (ObjectLanguageTranslationIndexAgentMessage.Destroy)(obj);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(destroy.item, destroy2.item);
          }
          ObjectLanguageTranslationIndexAgentMessage.Create create = (ObjectLanguageTranslationIndexAgentMessage.Create)(this);
          ObjectLanguageTranslationIndexAgentMessage.Create create2 = (ObjectLanguageTranslationIndexAgentMessage.Create)(obj);
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(create.item, create2.item);
        }
        else {
          return false;
        }
      }
      else {
        return false;
      }
    }
    else {
      if (obj != null) {
        return false;
      }
      else {
        return true;
      }
    }
  }

  /// <summary>
  /// Returns false when obj is not of this union type. Otherwise it uses the comparer-free typed
  /// Equals, which the GetHashCode override pairs with.
  /// </summary>
  public sealed override bool Equals(object obj) {
    ObjectLanguageTranslationIndexAgentMessage objectLanguageTranslationIndexAgentMessage = obj as ObjectLanguageTranslationIndexAgentMessage;
    if (objectLanguageTranslationIndexAgentMessage != null) {
      ObjectLanguageTranslationIndexAgentMessage obj2 = (ObjectLanguageTranslationIndexAgentMessage)(objectLanguageTranslationIndexAgentMessage);
      return this.Equals(obj2);
    }
    else {
      return false;
    }
  }

  /// <summary>
  /// Tag 0 case. Its only payload is the channel used to reply to the sender.
  /// </summary>
  [Serializable]
  internal class Create : ObjectLanguageTranslationIndexAgentMessage {
    /// <summary>
    /// Readonly, so the channel is fixed at construction. The base class reads this field directly
    /// for hashing and equality.
    /// </summary>
    internal readonly FSharpAsyncReplyChannel<Unit> item;

    internal Create(FSharpAsyncReplyChannel<Unit> item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    internal FSharpAsyncReplyChannel<Unit> Item {
      get {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 1 case. It pairs the reply channel with the dictionary it delivers.
  /// </summary>
  [Serializable]
  internal class CreateCompleted : ObjectLanguageTranslationIndexAgentMessage {
    internal readonly FSharpAsyncReplyChannel<Unit> item1;
    /// <summary>
    /// Holds the dictionary reference as given, and equality and hashing delegate to the
    /// dictionary's own methods. If the dictionary is mutated after construction, the message's
    /// hash can change.
    /// </summary>
    internal readonly FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> item2;

    internal CreateCompleted(FSharpAsyncReplyChannel<Unit> item1, FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> item2) {
      this.item1 = item1;
      this.item2 = item2;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    internal FSharpAsyncReplyChannel<Unit> Item1 {
      get {
        return this.item1;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    internal FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> Item2 {
      get {
        return this.item2;
      }
    }
  }

  /// <summary>
  /// Tag 2 case. Like Create, it carries only a reply channel, and the tag is the only thing that
  /// tells the two apart.
  /// </summary>
  [Serializable]
  internal class Destroy : ObjectLanguageTranslationIndexAgentMessage {
    internal readonly FSharpAsyncReplyChannel<Unit> item;

    internal Destroy(FSharpAsyncReplyChannel<Unit> item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal FSharpAsyncReplyChannel<Unit> Item {
      get {
        return this.item;
      }
    }
  }
}
