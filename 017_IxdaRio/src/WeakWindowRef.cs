/*
 * Holds a WPF Window weakly as a closed two-case type: a Generic case with only the weak handle,
 * or a CodeFragment case that also carries a QualifiedObjectReference and a list of integers. The
 * factories wrap the given Window in a new WeakReference, so holding one of these values does not
 * keep the window alive. Callers pick the case with IsGeneric, IsCodeFragment or Tag. They then
 * read Reference for the weak handle, or Resource for the window itself if it has not been
 * collected.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio
{
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class WeakWindowRef
    {
        /// <summary>
        /// Being internal, this constructor keeps every subclass inside this assembly, so Generic
        /// and CodeFragment are the only cases the members below expect.
        /// </summary>
        internal WeakWindowRef()
        {
        }

        public static WeakWindowRef NewGeneric(WeakReference<Window> item) => new Generic(item);
        public static WeakWindowRef NewCodeFragment(WeakReference<Window> item1, QualifiedObjectReference item2, FSharpList<int> item3) => new CodeFragment(item1, item2, item3);

        public bool IsGeneric => this is Generic;
        public bool IsCodeFragment => this is CodeFragment;
        /// <summary>
        /// Gives 1 for CodeFragment and 0 for anything else, so a Generic value reads as 0.
        /// </summary>
        public int Tag => this is CodeFragment ? 1 : 0;

        internal object __DebugDisplay()
        {
            // Renders this value with F# structured %A printing for the DebuggerDisplay attribute
            // on the base and both cases.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WeakWindowRef, string>>(
                new PrintfFormat<FSharpFunc<WeakWindowRef, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WeakWindowRef, string>>(
                new PrintfFormat<FSharpFunc<WeakWindowRef, string>, Unit, string, string, WeakWindowRef>("%+A")).Invoke(this);

        public static WeakWindowRef OfGeneric(Window window) => NewGeneric(new WeakReference<Window>(window));
        /// <summary>
        /// Only the window is wrapped weakly; qoref and indices are stored as given and stay
        /// reachable while this value is.
        /// </summary>
        public static WeakWindowRef OfCodeFrament(Window window, QualifiedObjectReference qoref, FSharpList<int> indices) => NewCodeFragment(new WeakReference<Window>(window), qoref, indices);

        public WeakReference<Window> Reference
        {
            get
            {
                // Any instance that is not a CodeFragment is cast to Generic; a value of another
                // subclass would throw InvalidCastException here.
                if (this is CodeFragment c)
                {
                    return c.Item1;
                }
                else
                {
                    return ((Generic)this).Item;
                }
            }
        }

        public FSharpOption<Window> Resource
        {
            get
            {
                var c = this;
                var reference = c.Reference;
                // The New* factories accept a caller-supplied WeakReference, which may be null;
                // null here is returned as null, which F# reads as None.
                if (reference is null)
                {
                    return null;
                }

                // Once the window has been collected, TryGetTarget fails and Resource is None,
                // even though Reference is still non-null.
                if (reference.TryGetTarget(out Window? window))
                {
                    return FSharpOption<Window>.Some(window);
                }
                else
                {
                    return null;
                }
            }
        }

        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [DebuggerTypeProxy(typeof(GenericDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Generic : WeakWindowRef
        {
            internal readonly WeakReference<Window> item;

            internal Generic(WeakReference<Window> item)
            {
                this.item = item;
            }

            public WeakReference<Window> Item => item;
        }

        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [DebuggerTypeProxy(typeof(CodeFragmentDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CodeFragment : WeakWindowRef
        {
            /// <summary>
            /// Item1 is the same handle that Reference returns for this case.
            /// </summary>
            internal readonly WeakReference<Window> item1;
            internal readonly QualifiedObjectReference item2;
            internal readonly FSharpList<int> item3;

            internal CodeFragment(WeakReference<Window> item1, QualifiedObjectReference item2, FSharpList<int> item3)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            public WeakReference<Window> Item1 => item1;
            public QualifiedObjectReference Item2 => item2;
            public FSharpList<int> Item3 => item3;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal class GenericDebugView
        {
            /// <summary>
            /// The debugger shows these properties when this case is expanded, in place of its
            /// DebuggerDisplay string.
            /// </summary>
            internal Generic _obj;

            public GenericDebugView(Generic obj)
            {
                _obj = obj;
            }

            public WeakReference<Window> Item => _obj.item;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal class CodeFragmentDebugView
        {
            internal CodeFragment _obj;

            public CodeFragmentDebugView(CodeFragment obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// The fields are read directly, giving the same values as Item1, Item2 and Item3 on
            /// the case itself.
            /// </summary>
            public WeakReference<Window> Item1 => _obj.item1;
            public QualifiedObjectReference Item2 => _obj.item2;
            public FSharpList<int> Item3 => _obj.item3;
        }
    }
}
