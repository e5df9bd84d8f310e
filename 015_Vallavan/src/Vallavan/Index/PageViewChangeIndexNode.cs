using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Numerics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Identifier = Vallavan.Syntax.Identifier;

namespace Vallavan.Index;

/// <summary>
/// Union type representing different kinds of page view change operations
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class PageViewChangeIndexNode<C> : IEquatable<PageViewChangeIndexNode<C>>, IStructuralEquatable, global::Vallavan.Index.IIndexNode<C>
{
#if NET5_0_OR_GREATER
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
    internal PageViewChangeIndexNode() { }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [DebuggerTypeProxy(typeof(PageViewChangeIndexNode<>.AddDebugProxy))]
    public class Add : PageViewChangeIndexNode<C>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddViewChangeIndexNode<C> item;
#if NET5_0_OR_GREATER
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
        internal Add(AddViewChangeIndexNode<C> item) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public AddViewChangeIndexNode<C> Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [DebuggerTypeProxy(typeof(PageViewChangeIndexNode<>.ModifyDebugProxy))]
    public class Modify : PageViewChangeIndexNode<C>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModifyViewChangeIndexNode<C> item;
#if NET5_0_OR_GREATER
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
        internal Modify(ModifyViewChangeIndexNode<C> item) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public ModifyViewChangeIndexNode<C> Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [DebuggerTypeProxy(typeof(PageViewChangeIndexNode<>.MoveDebugProxy))]
    public class Move : PageViewChangeIndexNode<C>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
        internal readonly MoveViewChangeIndexNode<C> item;
#if NET5_0_OR_GREATER
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
        internal Move(MoveViewChangeIndexNode<C> item) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public MoveViewChangeIndexNode<C> Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    internal class AddDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageViewChangeIndexNode<C>.Add _obj;
#if NET5_0_OR_GREATER
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
        public AddDebugProxy(PageViewChangeIndexNode<C>.Add obj) { this._obj = obj; }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public AddViewChangeIndexNode<C> Item { [DebuggerNonUserCode] get { return this._obj.item; } }
    }

    internal class ModifyDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageViewChangeIndexNode<C>.Modify _obj;
#if NET5_0_OR_GREATER
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
        public ModifyDebugProxy(PageViewChangeIndexNode<C>.Modify obj) { this._obj = obj; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public ModifyViewChangeIndexNode<C> Item { [DebuggerNonUserCode] get { return this._obj.item; } }
    }

    internal class MoveDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageViewChangeIndexNode<C>.Move _obj;
