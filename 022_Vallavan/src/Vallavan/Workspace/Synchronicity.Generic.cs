/*
 * Represents a value that is either ready now or still has to be produced by an async computation.
 * Synchronicity<T> is an abstract base with two nested cases: Sync, which holds a T, and Async,
 * which holds an FSharpAsync<T>. Callers build cases through NewSync and NewAsync and tell them
 * apart with IsSync, IsAsync or Tag. The two debug proxies and the display methods only change how
 * instances look in a debugger or when printed.
 */
namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Synchronicity<T>
    {
        /// <summary>
        /// Internal, so code outside this assembly cannot add cases beyond Sync and Async. The
        /// DynamicDependency keeps fields, nested types and properties from being trimmed, which
        /// the reflection-based %A printing needs.
        /// </summary>
        [DebuggerNonUserCode, DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Synchronicity<>))]
        internal Synchronicity()
        {
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
        public static Synchronicity<T> NewSync(T item)
        {
            // The item is stored as given, with no null check, so null is accepted when T is a
            // reference type.
            return new Sync(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSync
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Sync;
            }
        }
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Synchronicity<T> NewAsync(FSharpAsync<T> item)
        {
            // Stores the computation without starting it or checking it for null.
            return new Async(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAsync
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Async;
            }
        }

        /// <summary>
        /// Numbering follows the case order: Sync is 0 and Async is 1. Any instance that is not
        /// Async reports 0, so NewAsync(x).Tag is 1 and NewSync(5).Tag is 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int num;
                if (this is Async)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return num;
            }
        }

        [DebuggerNonUserCode, SpecialName]
        internal object __DebugDisplay()
        {
            // Called by the DebuggerDisplay attribute. Its format string adds the 0 and .8
            // modifiers to the plain %+A that ToString uses.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Synchronicity<T>, string>>(new PrintfFormat<FSharpFunc<Synchronicity<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Structural %+A printing shows the case name together with its item.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Synchronicity<T>, string>>(new PrintfFormat<FSharpFunc<Synchronicity<T>, string>, Unit, string, string, Synchronicity<T>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The DebuggerTypeProxy makes the debugger show a SyncDebugProxy, whose Item reads the
        /// hidden field, in place of this object's own members.
        /// </summary>
        [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(Synchronicity<>.SyncDebugProxy))]
        public class Sync : Synchronicity<T>
        {
            /// <summary>
            /// Readonly, so a Sync never changes after it is constructed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T item;
            [DebuggerNonUserCode, DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Synchronicity<>))]
            internal Sync(T item) : base()
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public T Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Same layout as Sync, but the payload is an unstarted computation rather than a value.
        /// </summary>
        [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(Synchronicity<>.AsyncDebugProxy))]
        public class Async : Synchronicity<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsync<T> item;
            [DebuggerNonUserCode, DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Synchronicity<>))]
            internal Async(FSharpAsync<T> item) : base()
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpAsync<T> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored computation itself; reading Item does not run it.
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Instantiated by the debugger through the DebuggerTypeProxy on Sync. It reads the
        /// internal field directly rather than going through the Item property.
        /// </summary>
        [SpecialName]
        internal class SyncDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Synchronicity<T>.Sync _obj;
            [DebuggerNonUserCode, DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Synchronicity<>))]
            public SyncDebugProxy(Synchronicity<T>.Sync obj) : base()
            {
                _obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public T Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Mirror of SyncDebugProxy for Async. Its Item exposes the stored computation without
        /// running it.
        /// </summary>
        [SpecialName]
        internal class AsyncDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Synchronicity<T>.Async _obj;
            [DebuggerNonUserCode, DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Synchronicity<>))]
            public AsyncDebugProxy(Synchronicity<T>.Async obj) : base()
            {
                _obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpAsync<T> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }
}
