/*
 * Represents why resolving a prism path failed, as a closed union with three cases: SyntaxError
 * carrying an Exception, ValidationError carrying a list of PrismPathValidationError, and
 * Ambiguous carrying nothing. Callers build values through NewSyntaxError, NewValidationError and
 * the shared Ambiguous instance, then branch on the Is properties or on Tag, whose values 0, 1 and
 * 2 follow the same case order. Equality and hashing first split on the case and then compare or
 * hash that case's payload, and the overloads that take an IEqualityComparer pass it down to the
 * payload. The nested proxy classes only shape how each case appears in a debugger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

#nullable disable

namespace Vallavan.Semantics.PrismPath
{
    /// <summary>
    /// Abstract with an internal constructor, so code outside the assembly cannot add cases beyond
    /// the three nested subclasses.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class PrismPathResolutionError : IEquatable<PrismPathResolutionError>, IStructuralEquatable
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
        [DebuggerNonUserCode]
        internal PrismPathResolutionError() { }
        /// <summary>
        /// Stores the exception unchecked; a null item is kept as is.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static PrismPathResolutionError NewSyntaxError(global::System.Exception item) { return new SyntaxError(item); }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSyntaxError { [DebuggerNonUserCode] get { return this is SyntaxError; } }
        /// <summary>
        /// The list may be empty, and an empty ValidationError is still its own case, equal only to
        /// another ValidationError with an equal list.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static PrismPathResolutionError NewValidationError(FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathValidationError> item) { return new ValidationError(item); }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsValidationError { [DebuggerNonUserCode] get { return this is ValidationError; } }
        /// <summary>
        /// Returns the one instance held in _unique_Ambiguous on every read; IsAmbiguous tests the
        /// type rather than the reference.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PrismPathResolutionError Ambiguous { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] [DebuggerNonUserCode] get { return _unique_Ambiguous; } }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAmbiguous { [DebuggerNonUserCode] get { return this is _Ambiguous; } }
        /// <summary>
        /// Checks _Ambiguous first, then ValidationError, and falls back to 0, which among the
        /// three cases leaves only SyntaxError.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag { [DebuggerNonUserCode] get { int res; if (this is _Ambiguous) { res = 2; } else if (this is ValidationError) { res = 1; } else { res = 0; } return res; } }

        /// <summary>
        /// Created once during static initialization and shared by every read of Ambiguous.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PrismPathResolutionError _unique_Ambiguous = new _Ambiguous();
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Called by the DebuggerDisplay attributes on the base and on each case to fill in the
            // debugger's summary line.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PrismPathResolutionError, string>>(new PrintfFormat<FSharpFunc<PrismPathResolutionError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            // Prints the case name followed by its payload.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PrismPathResolutionError, string>>(new PrintfFormat<FSharpFunc<PrismPathResolutionError, string>, Unit, string, string, PrismPathResolutionError>("%+A")).Invoke(this);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null) {
                // The case number is mixed as (num << 6) + (num >> 2) and added, together with the
                // payload hash, to a fixed offset.
                int num = 0;
                if (this is SyntaxError syntaxError) {
                    num = 0;
                    // With num 0 both shifts give 0, so the hash is the offset plus the
                    // exception's hash taken through comp.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, syntaxError.item) + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is ValidationError validationError) {
                    num = 1;
                    // With num 1, 1 << 6 is 64 and 1 >> 2 is 0, so the hash is the offset plus 64
                    // plus the list's comparer-based hash.
                    num = -1640531527 + (validationError.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                // Reached only by Ambiguous, which returns its Tag of 2, so every Ambiguous hashes
                // the same, matching Equals treating any two as equal.
                return this.Tag;
            } else {
                return 0;
            }
        }
        /// <summary>
        /// Delegates to the comparer overload with FSharp.Core's GenericEqualityComparer, so both
        /// entry points share one hashing path.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Compares Tag first, so values of different cases are unequal without looking at
        /// payloads; matching cases then compare payloads through comp.
        /// </summary>
        public bool Equals(PrismPathResolutionError obj, IEqualityComparer comp)
        {
            if (this != null) {
                // A null argument is never equal to an instance.
                if (obj != null) {
                    if (this.Tag == obj.Tag) {
                        if (this is SyntaxError thisSyntaxError && obj is SyntaxError objSyntaxError) {
                            // With FSharp.Core's generic comparer this falls back to the
                            // exception's own Equals, which on System.Exception is reference
                            // equality unless a subclass overrides it.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisSyntaxError.item, objSyntaxError.item);
                        }
                        if (this is ValidationError thisValidationError && obj is ValidationError objValidationError) {
                            FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathValidationError> thisItems = thisValidationError.item;
                            // The other list is typed as object because the list's comparer-aware
                            // Equals takes object and comp, comparing element by element.
                            object objItems = objValidationError.item;
                            return thisItems.Equals(objItems, comp);
                        }
                        // Only Ambiguous reaches this point, since equal tags of 0 or 1 return
                        // above; it has no payload, so any two are equal.
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }
        /// <summary>
        /// An argument that is null or not a PrismPathResolutionError yields false rather than
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var res = (obj as PrismPathResolutionError);
            if (res != null) {
                return this.Equals(res, comp);
            } else {
                return false;
            }
        }
        /// <summary>
        /// Uses the same case-then-payload order as the comparer overload, but payloads go straight
        /// through FSharp.Core's generic equality.
        /// </summary>
        public bool Equals(PrismPathResolutionError obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (this.Tag == obj.Tag) {
                        if (this is SyntaxError thisSyntaxError && obj is SyntaxError objSyntaxError) {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisSyntaxError.item, objSyntaxError.item);
                        }
                        if (this is ValidationError thisValidationError && obj is ValidationError objValidationError) {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisValidationError.item, objValidationError.item);
                        }
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }
        /// <summary>
        /// Routes Equals(object) to the typed overload, so collections and dictionaries see the
        /// case-and-payload equality.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var res = (obj as PrismPathResolutionError);
            if (res != null) {
                return this.Equals(res);
            } else {
                return false;
            }
        }
        /// <summary>
        /// Case 0; Item holds the exception passed to NewSyntaxError.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SyntaxErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SyntaxError : PrismPathResolutionError
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
            [DebuggerNonUserCode]
            internal SyntaxError(global::System.Exception item) : base() { this.item = item; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Exception item;
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public global::System.Exception Item { [DebuggerNonUserCode] get { return item; } }
        }
        /// <summary>
        /// Case 1; Item holds the validation errors passed to NewValidationError.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ValidationErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ValidationError : PrismPathResolutionError
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
            [DebuggerNonUserCode]
            internal ValidationError(FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathValidationError> item) : base() { this.item = item; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathValidationError> item;
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathValidationError> Item { [DebuggerNonUserCode] get { return item; } }
        }
        /// <summary>
        /// Case 2; internal, so callers reach it only through the Ambiguous property and
        /// IsAmbiguous.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(AmbiguousDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Ambiguous : PrismPathResolutionError
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
            [DebuggerNonUserCode]
            internal _Ambiguous() : base() { }
        }
        /// <summary>
        /// Makes the debugger show a SyntaxError as just its Item, hiding the internal field.
        /// </summary>
        [SpecialName]
        internal class SyntaxErrorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SyntaxError _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
            [DebuggerNonUserCode]
            public SyntaxErrorDebugTypeProxy(SyntaxError obj) { _obj = obj; }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public global::System.Exception Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }
        /// <summary>
        /// Makes the debugger show a ValidationError as just its list of validation errors.
        /// </summary>
        [SpecialName]
        internal class ValidationErrorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ValidationError _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
            [DebuggerNonUserCode]
            public ValidationErrorDebugTypeProxy(ValidationError obj) { _obj = obj; }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathValidationError> Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }
        /// <summary>
        /// Has no members to show, since Ambiguous carries no payload.
        /// </summary>
        [SpecialName]
        internal class AmbiguousDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _Ambiguous _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathResolutionError))]
            [DebuggerNonUserCode]
            public AmbiguousDebugTypeProxy(_Ambiguous obj) { _obj = obj; }
        }
    }
}
