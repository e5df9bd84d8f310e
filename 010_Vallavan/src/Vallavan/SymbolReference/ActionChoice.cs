/*
 * Represents a value that is either a page action or a page action area, as a closed two-case
 * union: an abstract base with nested Action and Area subclasses that each hold one item.
 * NewAction and NewArea build the cases, and IsAction, IsArea, Tag and ActionOrArea tell them
 * apart by a runtime type test. Merge takes a sequence of these values and splits it into actions
 * and areas. It folds whichever group is present into one combined value and rejects a sequence
 * that mixes both. Nested debug view classes show each case's item in the debugger.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Vallavan.SymbolReference
{
    /// <summary>
    /// Base of the union; the internal constructors here and on both cases mean code outside this
    /// assembly cannot derive new cases.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ActionChoice
    {
        /// <summary>
        /// Only the nested Action and Area classes in this file call this constructor.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.ActionChoice))]
        internal ActionChoice()
        {
        }

        /// <summary>
        /// Case 0 of the union; wraps the given page action without inspecting it, so the item is
        /// stored exactly as passed.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static global::Vallavan.SymbolReference.ActionChoice NewAction(global::Vallavan.Syntax.PageAction item)
        {
            return new global::Vallavan.SymbolReference.ActionChoice.Action(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsAction
        {
            [DebuggerNonUserCode]
            get
            {
                return this is global::Vallavan.SymbolReference.ActionChoice.Action;
            }
        }

        /// <summary>
        /// Case 1 of the union; wraps a page action area the same way NewAction wraps an action.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static global::Vallavan.SymbolReference.ActionChoice NewArea(global::Vallavan.Syntax.PageActionArea item)
        {
            return new global::Vallavan.SymbolReference.ActionChoice.Area(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsArea
        {
            [DebuggerNonUserCode]
            get
            {
                return this is global::Vallavan.SymbolReference.ActionChoice.Area;
            }
        }

        /// <summary>
        /// Numbers the cases to match their case indexes, 1 for Area and 0 for anything else, so
        /// callers can switch on an int instead of testing types.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this is global::Vallavan.SymbolReference.ActionChoice.Area ? 1 : 0;
            }
        }

        /// <summary>
        /// Supplies the text the debugger shows through the DebuggerDisplay attribute, formatted
        /// with F# structured printing of the whole value.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.SymbolReference.ActionChoice, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.SymbolReference.ActionChoice, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses F# %+A structured printing, so the text shows the case name together with its item.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.SymbolReference.ActionChoice, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.SymbolReference.ActionChoice, string>, Unit, string, string, global::Vallavan.SymbolReference.ActionChoice>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Maps the union onto the two-way partition result: an Area becomes a Mismatch that
        /// carries its area, and any other instance is cast to Action and becomes a Match that
        /// carries its action.
        /// </summary>
        public global::Vallavan.Basis.PartitionChoice<global::Vallavan.Syntax.PageAction, global::Vallavan.Syntax.PageActionArea> ActionOrArea
        {
            get
            {
                return this is global::Vallavan.SymbolReference.ActionChoice.Area
                    ? global::Vallavan.Basis.PartitionChoice<global::Vallavan.Syntax.PageAction, global::Vallavan.Syntax.PageActionArea>.NewMismatch(((global::Vallavan.SymbolReference.ActionChoice.Area)this).item)
                    : global::Vallavan.Basis.PartitionChoice<global::Vallavan.Syntax.PageAction, global::Vallavan.Syntax.PageActionArea>.NewMatch(((global::Vallavan.SymbolReference.ActionChoice.Action)this).item);
            }
        }

        /// <summary>
        /// Combines a sequence of choices into at most one choice of a single kind. The sequence is
        /// first partitioned by the action-or-area selector into a list of page actions (matches)
        /// and a list of page action areas (mismatches). The result then depends only on which of
        /// these lists are empty.
        /// </summary>
        public static FSharpValueOption<global::Vallavan.SymbolReference.ActionChoice> Merge(IEnumerable<global::Vallavan.SymbolReference.ActionChoice> controls)
        {
            var partitioned = global::Vallavan.Basis.Seq.partition<global::Vallavan.SymbolReference.ActionChoice, global::Vallavan.Syntax.PageAction, global::Vallavan.Syntax.PageActionArea>(global::SymbolParsing.ActionChoiceAdapters.ActionOrAreaSelector.Instance, controls);
            var matches = partitioned.Matches;
            var mismatches = partitioned.Mismatches;
            FSharpValueOption<global::Vallavan.SymbolReference.ActionChoice> result;
            // An F# list is empty exactly when its TailOrNull is null, so this branch handles
            // empty input, and the result is ValueNone rather than an exception.
            if (matches.TailOrNull == null && mismatches.TailOrNull == null)
            {
                result = FSharpValueOption<global::Vallavan.SymbolReference.ActionChoice>.ValueNone;
            }
            else if (matches.TailOrNull == null || mismatches.TailOrNull == null)
            {
                if (matches.TailOrNull == null)
                {
                    result = FSharpValueOption<global::Vallavan.SymbolReference.ActionChoice>.NewValueSome(NewArea(global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToActionArea(mismatches)));
                }
                else
                {
                    result = FSharpValueOption<global::Vallavan.SymbolReference.ActionChoice>.NewValueSome(NewAction(global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToAction(matches)));
                }
            }
            else
            {
                // Reached only when both lists are non-empty; a mixed sequence such as [Action a;
                // Area r] throws a plain Exception instead of returning a value.
                throw new Exception("Action choice sequence contains both page action areas and page actions.");
            }

            return result;
        }

        /// <summary>
        /// Case that holds a page action; the internal constructor sets its item once, and Item
        /// reads it back.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Vallavan.SymbolReference.ActionChoice.ActionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Action : global::Vallavan.SymbolReference.ActionChoice
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Syntax.PageAction item;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.ActionChoice))]
            internal Action(global::Vallavan.Syntax.PageAction item)
                : base()
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public global::Vallavan.Syntax.PageAction Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case that holds a page action area; it mirrors Action, with its own item field and Item
        /// property.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Vallavan.SymbolReference.ActionChoice.AreaDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Area : global::Vallavan.SymbolReference.ActionChoice
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Syntax.PageActionArea item;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.ActionChoice))]
            internal Area(global::Vallavan.Syntax.PageActionArea item)
                : base()
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public global::Vallavan.Syntax.PageActionArea Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Proxy the debugger shows in place of an Action instance, exposing only its Item, which
        /// it reads straight from the internal field.
        /// </summary>
        [SpecialName]
        internal class ActionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Vallavan.SymbolReference.ActionChoice.Action _obj;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.ActionChoice))]
            public ActionDebugView(global::Vallavan.SymbolReference.ActionChoice.Action obj)
                : base()
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public global::Vallavan.Syntax.PageAction Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy the debugger shows in place of an Area instance, exposing only its Item in the
        /// same way as ActionDebugView.
        /// </summary>
        [SpecialName]
        internal class AreaDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Vallavan.SymbolReference.ActionChoice.Area _obj;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.ActionChoice))]
            public AreaDebugView(global::Vallavan.SymbolReference.ActionChoice.Area obj)
                : base()
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public global::Vallavan.Syntax.PageActionArea Item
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
