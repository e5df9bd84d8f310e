/*
 * Models a value that is exactly one of three things: an immutable array of XliffGroup, an
 * immutable array of XliffTranslationUnit, or a payload-free Unknown marker. Values are built only
 * through NewGroups, NewTranslations and the shared Unknown instance, and callers tell them apart
 * with the Is properties or Tag. Equality, hashing and ordering each first derive a case tag by
 * type tests (Groups 0, Translations 1, Unknown 2), and compare payloads only when both tags
 * match. Payload work is handed to the F# core generic helpers, so element types apply their own
 * structural rules. Nested view classes and F# %A formatting shape what a debugger shows.
 */
namespace Vallavan
{
  namespace Syntax
  {
    namespace Xliff
    {
      using System;
      using System.Runtime.InteropServices;
      using Microsoft.FSharp.Core;
      using Microsoft.FSharp.Collections;
      using Microsoft.FSharp.Linq.RuntimeHelpers;

      

      /// <summary>
      /// Abstract base of the three cases; the internal constructor below keeps other assemblies
      /// from adding cases, so type tests against Groups, Translations and _Unknown cover every
      /// instance made outside this assembly.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
      [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet =global::System.Runtime.InteropServices.CharSet.Auto)]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
      public abstract class XliffBody : global::System.IEquatable<global::Vallavan.Syntax.Xliff.XliffBody>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Syntax.Xliff.XliffBody>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Single shared Unknown instance, created once when the type initializes; the Unknown
        /// property hands out this same object on every call.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.Syntax.Xliff.XliffBody _unique_Unknown = new global::Vallavan.Syntax.Xliff.XliffBody._Unknown();

        /// <summary>
        /// Internal so that code outside the assembly can get instances only from the factory
        /// members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal XliffBody() { }
        /// <summary>
        /// Wraps the array in a new Groups case on every call; equal arrays still give distinct
        /// objects, which the structural Equals below treats as equal.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Xliff.XliffBody NewGroups(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup> item) { return new global::Vallavan.Syntax.Xliff.XliffBody.Groups(item); }
        /// <summary>
        /// A plain type test, so a null reference is never reached here; calling it on null throws
        /// before the getter runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsGroups { [global::System.Diagnostics.DebuggerNonUserCode] get { return ((object)this) is global::Vallavan.Syntax.Xliff.XliffBody.Groups; } }
        /// <summary>
        /// Same pattern as NewGroups, producing the Translations case whose Tag is 1.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Xliff.XliffBody NewTranslations(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit> item) { return new global::Vallavan.Syntax.Xliff.XliffBody.Translations(item); }
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTranslations { [global::System.Diagnostics.DebuggerNonUserCode] get { return ((object)this) is global::Vallavan.Syntax.Xliff.XliffBody.Translations; } }
        /// <summary>
        /// Returns the shared singleton rather than allocating, so every Unknown value is the same
        /// reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Xliff.XliffBody Unknown { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)][global::System.Diagnostics.DebuggerNonUserCode] get { return global::Vallavan.Syntax.Xliff.XliffBody._unique_Unknown; } }
        /// <summary>
        /// Tests against the internal _Unknown class, since that case has no public type of its
        /// own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsUnknown { [global::System.Diagnostics.DebuggerNonUserCode] get { return ((object)this) is global::Vallavan.Syntax.Xliff.XliffBody._Unknown; } }
        /// <summary>
        /// Derives the case number by elimination: _Unknown gives 2, Translations gives 1, anything
        /// else falls through to 0, which is Groups. The same expression is repeated inline in
        /// CompareTo, Equals and GetHashCode, so changing the numbering means changing all of them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag { [global::System.Diagnostics.DebuggerNonUserCode] get { return ((object)this) is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : ((object)this) is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0; } }

