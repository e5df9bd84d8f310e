/*
 * Models a SPARQL result node as a two-case union: Head wraps a SparqlHead and Variables wraps a
 * SparqlVariableBindings, and outside callers create either one only through NewHead or
 * NewVariables because the constructors are internal. Tag numbers the cases, Head as 0 and
 * Variables as 1. The comparison and equality methods first check that number and then hand the
 * wrapped values to their own CompareTo or Equals, with either a caller's comparer or one from
 * FSharp.Core. The hash code mixes the tag into the payload's hash. Text for ToString and the
 * debugger comes from FSharp.Core structured printing, and two proxy classes let the debugger show
 * the payload through Item.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using System.Collections;

namespace Vallavan.Graph
{
    /// <summary>
    /// The top-level nodes that can be serialised from a SPARQL request. See also `SparqlHead`, which is a singularly-kinded object
    /// that models one of these tops.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class SparqlResult : System.IEquatable<SparqlResult>, System.Collections.IStructuralEquatable, System.IComparable<SparqlResult>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Internal, so only code in this assembly can derive. The methods below treat any instance
        /// that is not Variables as Head, casting it to Head when tags match.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResult))]
        internal SparqlResult()
        {
        }
        /// <summary>
        /// Creates a new instance of the `SparqlResult.Head` case.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SparqlResult NewHead(SparqlHead item)
        {
            // The payload is stored exactly as passed. Nothing on this path checks item for null,
            // so a null payload only fails later, when a payload method is called.
            return new SparqlResult.Head(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsHead
        {
            [DebuggerNonUserCode]
            get
            {
                // A runtime type test on the nested case class. IsVariables below is its
                // counterpart, and Tag relies on the same test.
                return this is SparqlResult.Head;
            }
        }
        /// <summary>
        /// Creates a new instance of the `SparqlResult.Variables` case.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SparqlResult NewVariables(SparqlVariableBindings item)
        {
            return new SparqlResult.Variables(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsVariables
        {
            [DebuggerNonUserCode]
            get
            {
                return this is SparqlResult.Variables;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag is worked out from the runtime type instead of being stored, so it always
                // agrees with the case: Variables gives 1 and everything else gives 0. The
                // comparison code depends on this numbering.
                int a;
                if (this is SparqlResult.Variables)
                {
                    a = 1;
                }
                else
                {
                    a = 0;
                }
                return a;
            }
        }
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            // Builds the debugger text with FSharp.Core's printf-style formatter, applied to this
            // instance. The DebuggerDisplay attributes on the base class and on both cases call
            // this method.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SparqlResult, string>>(
                new PrintfFormat<FSharpFunc<SparqlResult, string>, Unit, string, string, string>(
                    "%+0.8A"
                ))
                .Invoke(this);
        }

        public override string ToString()
        {
            // Uses the same structured formatter as __DebugDisplay with "%+A", which has no
            // precision. ToString output and debugger text can therefore differ in how much detail
            // they show.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SparqlResult, string>>(
                new PrintfFormat<FSharpFunc<SparqlResult, string>, Unit, string, string, SparqlResult>(
                    "%+A"
                ))
                .Invoke(this);
        }
        /// <summary>
        /// Sorts by tag first, so every Head comes before every Variables. Head against Variables
        /// returns 0 - 1 = -1, and the reverse returns 1. Only values of the same case compare
        /// their payloads, using LanguagePrimitives.GenericComparer.
        /// </summary>
        public int CompareTo(SparqlResult obj)
        {
            if (this != null)
            {
                // A null argument sorts before this instance, so the method returns 1.
                if (obj != null)
                {
                    int a;
                    SparqlResult b = this;
                    int x;
                    if (b is SparqlResult.Variables)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    a = x;
                    int c;
                    SparqlResult d = obj;
                    int y;
                    if (d is SparqlResult.Variables)
                    {
                        y = 1;
                    }
                    else
                    {
                        y = 0;
                    }
                    c = y;
                    // Equal tags mean both values are the same case. That is why the casts of this
                    // and obj below cannot fail.
                    if (a == c)
                    {
                        SparqlResult.Head e;
                        SparqlResult.Head f;
                        IComparer k;
                        SparqlHead m;
                        SparqlHead n;
                        if (this is SparqlResult.Head)
                        {
                            e = (SparqlResult.Head)this;
                            f = (SparqlResult.Head)obj;
                            // GenericComparer is passed so the payload compares by FSharp.Core's
                            // structural rules. The IComparer overload lets the caller choose a
                            // comparer instead.
                            k = LanguagePrimitives.GenericComparer;
                            {
                                m = e.item;
                                n = f.item;
                                return m.CompareTo(n, k);
                            }
                        }
                        else
                        {
                            SparqlResult.Variables p = (SparqlResult.Variables)this;
                            SparqlResult.Variables s = (SparqlResult.Variables)obj;
                            k = LanguagePrimitives.GenericComparer;
                            {
                                SparqlVariableBindings v = p.item;
                                SparqlVariableBindings w = s.item;
                                return v.CompareTo(w, k);
                            }
                        }
                    }
                    else
                    {
                        // Tags are only 0 or 1, so this difference is always -1 or 1.
                        return a - c;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // When this is null, a non-null argument sorts after it (-1), and two nulls
                // compare as 0. This mirrors the branch above.
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-null object of another type. A null
            // argument casts without error and reaches the typed overload, which returns 1.
            return CompareTo((SparqlResult)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            // Follows the same order as CompareTo(SparqlResult), but the caller's comparer is
            // passed down to the payload. A structural comparison over nested values therefore
            // uses one comparer the whole way down. The cast throws for a non-SparqlResult
            // argument.
            SparqlResult a = (SparqlResult)obj;
            if (this != null)
            {
                if (((SparqlResult)obj) != null)
                {
                    int b;
                    SparqlResult c = this;
                    int x;
                    if (c is SparqlResult.Variables) {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    b = x;
                    int d;
                    SparqlResult e = a;
                    int y;
                    if (e is SparqlResult.Variables) {
                        y = 1;
                    }
                    else
                    {
                        y = 0;
                    }
                    d = y;
                    // As in the typed overload, matching tags guarantee both casts below succeed.
                    // Mismatched tags return b - d, which is -1 or 1.
                    if (b == d)
                    {
                        SparqlResult.Head f;
                        SparqlResult.Head k;
                        SparqlHead m;
                        SparqlHead n;
                        if (this is SparqlResult.Head)
                        {
                            f = (SparqlResult.Head)this;
                            k = (SparqlResult.Head)a;
                            m = f.item;
                            n = k.item;
                            return m.CompareTo(n, comp);
                        }
                        else
                        {
                            SparqlResult.Variables p = (SparqlResult.Variables)this;
                            SparqlResult.Variables s = (SparqlResult.Variables)a;
                            SparqlVariableBindings v = p.item;
                            SparqlVariableBindings w = s.item;
                            return v.CompareTo(w, comp);
                        }
                    }
                    else
                    {
                        return b - d;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (((SparqlResult)obj) != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Starts a with the tag and adds the payload hash plus (a &lt;&lt; 6) + (a &gt;&gt; 2) to
        /// a fixed constant. For Head, a is 0, so both shift terms are 0 and the result is the
        /// constant plus the payload hash. For Variables, a is 1, and (1 &lt;&lt; 6) + (1 &gt;&gt;
        /// 2) = 64 + 0, so the result is the constant plus the payload hash plus 64. Payloads with
        /// equal hashes in different cases therefore hash 64 apart.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int a = 0;
                if (this is SparqlResult.Head)
                {
                    SparqlResult.Head b = (SparqlResult.Head)this;
                    a = 0;
                    a = -1640531527 + (b.item.GetHashCode(comp) + ((a << 6) + (a >> 2)));
                }
                else
                {
                    SparqlResult.Variables c = (SparqlResult.Variables)this;
                    a = 1;
                    a = -1640531527 + (c.item.GetHashCode(comp) + ((a << 6) + (a >> 2)));
                }
                return a;
            }
            else
            {
                // A null receiver hashes to 0. This branch pairs with the null handling in Equals.
                return 0;
            }
        }
        /// <summary>
        /// Sealed so neither case can replace it. It uses FSharp.Core's GenericEqualityComparer for
        /// the payload hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Values of different cases are never equal, and a null argument is unequal to a non-null
        /// instance. Same-case values compare their payloads with Equals(other, comp), so the
        /// supplied comparer decides nested equality.
        /// </summary>
        public bool Equals(SparqlResult obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a;
                    SparqlResult b = this;
                    int w;
                    if (b is SparqlResult.Variables)
                    {
                        w = 1;
                    }
                    else
                    {
                        w = 0;
                    }
                    a = w;
                    int c;
                    SparqlResult d = obj;
                    int x;
                    if (d is SparqlResult.Variables)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    c = x;
                    // The tags must match before the casts below are attempted. Otherwise a Head
                    // could be cast as Variables and the cast would throw.
                    if (a == c)
                    {
                        SparqlResult.Head e;
                        SparqlResult.Head f;
                        SparqlHead k;
                        SparqlHead m;
                       if (this is SparqlResult.Head)
                        {
                            e = (SparqlResult.Head)this;
                            f = (SparqlResult.Head)obj;
                            k = e.item;
                            m = f.item;
                            return k.Equals(m, comp);
                        }
                        else
                        {
                            SparqlResult.Variables n = (SparqlResult.Variables)this;
                            SparqlResult.Variables p = (SparqlResult.Variables)obj;
                            SparqlVariableBindings s = n.item;
                            SparqlVariableBindings v = p.item;
                            return s.Equals(v, comp);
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
                // A null receiver equals only a null argument.
                return (obj == null);
            }
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The type test is false for null and for every non-SparqlResult object, so both
            // return false instead of throwing.
            if (obj is SparqlResult)
            {
                return Equals((SparqlResult)obj, comp);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Matches and casts cases the same way as the comparer overload. The payloads, however,
        /// are compared with their own Equals, with no comparer passed, so the payload types decide
        /// what equality means here.
        /// </summary>
        public bool Equals(SparqlResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a;
                    SparqlResult b = this;
                    int n;
                    if (b is SparqlResult.Variables)
                    {
                        n = 1;
                    }
                    else
                    {
                        n = 0;
                    }
                    a = n;
                    int c;
                    SparqlResult d = obj;
                    int p;
                    if (d is SparqlResult.Variables)
                    {
                        p = 1;
                    }
                    else
                    {
                        p = 0;
                    }
                    c = p;
                    // Different tags return false right away. Only the same case reaches a payload
                    // comparison.
                    if (a == c)
                    {
                        SparqlResult.Head e;
                        SparqlResult.Head f;
                       if (this is SparqlResult.Head)
                        {
                            e = (SparqlResult.Head)this;
                            f = (SparqlResult.Head)obj;
                            return e.item.Equals(f.item);
                        }
                        else
                        {
                            SparqlResult.Variables k = (SparqlResult.Variables)this;
                            SparqlResult.Variables m = (SparqlResult.Variables)obj;
                            return k.item.Equals(m.item);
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
                return (obj == null);
            }
        }
        /// <summary>
        /// Sealed so neither case overrides equality. Any SparqlResult argument is routed to the
        /// typed Equals; anything else, null included, returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is SparqlResult)
            {
                return Equals((SparqlResult)obj);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The tag-0 case. It carries one SparqlHead, set once in the constructor and read through
        /// Item.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(SparqlResult.HeadDebugProxy))]
        [SpecialName]
        [Serializable]
        public class Head : SparqlResult
        {
            /// <summary>
            /// Hidden in the debugger because the Item property and HeadDebugProxy show it instead.
            /// The comparison, equality and hash methods read this field directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SparqlHead item;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResult))]
            internal Head(SparqlHead item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public SparqlHead Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// The tag-1 case. It carries one SparqlVariableBindings, set once in the constructor and
        /// read through Item.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(SparqlResult.VariablesDebugProxy))]
        [SpecialName]
        [Serializable]
        public class Variables : SparqlResult
        {
            /// <summary>
            /// Hidden in the debugger for the same reason as Head's field. The shared methods in
            /// the base class read it directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SparqlVariableBindings item;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResult))]
            internal Variables(SparqlVariableBindings item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public SparqlVariableBindings Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// The debugger view for Head, chosen by the DebuggerTypeProxy attribute on that case. The
        /// debugger builds it around the instance being inspected, and it exposes the hidden
        /// payload field as Item.
        /// </summary>
        [SpecialName]
        internal class HeadDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SparqlResult.Head _obj;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResult))]
            public HeadDebugProxy(SparqlResult.Head obj)
            {
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public SparqlHead Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// The debugger view for Variables. It works the same way as HeadDebugProxy: it wraps the
        /// inspected instance and shows its payload as Item.
        /// </summary>
        [SpecialName]
        internal class VariablesDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SparqlResult.Variables _obj;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResult))]
            public VariablesDebugProxy(SparqlResult.Variables obj)
            {
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public SparqlVariableBindings Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the internal field of the wrapped case directly. This works because
                    // the proxy is nested in the same type.
                    return this._obj.item;
                }
            }
        }
    }
}