#if NET5_0_OR_GREATER
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.PageViewChangeIndexNode<>))]
#endif
        public MoveDebugProxy(PageViewChangeIndexNode<C>.Move obj) { this._obj = obj; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public MoveViewChangeIndexNode<C> Item { [DebuggerNonUserCode] get { return this._obj.item; } }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static PageViewChangeIndexNode<C> NewAdd(AddViewChangeIndexNode<C> item) { return new PageViewChangeIndexNode<C>.Add(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAdd { [DebuggerNonUserCode] get { return this is PageViewChangeIndexNode<C>.Add; } }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PageViewChangeIndexNode<C> NewModify(ModifyViewChangeIndexNode<C> item) { return new PageViewChangeIndexNode<C>.Modify(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsModify { [DebuggerNonUserCode] get { return this is PageViewChangeIndexNode<C>.Modify; } }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PageViewChangeIndexNode<C> NewMove(MoveViewChangeIndexNode<C> item) { return new PageViewChangeIndexNode<C>.Move(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMove { [DebuggerNonUserCode] get { return this is PageViewChangeIndexNode<C>.Move; } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get {
            return this switch
            {
                PageViewChangeIndexNode<C>.Move => 2,
                PageViewChangeIndexNode<C>.Modify => 1,
                _ => 0,
            };
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageViewChangeIndexNode<C>, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageViewChangeIndexNode<C>, String>, Unit, String, String, PageViewChangeIndexNode<C>>("%+A")).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is not null)
        {
            int num = 0;
            {
                PageViewChangeIndexNode<C> pageViewChangeIndexNode = this;
                if (pageViewChangeIndexNode is not PageViewChangeIndexNode<C>.Add add)
                {
                    if (pageViewChangeIndexNode is not PageViewChangeIndexNode<C>.Modify modify)
                    {
                        PageViewChangeIndexNode<C>.Move move = (PageViewChangeIndexNode<C>.Move)this;
                        num = 2;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, move.item) + ((num << 6) + (num >> 2)));
                    }
                    else
                    {
                        PageViewChangeIndexNode<C>.Modify modify2 = (PageViewChangeIndexNode<C>.Modify)this;
                        num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, modify2.item) + ((num << 6) + (num >> 2)));
                    }
                }
                else
                {
                    PageViewChangeIndexNode<C>.Add add2 = (PageViewChangeIndexNode<C>.Add)this;
                    num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, add2.item) + ((num << 6) + (num >> 2)));
                }
            }

            return num;
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(PageViewChangeIndexNode<C> obj, IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                int num = this switch
                {
                    PageViewChangeIndexNode<C>.Move => 2,
                    PageViewChangeIndexNode<C>.Modify => 1,
                    _ => 0,
                };
                int num2 = obj switch
                {
                    PageViewChangeIndexNode<C>.Move => 2,
                    PageViewChangeIndexNode<C>.Modify => 1,
                    _ => 0,
                };
                if (num == num2)
                {
                    if (this is not PageViewChangeIndexNode<C>.Add add)
                    {
                        if (this is not PageViewChangeIndexNode<C>.Modify modify)
                        {
                            if (this is not PageViewChangeIndexNode<C>.Move move)
                            {
                                return false;
                            }
                            else
                            {
                                PageViewChangeIndexNode<C>.Move move2 = (PageViewChangeIndexNode<C>.Move)(object)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, move.item, move2.item);
                            }
                        }
                        else
                        {
                            PageViewChangeIndexNode<C>.Modify modify2 = (PageViewChangeIndexNode<C>.Modify)(object)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, modify.item, modify2.item);
                        }
                    }
                    else
                    {
                        PageViewChangeIndexNode<C>.Add add2 = (PageViewChangeIndexNode<C>.Add)(object)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, add.item, add2.item);
                    }
                }

                return false;
            }

            return false;
        }

        return obj is null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is PageViewChangeIndexNode<C> pageViewChangeIndexNode)
        {
            return Equals(pageViewChangeIndexNode, comp);
        }

        return false;
    }
    public FSharpOption<Identifier> Identifier
    {
        get
        {
            PageViewChangeIndexNode<C> obj = this;
            if (obj is not PageViewChangeIndexNode<C>.Modify)
            {   
                if(obj is not PageViewChangeIndexNode<C>.Move)
                {
                PageViewChangeIndexNode<C>.Add add = (PageViewChangeIndexNode<C>.Add)this;
                global::Vallavan.Index.AddViewChangeIndexNode<C> addViewChangeIndexNode = add.item;
                return addViewChangeIndexNode.identifierOpt;
                }
                else
                {
                    PageViewChangeIndexNode<C>.Move move = (PageViewChangeIndexNode<C>.Move)this;
                    return move.item.identifierOpt;
                }
            }
            else
            {
                PageViewChangeIndexNode<C>.Modify modify = (PageViewChangeIndexNode<C>.Modify)this;
                global::Vallavan.Index.ModifyViewChangeIndexNode<C> modifyViewChangeIndexNode = modify.item;
                return FSharpOption<Identifier>.Some(modifyViewChangeIndexNode.identifier);
            }
        }
    }

    public FSharpOption<C> Context
    {
        get
        {
            PageViewChangeIndexNode<C> obj = this;
            return obj.Node.Context;
        }
    }

    public string Kind
    {
        get
        {
            PageViewChangeIndexNode<C> obj = this;
            if(obj is not PageViewChangeIndexNode<C>.Modify)
            {
                if(obj is not PageViewChangeIndexNode<C>.Move)
                {
                    return "Add";
                }
                else
                {
                    return "Move";
                }
            }
            else
            {
                return "Modify";
            }
        }
    }

    public global::Vallavan.Index.IIndexNode<C> Node
    {
        get
        {
            PageViewChangeIndexNode<C> obj = this;
            if(obj is not PageViewChangeIndexNode<C>.Modify)
            {
                if(obj is not PageViewChangeIndexNode<C>.Move)
                {
                    PageViewChangeIndexNode<C>.Add add = (PageViewChangeIndexNode<C>.Add)this;
                    return add.item;
                }
                else
                {
                    PageViewChangeIndexNode<C>.Move move = (PageViewChangeIndexNode<C>.Move)this;
                    return move.item;
                }
            }
            else
            {
                PageViewChangeIndexNode<C>.Modify modify = (PageViewChangeIndexNode<C>.Modify)this;
                return modify.item;
            }
        }
    }
    FSharpOption<C> IIndexNode<C>.Context => this.Node.Context;

    public bool Equals(PageViewChangeIndexNode<C> obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                int num = this switch
                {
                    PageViewChangeIndexNode<C>.Move => 2,
                    PageViewChangeIndexNode<C>.Modify => 1,
                    _ => 0,
                };
                int num2 = obj switch
                {
                    PageViewChangeIndexNode<C>.Move => 2,
                    PageViewChangeIndexNode<C>.Modify => 1,
                    _ => 0,
                };
                if (num == num2)
                {
                    if (this is not PageViewChangeIndexNode<C>.Add add)
                    {
                        if (this is not PageViewChangeIndexNode<C>.Modify modify)
                        {
                            if (this is not PageViewChangeIndexNode<C>.Move move)
                            {
                                return false;
                            }
                            else
                            {
                                PageViewChangeIndexNode<C>.Move move2 = (PageViewChangeIndexNode<C>.Move)(object)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(move.item, move2.item);
                            }
                        }
                        else
                        {
                            PageViewChangeIndexNode<C>.Modify modify2 = (PageViewChangeIndexNode<C>.Modify)(object)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(modify.item, modify2.item);
                        }
                    }
                    else
                    {
                        PageViewChangeIndexNode<C>.Add add2 = (PageViewChangeIndexNode<C>.Add)(object)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(add.item, add2.item);
                    }
                }

                return false;
            }

            return false;
        }

        return obj is null;
    }

    public sealed override bool Equals(object obj)
    {
        if (obj is PageViewChangeIndexNode<C> pageViewChangeIndexNode)
        {
            return Equals(pageViewChangeIndexNode);
        }

        return false;
    }
}
