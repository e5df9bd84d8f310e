/*
 * Models a closed set of seven validation failures for Prism paths. Each failure is a single
 * shared instance identified by an integer tag from 0 to 6. The static case properties return the
 * cached instances created at type initialization, and the Is* properties and Tag read the tag.
 * Equality, ordering and hashing all depend only on the tag, so cases sort in declaration order
 * and any two instances with the same tag are equal, whether or not they are the same reference.
 * Hash codes are the tag value itself.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Vallavan.Syntax.AlPrismPath
{
#nullable enable
    /// <summary>
    /// Represents a potential syntax error encountered when validating a Prism path.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class PrismPathValidationError : global::System.IEquatable<PrismPathValidationError>, global::System.Collections.IStructuralEquatable, global::System.IComparable<PrismPathValidationError>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Identifies the case: 0 through 6 in declaration order. It is readonly, so an instance
        /// never changes case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance for tag 0, built once when the type initializes; the
        /// InitialStepIsNotAnObject property returns it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_InitialStepIsNotAnObject = new PrismPathValidationError(0);

        /// <summary>
        /// Shared instance for tag 1, returned by InitialStepIsMissingObjectName.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_InitialStepIsMissingObjectName = new PrismPathValidationError(1);

        /// <summary>
        /// Shared instance for tag 2, returned by SubsequentStepsIsAnObject.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_SubsequentStepsIsAnObject = new PrismPathValidationError(2);

        /// <summary>
        /// Shared instance for tag 3, returned by InvalidOverloadValueType.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_InvalidOverloadValueType = new PrismPathValidationError(3);

        /// <summary>
        /// Shared instance for tag 4, returned by InvalidOverloadIndex.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_InvalidOverloadIndex = new PrismPathValidationError(4);

        /// <summary>
        /// Shared instance for tag 5, returned by MoreThanOneOverloadStep.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_MoreThanOneOverloadStep = new PrismPathValidationError(5);

        /// <summary>
        /// Shared instance for tag 6, returned by NonProcedureOverload. Because the fields are
        /// static readonly, initialization order within the class does not affect which tag each
        /// holds.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PrismPathValidationError _unique_NonProcedureOverload = new PrismPathValidationError(6);

        /// <summary>
        /// Stores the tag without any range check. Outside code reaches cases through the static
        /// properties, and the tag values 0 to 6 all come from the static fields.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismPathValidationError))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PrismPathValidationError(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Returns the cached tag-0 instance, so repeated reads yield the same reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError InitialStepIsNotAnObject
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_InitialStepIsNotAnObject;
            }
        }

        /// <summary>
        /// Tests the tag rather than the reference, so it also holds for any other instance built
        /// with tag 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsInitialStepIsNotAnObject
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Returns the cached tag-1 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError InitialStepIsMissingObjectName
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_InitialStepIsMissingObjectName;
            }
        }

        /// <summary>
        /// True only when the tag is 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsInitialStepIsMissingObjectName
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Returns the cached tag-2 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError SubsequentStepsIsAnObject
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_SubsequentStepsIsAnObject;
            }
        }

        /// <summary>
        /// True only when the tag is 2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSubsequentStepsIsAnObject
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Returns the cached tag-3 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError InvalidOverloadValueType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_InvalidOverloadValueType;
            }
        }

        /// <summary>
        /// True only when the tag is 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsInvalidOverloadValueType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Returns the cached tag-4 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError InvalidOverloadIndex
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_InvalidOverloadIndex;
            }
        }

        /// <summary>
        /// True only when the tag is 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsInvalidOverloadIndex
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Returns the cached tag-5 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError MoreThanOneOverloadStep
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_MoreThanOneOverloadStep;
            }
        }

        /// <summary>
        /// True only when the tag is 5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsMoreThanOneOverloadStep
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 5;
            }
        }

        /// <summary>
        /// Returns the cached tag-6 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PrismPathValidationError NonProcedureOverload
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            get
            {
                return _unique_NonProcedureOverload;
            }
        }

        /// <summary>
        /// True only when the tag is 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNonProcedureOverload
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 6;
            }
        }

        /// <summary>
        /// Exposes the case number (0 to 6) for callers that switch on it instead of using the Is*
        /// properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute, whose nq specifier drops the surrounding quotes.
        /// The "%+0.8A" format prints the case name through F# structured formatting.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<PrismPathValidationError, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// F# "%+A" formatting, which prints the case name, for example InvalidOverloadIndex.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<PrismPathValidationError, string>, global::Microsoft.FSharp.Core.Unit, string, string, PrismPathValidationError>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null sorts before any case and two nulls are equal. Otherwise the result is the raw tag
        /// difference rather than -1 or 1, so callers should test only its sign. Example:
        /// InvalidOverloadIndex (4) against SubsequentStepsIsAnObject (2) gives 2. Since tags stay
        /// within 0 to 6, the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(PrismPathValidationError? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a = _tag;
                    int b = obj._tag;
                    if (a == b)
                    {
                        return 0;
                    }
                    return a - b;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for other types. A null argument casts successfully
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PrismPathValidationError)obj);
        }

        /// <summary>
        /// The comparer is not consulted, because only the integer tags are compared. The result
        /// matches the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            PrismPathValidationError prismPathValidationError = (PrismPathValidationError)obj;
            if (this != null)
            {
                if ((PrismPathValidationError)obj != null)
                {
                    int num = _tag;
                    int num2 = prismPathValidationError._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((PrismPathValidationError)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself and the comparer is unused. Example: MoreThanOneOverloadStep
        /// hashes to 5, so the seven cases never collide.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the comparer overload so that both hash paths return the tag.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two instances are equal exactly when their tags match; the comparer plays no part.
        /// </summary>
        public bool Equals(PrismPathValidationError? obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a = _tag;
                    int b = obj._tag;
                    return a == b;
                }
                return false;
            }
            return (object?)obj == null;
        }

        /// <summary>
        /// Null and arguments of other types give false before the typed overload runs.
        /// </summary>
        public bool Equals(object? obj, global::System.Collections.IEqualityComparer comp)
        => (obj is PrismPathValidationError other) && Equals(other, comp);

        /// <summary>
        /// Equality by tag, with the same null rules as CompareTo: null equals only null.
        /// </summary>
        public bool Equals(PrismPathValidationError? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a = _tag;
                    int b = obj._tag;
                    return a == b;
                }
                return false;
            }
            return (object?)obj == null;
        }

        /// <summary>
        /// Used by object.Equals and default collections. After the type test it defers to the
        /// typed Equals, so reference identity never matters.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            if (obj is PrismPathValidationError)
            {
                PrismPathValidationError prismPathValidationError = (PrismPathValidationError)obj;
                return Equals(prismPathValidationError);
            }
            return false;
        }
    }

#nullable disable
}
