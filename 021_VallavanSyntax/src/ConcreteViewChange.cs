/*
 * Models one change to a view as an F# union with three cases: Add, Modify and Move, each a nested
 * subclass whose readonly fields are set once by its constructor. Code outside the assembly cannot
 * call the internal constructors, so it builds values through NewAdd, NewModify and NewMove.
 * Callers branch on Tag or the Is properties, cast to the case class, and read the lowercase
 * properties. The debug-view classes and the two formatting methods only present that stored
 * state, and nothing here changes it after construction.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// The SumType mapping, NoEquality and NoComparison let F# tooling and printf treat this class
    /// as a union, while the internal constructor keeps subclassing inside this assembly.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [NoEquality]
    [NoComparison]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ConcreteViewChange
    {
        /// <summary>
        /// DynamicDependency tells the trimmer to keep this type's fields, properties and nested
        /// types, which the reflection-based %A printing reads at run time.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
        [DebuggerNonUserCode]
        internal ConcreteViewChange()
        {
        }

        /// <summary>
        /// Case 0 of the union, matching the 0 that Tag returns and the first index in each Add
        /// field mapping.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static ConcreteViewChange NewAdd(Positioning _positioning, FSharpOption<Identifier> _anchor, FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> _views, Identifier _keyword)
        {
            // Arguments are stored as given with no null or emptiness checks, so an empty views
            // list or a None anchor reaches the Add fields unchanged.
            return new Add(_positioning, _anchor, _views, _keyword);
        }

        /// <summary>
        /// A type test rather than a Tag comparison, so it is true for any instance of Add or of a
        /// class derived from it.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAdd => this is Add;

        /// <summary>
        /// Case 1: needs an anchor identifier, and unlike Add and Move it has no positioning or
        /// optional anchor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static ConcreteViewChange NewModify(Identifier _anchor, Property _modification)
        {
            return new Modify(_anchor, _modification);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsModify => this is Modify;

        /// <summary>
        /// Case 2: has the same shape as Add, except that subjects is a plain list of identifiers
        /// instead of view tuples.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static ConcreteViewChange NewMove(Positioning _positioning, FSharpOption<Identifier> _anchor, FSharpList<Identifier> _subjects, Identifier _keyword)
        {
            return new Move(_positioning, _anchor, _subjects, _keyword);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMove => this is Move;

        /// <summary>
        /// Checks Move first, then Modify, and falls through to 0 for everything else. For a Modify
        /// instance the first test fails and the second matches, giving 1, so a new case must be
        /// added to this chain or it will read as Add.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => this is Move ? 2 : this is Modify ? 1 : 0;

        /// <summary>
        /// Backs the DebuggerDisplay attributes on the base and case classes, so the debugger shows
        /// the printf rendering as the one-line summary.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Builds an F# format object and invokes the resulting function on this value,
            // rendering it with %A structured formatting plus extra flags in the format string.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConcreteViewChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same %A structured printer as the debugger display, so the text mirrors the
        /// case name and field values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConcreteViewChange, string>, Unit, string, string, ConcreteViewChange>("%+A")).Invoke((ConcreteViewChange)this);
        }

        /// <summary>
        /// Holds the fields of case 0; DebuggerTypeProxy swaps in AddDebugView so the debugger
        /// lists the lowercase properties instead of the hidden backing fields.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(AddDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Add : ConcreteViewChange
        {
            /// <summary>
            /// Backing fields are internal rather than private so that the debug-view classes can
            /// read them directly, and they are hidden from the debugger to avoid showing each
            /// value twice.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Positioning _positioning;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<Identifier> _anchor;
            /// <summary>
            /// Each tuple is an identifier, a property, an optional layout and an array of
            /// positions; the list may be empty because nothing checks it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> _views;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Identifier _keyword;

            /// <summary>
            /// Internal, so Add values from other assemblies come only from NewAdd.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
            [DebuggerNonUserCode]
            internal Add(Positioning _positioning, FSharpOption<Identifier> _anchor, FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> _views, Identifier _keyword)
            {
                // All four fields are assigned once here, and because they are readonly an Add
                // never changes after construction.
                this._positioning = _positioning;
                this._anchor = _anchor;
                this._views = _views;
                this._keyword = _keyword;
            }

            /// <summary>
            /// The Field mapping pairs the case index 0 with the field position 0 to 3, which
            /// printf and F# pattern matching use to order the fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Positioning positioning => _positioning;

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public FSharpOption<Identifier> anchor => _anchor;

            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            [DebuggerNonUserCode]
            public FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> views => _views;

            [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
            [DebuggerNonUserCode]
            public Identifier keyword => _keyword;
        }

        /// <summary>
        /// Case 1 holds only an anchor and a property; its debugger proxy is ModifyDebugView.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ModifyDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Modify : ConcreteViewChange
        {
            /// <summary>
            /// Here the anchor is a required Identifier, not the FSharpOption that the Add and Move
            /// cases use.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Identifier _anchor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Property _modification;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
            [DebuggerNonUserCode]
            internal Modify(Identifier _anchor, Property _modification)
            {
                this._anchor = _anchor;
                this._modification = _modification;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Identifier anchor => _anchor;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public Property modification => _modification;
        }

        /// <summary>
        /// Case 2 holds what is moved and where it goes; its debugger proxy is MoveDebugView.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(MoveDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Move : ConcreteViewChange
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Positioning _positioning;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<Identifier> _anchor;
            /// <summary>
            /// The identifiers being moved, kept in list order; an empty list is accepted.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Identifier> _subjects;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Identifier _keyword;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
            [DebuggerNonUserCode]
            internal Move(Positioning _positioning, FSharpOption<Identifier> _anchor, FSharpList<Identifier> _subjects, Identifier _keyword)
            {
                this._positioning = _positioning;
                this._anchor = _anchor;
                this._subjects = _subjects;
                this._keyword = _keyword;
            }

            /// <summary>
            /// Field mappings 2,0 to 2,3 give Move's properties the same order that NewMove takes
            /// its arguments in.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Positioning positioning => _positioning;

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public FSharpOption<Identifier> anchor => _anchor;

            /// <summary>
            /// Returns the stored list itself, which is safe to share because F# lists are
            /// immutable.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            public FSharpList<Identifier> subjects => _subjects;

            [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
            [DebuggerNonUserCode]
            public Identifier keyword => _keyword;
        }

        /// <summary>
        /// A debugger-only proxy that wraps an Add and exposes its fields as browsable properties,
        /// using the same mapping indices as Add.
        /// </summary>
        [SpecialName]
        internal class AddDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Add _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
            [DebuggerNonUserCode]
            public AddDebugView(Add obj)
            {
                // Keeps a reference to the object being viewed, so each property reads the live
                // field values.
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Positioning positioning => _obj._positioning;

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public FSharpOption<Identifier> anchor => _obj._anchor;

            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            [DebuggerNonUserCode]
            public FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> views => _obj._views;

            [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
            [DebuggerNonUserCode]
            public Identifier keyword => _obj._keyword;
        }
        /// <summary>
        /// A debugger-only proxy for Modify, with the same pattern as AddDebugView but two fields.
        /// </summary>
        [SpecialName]
        internal class ModifyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Modify _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
            [DebuggerNonUserCode]
            public ModifyDebugView(Modify obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Identifier anchor => _obj._anchor;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public Property modification => _obj._modification;
        }
        /// <summary>
        /// A debugger-only proxy for Move, reading its four internal fields directly.
        /// </summary>
        [SpecialName]
        internal class MoveDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Move _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteViewChange))]
            [DebuggerNonUserCode]
            public MoveDebugView(Move obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Positioning positioning => _obj._positioning;

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public FSharpOption<Identifier> anchor => _obj._anchor;

            /// <summary>
            /// Shows the subjects list in the debugger under the same name and mapping index 2,2 as
            /// Move.subjects.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            public FSharpList<Identifier> subjects => _obj._subjects;

            [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
            [DebuggerNonUserCode]
            public Identifier keyword => _obj._keyword;
        }
    }
}