        /// <summary>
        /// Backs the DebuggerDisplay attributes on this class and on the case classes, giving the
        /// debugger a one-line summary.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay()
        {
          // Formats this value with the F# structured printer using the %+0.8A format, a different
          // format string from the one ToString uses.
          return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.XliffBody,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.XliffBody,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Produces the full F# structured text for the value, including the case name and its
        /// array contents.
        /// </summary>
        public override string ToString()
        {
          return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.XliffBody,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.XliffBody,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::Vallavan.Syntax.Xliff.XliffBody>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders first by case tag and then by payload. For example, Groups against Unknown
        /// returns 0 - 2 = -2, so every Groups sorts before every Translations, which sorts before
        /// Unknown.
        /// </summary>
        public int CompareTo(global::Vallavan.Syntax.Xliff.XliffBody obj) {
          if (this is global::Vallavan.Syntax.Xliff.XliffBody) {
            // A null argument fails this test and falls to the branch returning 1, so any value
            // sorts after null.
            if (obj is global::Vallavan.Syntax.Xliff.XliffBody) {
              // Tag of this and of obj, computed the same way as the Tag property.
              var objTag = (this is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              var tobjTag = (obj is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (obj is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              // The payload casts below are valid only because equal tags guarantee that both
              // sides are the same case class.
              if (objTag == tobjTag)
                if (this is global::Vallavan.Syntax.Xliff.XliffBody.Groups) {
                  // Compares the two group arrays using F# generic comparison with its default
                  // comparer, which orders them element by element.
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)obj).item);
                }
                else {
                  if (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)obj).item);
                  }
                  else {
                    // Both sides are Unknown, which carries no data, so they are equal.
                    return 0;
                  }
                }
              else {
                return objTag - tobjTag;
              }
            }
            else {
              return 1;
            }
          }
          else {
            if (obj is global::Vallavan.Syntax.Xliff.XliffBody) {
              return -1;
            }
            else {
              return 0;
            }
          }
        }
        /// <summary>
        /// Non-generic IComparable entry point; the direct cast throws InvalidCastException for an
        /// argument that is not an XliffBody, while null passes through and compares as greater.
        /// </summary>
        public int CompareTo(object obj) {
          return CompareTo((global::Vallavan.Syntax.Xliff.XliffBody)obj);
        }
        /// <summary>
        /// Structural-comparison variant: same tag-then-payload logic as the typed CompareTo, but
        /// the payload arrays are compared with the supplied comparer instead of the F# default.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
          // Cast up front so the rest mirrors the typed overload; a non-XliffBody argument throws
          // here.
          var obj2 = (global::Vallavan.Syntax.Xliff.XliffBody)obj;
          if (this is global::Vallavan.Syntax.Xliff.XliffBody) {
            if (obj2 is global::Vallavan.Syntax.Xliff.XliffBody) {
              var objTag = (this is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              var tobjTag = (obj2 is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (obj2 is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              if (objTag == tobjTag)
                if (this is global::Vallavan.Syntax.Xliff.XliffBody.Groups) {
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup>>(comp, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)obj2).item);
                }
                else {
                  if (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit>>(comp, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)obj2).item);
                  }
                  else {
                    return 0;
                  }
                }
              else {
                // Different cases: the sign of the tag difference decides the order, as in the
                // typed overload.
                return objTag - tobjTag;
              }
            }
            else {
              return 1;
            }
          }
          else {
            if (obj2 is global::Vallavan.Syntax.Xliff.XliffBody) {
              return -1;
            }
            else {
              return 0;
            }
          }
        }
        /// <summary>
        /// Hashes the case tag together with the payload hash produced by the supplied comparer, so
        /// the Groups and Translations cases get different hashes even when their arrays hash
        /// alike.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
          if (this is global::Vallavan.Syntax.Xliff.XliffBody) {
            int hash = 0;
            // The tag is seeded into hash before mixing: 0 for Groups here, 1 for Translations
            // below.
            if (this is global::Vallavan.Syntax.Xliff.XliffBody.Groups) {
              hash = 0;
              // Mixes a fixed constant, the array's hash and a shift of the seeded tag. With tag 0
              // the shift term is (0 << 6) + (0 >> 2) = 0, so the result is the constant plus the
              // array hash. The unchecked cast keeps the constant's bit pattern even though it
              // exceeds int.MaxValue.
              hash = unchecked((int)0x9E3779B9) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup>>(comp, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)this).item) + ((hash << 6) + (hash >> 2));
              return hash;
            }
            else {
              if (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations) {
                // With tag 1 the shift term is (1 << 6) + (1 >> 2) = 64 + 0 = 64, which offsets
                // the Translations hash from the Groups hash for the same array hash.
                hash = 1;
                hash = unchecked((int)0x9E3779B9) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit>>(comp, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)this).item) + ((hash << 6) + (hash >> 2));
                return hash;
              }
              else {
                // Reached only for Unknown, which has no payload, so its hash is simply its tag,
                // 2.
                return this is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0);
              }
            }
          }
          else {
            return 0;
          }
        }
        /// <summary>
        /// Sealed so that no case class can override it; it routes through the F# generic equality
        /// comparer, keeping it consistent with Equals(object).
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Structural equality driven by the given comparer: different tags or a null argument give
        /// false, matching tags compare payload arrays with comp, and two Unknown values are equal.
        /// </summary>
        public bool Equals(global::Vallavan.Syntax.Xliff.XliffBody obj, global::System.Collections.IEqualityComparer comp) {
          if (this is global::Vallavan.Syntax.Xliff.XliffBody) {
            if (obj is global::Vallavan.Syntax.Xliff.XliffBody) {
              var objTag = (this is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              var tobjTag = (obj is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (obj is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              // Matching tags are required before the casts below, which would otherwise throw.
              if (objTag == tobjTag)
                if (this is global::Vallavan.Syntax.Xliff.XliffBody.Groups) {
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup>>(comp, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)obj).item);
                }
                else {
                  if (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit>>(comp, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)obj).item);
                  }
                  else {
                    // Both sides are the Unknown case, which carries no data, so they are equal.
                    return true;
                  }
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
            return !(obj is global::Vallavan.Syntax.Xliff.XliffBody);
          }
        }
        /// <summary>
        /// Returns false for null or for any object that is not an XliffBody, instead of throwing
        /// as CompareTo(object, IComparer) does.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
          var tmp = obj as global::Vallavan.Syntax.Xliff.XliffBody;
          if (tmp is null) {
            return false;
          }
          else {
            return Equals(tmp, comp);
          }
        }
        /// <summary>
        /// Typed equality used by IEquatable and by Equals(object). Payloads use the F#
        /// equivalence-relation form of generic equality rather than a caller-supplied comparer.
        /// </summary>
        public bool Equals(global::Vallavan.Syntax.Xliff.XliffBody obj) {
          if (this is global::Vallavan.Syntax.Xliff.XliffBody) {
            if (obj is global::Vallavan.Syntax.Xliff.XliffBody) {
              var objTag = (this is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              var tobjTag = (obj is global::Vallavan.Syntax.Xliff.XliffBody._Unknown ? 2 : (obj is global::Vallavan.Syntax.Xliff.XliffBody.Translations ? 1 : 0));
              if (objTag == tobjTag)
                if (this is global::Vallavan.Syntax.Xliff.XliffBody.Groups) {
                  // Element-wise equality of the two group arrays under F# generic equality.
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup>>(((global::Vallavan.Syntax.Xliff.XliffBody.Groups)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Groups)obj).item);
                }
                else {
                  if (this is global::Vallavan.Syntax.Xliff.XliffBody.Translations) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit>>(((global::Vallavan.Syntax.Xliff.XliffBody.Translations)this).item, ((global::Vallavan.Syntax.Xliff.XliffBody.Translations)obj).item);
                  }
                  else {
                    // Both sides are Unknown, so they are equal.
                    return true;
                  }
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
            return !(obj is global::Vallavan.Syntax.Xliff.XliffBody);
          }
        }
        /// <summary>
        /// Sealed override paired with the sealed GetHashCode above, so values that are equal here
        /// also hash alike; null or a foreign type gives false.
        /// </summary>
        public sealed override bool Equals(object obj) {
          var tmp = obj as global::Vallavan.Syntax.Xliff.XliffBody;
          if (tmp is null) {
            return false;
          }
          else {
            // Dispatches through the IEquatable interface to the typed Equals above.
            return ((global::System.IEquatable<Vallavan.Syntax.Xliff.XliffBody>)this).Equals(tmp);
          }
        }

        /// <summary>
        /// Case holding the group array; Tag 0. Instances come from NewGroups, since the
        /// constructor is internal.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.Xliff.XliffBody.GroupsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Groups : global::Vallavan.Syntax.Xliff.XliffBody
        {
          /// <summary>
          /// Payload read directly by the comparison, equality and hash members of the base class,
          /// and exposed publicly through Item.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup> item;

          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal Groups(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup> item) { this.item = item; }
          /// <summary>
          /// Read-only view of the payload; ImmutableArray is a struct, so callers get a copy of
          /// the wrapper over the same immutable storage.
          /// </summary>
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Case holding the translation-unit array; Tag 1. Built only through NewTranslations.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.Xliff.XliffBody.TranslationsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Translations : global::Vallavan.Syntax.Xliff.XliffBody
        {
          /// <summary>
          /// Payload read directly by the base class members, as in Groups.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit> item;

          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal Translations(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit> item) { this.item = item; }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Payload-free case behind the Unknown singleton. Being internal, it can be detected
        /// outside the assembly only through IsUnknown or Tag.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.Xliff.XliffBody.UnknownDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Unknown : global::Vallavan.Syntax.Xliff.XliffBody
        {
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal _Unknown() { }
        }

        /// <summary>
        /// Debugger proxy for Groups that shows only the payload array as Item, hiding the raw
        /// field.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class GroupsDebugView
        {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Vallavan.Syntax.Xliff.XliffBody.Groups _obj;

          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public GroupsDebugView(global::Vallavan.Syntax.Xliff.XliffBody.Groups obj) { _obj = obj; }
          /// <summary>
          /// Same field mapping as Groups.Item, so the debugger labels it the same way.
          /// </summary>
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffGroup> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return _obj.item; } }
        }

        /// <summary>
        /// Debugger proxy for Translations, showing its payload array as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class TranslationsDebugView
        {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Vallavan.Syntax.Xliff.XliffBody.Translations _obj;

          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public TranslationsDebugView(global::Vallavan.Syntax.Xliff.XliffBody.Translations obj) { _obj = obj; }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffTranslationUnit> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return _obj.item; } }
        }

        /// <summary>
        /// Debugger proxy for Unknown. It exposes no members because the case has no data.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class UnknownDebugView
        {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Vallavan.Syntax.Xliff.XliffBody._Unknown _obj;

          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.XliffBody))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public UnknownDebugView(global::Vallavan.Syntax.Xliff.XliffBody._Unknown obj) { _obj = obj; }
        }
      }
    }

  }
}
