/*
 * Models a page action in an index as exactly one of three cases, each wrapping a single add,
 * modify or move action node, and exposes that node through the shared index-node interfaces.
 * Callers build values with NewAdd, NewModify or NewMove, and find the case through IsAdd,
 * IsModify, IsMove or Tag. They read the wrapped node through Node or the case's Item. Context and
 * Identifier are not stored: each read dispatches on the case and forwards to the wrapped node.
 * Equality and hashing first compare the case number and then the wrapped node through the F# core
 * library's structural helpers, so two values match only when both case and payload match.
 */
namespace Vallavan
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    namespace Index
    {
        /// <summary>
        /// The F# attributes mark this type as a union with required qualified access, and
        /// DebuggerDisplay routes the debugger's summary through __DebugDisplay. The case numbers 0
        /// for Add, 1 for Modify and 2 for Move appear in the CompilationMapping attributes, in
        /// Tag, in GetHashCode and in both Equals overloads, so a change to the cases has to keep
        /// all of them in step.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract class PageActionChangeIndexNode<c> : global::System.IEquatable<PageActionChangeIndexNode<c>>, global::System.Collections.IStructuralEquatable, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot derive further
            /// cases. The dispatch code below knows only the three nested classes.
            /// DynamicDependency keeps the fields, properties and nested types of the open generic
            /// type available to reflection after trimming.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PageActionChangeIndexNode() { }

            /// <summary>
            /// Builds the Add case, union case 0. The item is stored as given with no null check. A
            /// null argument gives a value whose Node is null, and reading its Context or
            /// Identifier then dereferences null.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static global::Vallavan.Index.PageActionChangeIndexNode<c> NewAdd(global::Vallavan.Index.AddActionChangeIndexNode<c> item) { return new global::Vallavan.Index.PageActionChangeIndexNode<c>.Add(item); }

            /// <summary>
            /// A plain type test. For the three cases it agrees with Tag being 0. DebuggerBrowsable
            /// Never hides it from the debugger's member list.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Boolean IsAdd { [global::System.Diagnostics.DebuggerNonUserCode]get { return (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Add); } }

            /// <summary>
            /// Builds the Modify case, union case 1, storing the argument unchecked as NewAdd does.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static global::Vallavan.Index.PageActionChangeIndexNode<c> NewModify(global::Vallavan.Index.ModifyActionChangeIndexNode<c> item) { return new global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify(item); }

            /// <summary>
            /// A type test that agrees with Tag being 1, hidden from the debugger like IsAdd.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Boolean IsModify { [global::System.Diagnostics.DebuggerNonUserCode]get { return (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify); } }

            /// <summary>
            /// Builds the Move case, union case 2, storing the argument unchecked.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static global::Vallavan.Index.PageActionChangeIndexNode<c> NewMove(global::Vallavan.Index.MoveActionChangeIndexNode<c> item) { return new global::Vallavan.Index.PageActionChangeIndexNode<c>.Move(item); }

            /// <summary>
            /// A type test that agrees with Tag being 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Boolean IsMove { [global::System.Diagnostics.DebuggerNonUserCode]get { return (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move); } }

            /// <summary>
            /// Derives the case number by type tests: Move is checked first, then Modify, and
            /// anything else falls back to 0. A Move value therefore gives 2, a Modify gives 1, and
            /// every other value reports as Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Int32 Tag { [global::System.Diagnostics.DebuggerNonUserCode] get { global::System.Int32 result; if (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move) { result = 2; } else if (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify) { result = 1; } else { result = 0; }; return result; } }
            /// <summary>
            /// Backs the DebuggerDisplay attribute on this type and on each case class. It formats
            /// the value with F# structured printing using the %+0.8A format string. The nq
            /// specifier in the attribute shows the result without surrounding quotes.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal System.Object __DebugDisplay() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.PageActionChangeIndexNode<c>, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);

            /// <summary>
            /// Uses the same F# structured printing as the debugger display, but with the %+A
            /// format string.
            /// </summary>
            public override global::System.String ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.PageActionChangeIndexNode<c>, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Vallavan.Index.PageActionChangeIndexNode<c>>("%+A")).Invoke(this);

            /// <summary>
            /// IStructuralEquatable hash. It adds the wrapped item's hash under the given comparer
            /// to a fixed constant and to a case term (tag &lt;&lt; 6) + (tag &gt;&gt; 2). The case
            /// term is 0 for Add, 64 + 0 = 64 for Modify and 128 + 0 = 128 for Move. Items that
            /// hash alike but sit in different cases therefore end up with different totals.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this is null)
                {
                    return 0;
                }
                else
                {
                    global::System.Int32 tag = 0;
                    var source = this;
                    // Modify is tested before Move, and any other value takes the final Add
                    // branch. This order matches Node and the explicit Identifier.
                    if (source is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)
                    {
                        var modify = (global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)this;
                        tag = 1;
                        // Example: a Modify whose item hashes to 10 gives -1640531527 + 10 + 64 =
                        // -1640531453. In the default unchecked context, large item hashes wrap
                        // around instead of throwing.
                        return -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, modify.item) + ((tag << 6) + (tag >> 2));
                    }
                    else if (source is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)
                    {
                        var move = (global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)this;
                        tag = 2;
                        return -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, move.item) + ((tag << 6) + (tag >> 2));
                    }
                    else
                    {
                        // Fallback branch: a value that is neither Modify nor Move is cast to Add,
                        // and its case term is 0, so the result is the constant plus the item
                        // hash.
                        var add = (global::Vallavan.Index.PageActionChangeIndexNode<c>.Add)this;
                        tag = 0;
                        return -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, add.item) + ((tag << 6) + (tag >> 2));
                    }
                }
            }

            /// <summary>
            /// Sealed, so the case classes cannot change it. Plain object hashing, as used by
            /// Dictionary and HashSet, goes through the comparer overload with the F# core
            /// library's generic equality comparer, so both hash paths share one formula.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Structural equality under a caller-supplied comparer. Two values are equal only when
            /// their case numbers match and their wrapped items compare equal under comp. A null
            /// obj returns false.
            /// </summary>
            public bool Equals(global::Vallavan.Index.PageActionChangeIndexNode<c> obj, global::System.Collections.IEqualityComparer comp)
            {
                if ((this is null))
                {
                    return obj is null;
                }
                else
                {
                    if (!(obj is null))
                    {
                        // Both tags use the same Move, then Modify, then 0 test order as Tag. Once
                        // the tags match, obj belongs to the same case class as this, so the casts
                        // below line up.
                        global::System.Int32 tag1 = (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move) ? 2 : ((this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify) ? 1 : 0);
                        global::System.Int32 tag2 = (obj is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move) ? 2 : ((obj is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify) ? 1 : 0);
                        if (tag1 == tag2)
                        {
                            var source = this;
                            if (source is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)
                            {
                                var thisModify = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)this);
                                var otherModify = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)obj);
                                // Passes comp along to the F# helper, so the same comparer governs
                                // the comparison of the wrapped items.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisModify.item, otherModify.item);
                            }
                            else if (source is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)
                            {
                                var thisMove = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)this);
                                var otherMove = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)obj);
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisMove.item, otherMove.item);
                            }
                            else
                            {
                                var thisAdd = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Add)this);
                                var otherAdd = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Add)obj);
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisAdd.item, otherAdd.item);
                            }
                        }
                        else
                        {
                            // The cases differ, so the result is false without comparing the
                            // items.
                            return false;
                        }
                    }
                    else
                    {
                        // A non-null value never equals null.
                        return false;
                    }
                }
            }

            /// <summary>
            /// The as cast yields null for a null argument or one of another type, and that returns
            /// false. Otherwise the typed comparer overload decides.
            /// </summary>
            public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp) { var that = obj as global::Vallavan.Index.PageActionChangeIndexNode<c>; if (!(that is null)) { return this.Equals(that, comp); } else { return false; } }

            /// <summary>
            /// Not cached: each read goes through Node to the wrapped action node and returns its
            /// Context, an F# option of the context type.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<c> Context { get {var node = this; return node.Node.Context; } }

            /// <summary>
            /// Casts this to IDeclarationIndexNode&lt;c&gt; and calls the explicit implementation
            /// below. The per-case identifier lookup therefore lives in one place.
            /// </summary>
            public global::Vallavan.Syntax.Identifier Identifier { get { return ((global::Vallavan.Index.IDeclarationIndexNode<c>)this).Identifier; } }

            /// <summary>
            /// Returns the wrapped action node upcast to IIndexNode&lt;c&gt;, testing Modify and
            /// Move first and reading everything else as Add. For example, the Node of a value made
            /// by NewMove(m) is m itself, the same reference.
            /// </summary>
            public global::Vallavan.Index.IIndexNode<c> Node { get { var action = this; if (action is Modify) { var item = ((Modify)action).item; return item; } else if (action is Move) { var item = ((Move)action).item; return item; } else { var item = ((Add)action).item; return item; } } }

            /// <summary>
            /// Explicit IIndexNode&lt;c&gt; member that gives the same result as the public
            /// Context, forwarding through Node.
            /// </summary>
            global::Microsoft.FSharp.Core.FSharpOption<c> global::Vallavan.Index.IIndexNode<c>.Context { get { var this_1 = this; return this_1.Node.Context; } }

            /// <summary>
            /// Reads the identifier member straight from the typed item in each case rather than
            /// through Node. It uses the same Modify, Move, then Add order as Node.
            /// </summary>
            global::Vallavan.Syntax.Identifier global::Vallavan.Index.IDeclarationIndexNode<c>.Identifier { get { var action = this; if (action is Modify) { var item = ((Modify)action).item; return item.identifier; } else if (action is Move) { var item = ((Move)action).item; return item.identifier; } else { var item = ((Add)action).item; return item.identifier; } } }

            /// <summary>
            /// IEquatable implementation used by the comparer-free Equals. The tag check and case
            /// dispatch match the comparer overload. The items, however, are compared with the F#
            /// core library's equivalence-relation equality rather than a supplied comparer.
            /// </summary>
            public bool Equals(global::Vallavan.Index.PageActionChangeIndexNode<c> obj)
            {
                if ((this is null))
                {
                    return obj is null;
                }
                else
                {
                    if (!(obj is null))
                    {
                        // Same tag derivation as Tag and as the comparer overload, so a mismatch
                        // in cases is caught before any cast.
                        global::System.Int32 tag1 = (this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move) ? 2 : ((this is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify) ? 1 : 0);
                        global::System.Int32 tag2 = (obj is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move) ? 2 : ((obj is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify) ? 1 : 0);
                        if (tag1 == tag2)
                        {
                            var source = this;
                            if (source is global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)
                            {
                                var thisModify = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)this);
                                var otherModify = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify)obj);
                                // Equivalence-relation mode treats a floating-point NaN inside an
                                // item as equal to itself.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisModify.item, otherModify.item);
                            }
                            else if (source is global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)
                            {
                                var thisMove = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)this);
                                var otherMove = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Move)obj);
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMove.item, otherMove.item);
                            }
                            else
                            {
                                var thisAdd = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Add)this);
                                var otherAdd = ((global::Vallavan.Index.PageActionChangeIndexNode<c>.Add)obj);
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisAdd.item, otherAdd.item);
                            }
                        }
                        else
                        {
                            // Different cases are never equal, whatever their items hold.
                            return false;
                        }
                    }
                    else
                    {
                        // A null argument is unequal to any value.
                        return false;
                    }
                }
            }

            /// <summary>
            /// Sealed object override. A null argument or one of another type fails the as cast and
            /// returns false. Otherwise IEquatable Equals decides, with equivalence-relation
            /// semantics.
            /// </summary>
            public sealed override bool Equals(global::System.Object obj) { var that = obj as global::Vallavan.Index.PageActionChangeIndexNode<c>; if (!(that is null)) { return this.Equals(that); } else { return false; } }

            /// <summary>
            /// Add case. It holds one add action node, set once in its internal constructor, and
            /// NewAdd is the public way to make one. DebuggerTypeProxy shows AddDebugView, which
            /// exposes only Item.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Index.PageActionChangeIndexNode<>.AddDebugView))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Add : PageActionChangeIndexNode<c>
            {
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal Add(global::Vallavan.Index.AddActionChangeIndexNode<c> item) : base()
                {
                    // Stored as passed, with no copy or null check.
                    this.item = item;
                }

                /// <summary>
                /// Readonly and internal so the base class's per-case dispatch reads it directly.
                /// The debugger hides it in favour of Item.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::Vallavan.Index.AddActionChangeIndexNode<c> item;
                /// <summary>
                /// CompilationMapping marks this as field 0 of union case 0.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0,
                0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::Vallavan.Index.AddActionChangeIndexNode<c> Item { [global::System.Diagnostics.DebuggerNonUserCode]get { return this.item; } }
            }

            /// <summary>
            /// Modify case. It holds one modify action node set once by its internal constructor,
            /// and NewModify is the public way to build it. ModifyDebugView is its debugger proxy.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Index.PageActionChangeIndexNode<>.ModifyDebugView))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Modify : PageActionChangeIndexNode<c>
            {
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal Modify(global::Vallavan.Index.ModifyActionChangeIndexNode<c> item) : base()
                {
                    // Stored as passed, with no copy or null check.
                    this.item = item;
                }

                /// <summary>
                /// Read directly by the base class in Tag-ordered dispatch, equality and hashing.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::Vallavan.Index.ModifyActionChangeIndexNode<c> item;
                /// <summary>
                /// CompilationMapping marks this as field 0 of union case 1.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1,
                0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::Vallavan.Index.ModifyActionChangeIndexNode<c> Item { [global::System.Diagnostics.DebuggerNonUserCode]get { return this.item; } }
            }

            /// <summary>
            /// Move case. It holds one move action node set once by its internal constructor, and
            /// NewMove is the public way to build it. MoveDebugView is its debugger proxy.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Index.PageActionChangeIndexNode<>.MoveDebugView))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Move : PageActionChangeIndexNode<c>
            {
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal Move(global::Vallavan.Index.MoveActionChangeIndexNode<c> item) : base()
                {
                    // Stored as passed, with no copy or null check.
                    this.item = item;
                }

                /// <summary>
                /// Read directly by the base class. Move is the first case that Tag tests.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::Vallavan.Index.MoveActionChangeIndexNode<c> item;
                /// <summary>
                /// CompilationMapping marks this as field 0 of union case 2.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2,
                0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::Vallavan.Index.MoveActionChangeIndexNode<c> Item { [global::System.Diagnostics.DebuggerNonUserCode]get { return this.item; } }
            }

            /// <summary>
            /// Debugger proxy for Add. The debugger builds it around the inspected value and shows
            /// Item in place of the raw members.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class AddDebugView
            {
                /// <summary>
                /// Holds the inspected value. It is hidden so that only Item appears.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::Vallavan.Index.PageActionChangeIndexNode<c> .Add _obj;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public AddDebugView(global::Vallavan.Index.PageActionChangeIndexNode<c>.Add obj) { _obj = obj; }

                /// <summary>
                /// Reads the hidden item field of the wrapped Add value.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::Vallavan.Index.AddActionChangeIndexNode<c> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._obj.item; } }
            }

            /// <summary>
            /// Debugger proxy for Modify, showing only Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ModifyDebugView
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::Vallavan.Index.PageActionChangeIndexNode<c> .Modify _obj;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public ModifyDebugView(global::Vallavan.Index.PageActionChangeIndexNode<c>.Modify obj) { _obj = obj; }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::Vallavan.Index.ModifyActionChangeIndexNode<c> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._obj.item; } }
            }

            /// <summary>
            /// Debugger proxy for Move, showing only Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class MoveDebugView
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::Vallavan.Index.PageActionChangeIndexNode<c> .Move _obj;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageActionChangeIndexNode<>))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public MoveDebugView(global::Vallavan.Index.PageActionChangeIndexNode<c>.Move obj) { _obj = obj; }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::Vallavan.Index.MoveActionChangeIndexNode<c> Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._obj.item; } }
            }
        }
    }

}
