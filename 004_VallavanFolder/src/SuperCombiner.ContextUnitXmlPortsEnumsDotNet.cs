using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        [Serializable]
        internal sealed class FieldAccessResolver<C> : OptimizedClosures.FSharpFunc<C, Identifier, Folded<Identifier, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            internal FieldAccessResolver()
            {
            }

            public override Unit Invoke(C ctx, Identifier name, Folded<Identifier, Unit> fieldacc, Folded<Property, Unit> pracc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly FieldAccessResolver<C> Instance = new FieldAccessResolver<C>();
        }

        [Serializable]
        internal sealed class XmlPortNodeFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<XmlPortNode, Unit>, ImmutableArray<Position>, Unit>
        {
            internal XmlPortNodeFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<XmlPortNode, Unit> nacc, ImmutableArray<Position> p)
            {
                return nacc.ResultValue;
            }

            internal static readonly XmlPortNodeFolder<C> Instance = new XmlPortNodeFolder<C>();
        }

        [Serializable]
        internal sealed class UnitThunk6<C> : FSharpFunc<C, Unit>
        {
            internal UnitThunk6()
            {
            }

            public override Unit Invoke(C ctx)
            {
                return null;
            }

            internal static readonly UnitThunk6<C> Instance = new UnitThunk6<C>();
        }

        [Serializable]
        internal sealed class XmlPortNodePairFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<XmlPortNode, Unit>, Folded<XmlPortNode, Unit>, Unit>
        {
            internal XmlPortNodePairFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<XmlPortNode, Unit> e1acc, Folded<XmlPortNode, Unit> e2acc)
            {
                return null;
            }

            internal static readonly XmlPortNodePairFolder<C> Instance = new XmlPortNodePairFolder<C>();
        }

        [Serializable]
        internal sealed class AbstractXmlPortNodeFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<AbstractXmlPortNode, Unit>, ImmutableArray<Position>, Unit>
        {
            internal AbstractXmlPortNodeFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<AbstractXmlPortNode, Unit> nacc, ImmutableArray<Position> p)
            {
                return nacc.ResultValue;
            }

            internal static readonly AbstractXmlPortNodeFolder<C> Instance = new AbstractXmlPortNodeFolder<C>();
        }

        [Serializable]
        internal sealed class TableBindingFolder<C> : OptimizedClosures.FSharpFunc<C, Identifier, ObjectReference, Folded<XmlPortNode, Unit>, Folded<Property, Unit>, Unit>
        {
            internal TableBindingFolder()
            {
            }

            public override Unit Invoke(C ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly TableBindingFolder<C> Instance = new TableBindingFolder<C>();
        }

        [Serializable]
        internal sealed class XmlPortNodeNameFolder<C> : OptimizedClosures.FSharpFunc<C, Identifier, Folded<XmlPortNode, Unit>, Folded<Property, Unit>, Unit>
        {
            internal XmlPortNodeNameFolder()
            {
            }

            public override Unit Invoke(C ctx, Identifier name, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly XmlPortNodeNameFolder<C> Instance = new XmlPortNodeNameFolder<C>();
        }

        [Serializable]
        internal sealed class PositionedClosureFactory<C> : OptimizedClosures.FSharpFunc<C, Identifier, Folded<Expression, Unit>, Folded<XmlPortNode, Unit>, Folded<Property, Unit>, FSharpFunc<Position, Unit>>
        {
            internal PositionedClosureFactory()
            {
            }

            public override FSharpFunc<Position, Unit> Invoke(C ctx, Identifier name, Folded<Expression, Unit> eacc, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc)
            {
                return new PositionClosure<C>(this, ctx, name, eacc, nacc, pacc);
            }

            internal static readonly PositionedClosureFactory<C> Instance = new PositionedClosureFactory<C>();
        }

        [Serializable]
        internal sealed class PositionClosure<C> : FSharpFunc<Position, Unit>
        {
            public PositionedClosureFactory<C> Owner;
            public C ctx;
            public Identifier name;
            public Folded<Expression, Unit> eacc;
            public Folded<XmlPortNode, Unit> nacc;
            public Folded<Property, Unit> pacc;

            internal PositionClosure(PositionedClosureFactory<C> owner, C ctx, Identifier name, Folded<Expression, Unit> eacc, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.name = name;
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
            }

            public override Unit Invoke(Position epos)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class PropertyFolder4<C> : OptimizedClosures.FSharpFunc<C, Identifier, Folded<Property, Unit>, Unit>
        {
            internal PropertyFolder4()
            {
            }

            public override Unit Invoke(C ctx, Identifier name, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyFolder4<C> Instance = new PropertyFolder4<C>();
        }

        [Serializable]
        internal sealed class ExpressionPositionFolder<C> : OptimizedClosures.FSharpFunc<C, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position, Unit>
        {
            internal ExpressionPositionFolder()
            {
            }

            public override Unit Invoke(C ctx, Identifier name, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos)
            {
                return null;
            }

            internal static readonly ExpressionPositionFolder<C> Instance = new ExpressionPositionFolder<C>();
        }

        [Serializable]
        internal sealed class UnitProducer<C> : FSharpFunc<C, Unit>
        {
            internal UnitProducer()
            {
            }

            public override Unit Invoke(C ctx)
            {
                return null;
            }

            internal static readonly UnitProducer<C> Instance = new UnitProducer<C>();
        }

        [Serializable]
        internal sealed class EnumValuePairFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<EnumValue, Unit>, Folded<EnumValue, Unit>, Unit>
        {
            internal EnumValuePairFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<EnumValue, Unit> ev1acc, Folded<EnumValue, Unit> ev2acc)
            {
                return null;
            }

            internal static readonly EnumValuePairFolder<C> Instance = new EnumValuePairFolder<C>();
        }

        [Serializable]
        internal sealed class IndexedPropertyFolder<C> : OptimizedClosures.FSharpFunc<C, int, Identifier, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            internal IndexedPropertyFolder()
            {
            }

            public override Unit Invoke(C ctx, int id, Identifier name, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }

            internal static readonly IndexedPropertyFolder<C> Instance = new IndexedPropertyFolder<C>();
        }

        [Serializable]
        internal sealed class UnitSupplier<C> : FSharpFunc<C, Unit>
        {
            internal UnitSupplier()
            {
            }

            public override Unit Invoke(C ctx)
            {
                return null;
            }

            internal static readonly UnitSupplier<C> Instance = new UnitSupplier<C>();
        }

        [Serializable]
        internal sealed class DotNetAssemblyPairFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<DotNetAssembly, Unit>, Folded<DotNetAssembly, Unit>, Unit>
        {
            internal DotNetAssemblyPairFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<DotNetAssembly, Unit> a1acc, Folded<DotNetAssembly, Unit> a2acc)
            {
                return null;
            }

            internal static readonly DotNetAssemblyPairFolder<C> Instance = new DotNetAssemblyPairFolder<C>();
        }

        [Serializable]
        internal sealed class TypeDeclarationFolder<C> : OptimizedClosures.FSharpFunc<C, Identifier, Folded<Property, Unit>, Folded<DotNetTypeDeclaration, Unit>, ImmutableArray<Position>, Unit>
        {
            internal TypeDeclarationFolder()
            {
            }

            public override Unit Invoke(C ctx, Identifier id, Folded<Property, Unit> pacc, Folded<DotNetTypeDeclaration, Unit> tacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly TypeDeclarationFolder<C> Instance = new TypeDeclarationFolder<C>();
        }

        [Serializable]
        internal sealed class UnitEvaluator<C> : FSharpFunc<C, Unit>
        {
            internal UnitEvaluator()
            {
            }

            public override Unit Invoke(C ctx)
            {
                return null;
            }

            internal static readonly UnitEvaluator<C> Instance = new UnitEvaluator<C>();
        }

        [Serializable]
        internal sealed class DotNetTypeDeclarationPairFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<DotNetTypeDeclaration, Unit>, Folded<DotNetTypeDeclaration, Unit>, Unit>
        {
            internal DotNetTypeDeclarationPairFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<DotNetTypeDeclaration, Unit> t1acc, Folded<DotNetTypeDeclaration, Unit> t2acc)
            {
                return null;
            }

            internal static readonly DotNetTypeDeclarationPairFolder<C> Instance = new DotNetTypeDeclarationPairFolder<C>();
        }

        [Serializable]
        internal sealed class AliasedExpressionClosureFactory<C> : OptimizedClosures.FSharpFunc<C, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            internal AliasedExpressionClosureFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(C ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, Unit> pacc)
            {
                return new AliasedExpressionClosure<C>(this, ctx, id, exp, alias, pacc);
            }

            internal static readonly AliasedExpressionClosureFactory<C> Instance = new AliasedExpressionClosureFactory<C>();
        }

        [Serializable]
        internal sealed class AliasedExpressionClosure<C> : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            public AliasedExpressionClosureFactory<C> Owner;
            public C ctx;
            public Identifier id;
            public Expression exp;
            public FSharpOption<Identifier> alias;
            public Folded<Property, Unit> pacc;

            internal AliasedExpressionClosure(AliasedExpressionClosureFactory<C> owner, C ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, Unit> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.exp = exp;
                this.alias = alias;
                this.pacc = pacc;
            }

            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }
        }

        [Serializable]
        internal sealed class PropertyCombinerFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<Property, Unit>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>
        {
            internal PropertyCombinerFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<Property, Unit> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                return null;
            }

            internal static readonly PropertyCombinerFolder<C> Instance = new PropertyCombinerFolder<C>();
        }

        [Serializable]
        internal sealed class InterfaceDeclarationFactory<C> : OptimizedClosures.FSharpFunc<C, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            internal InterfaceDeclarationFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(C ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc)
            {
                return new InterfaceDeclarationClosure<C>(this, ctx, id, name, interfaces, cbacc);
            }

            internal static readonly InterfaceDeclarationFactory<C> Instance = new InterfaceDeclarationFactory<C>();
        }

        [Serializable]
        internal sealed class InterfaceDeclarationClosure<C> : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            public InterfaceDeclarationFactory<C> Owner;
            public C ctx;
            public int id;
            public string name;
            public FSharpList<ObjectReference> interfaces;
            public Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc;

            internal InterfaceDeclarationClosure(InterfaceDeclarationFactory<C> owner, C ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }

            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return cbacc.ResultValue;
            }
        }

        [Serializable]
        internal sealed class PropertyProcedureFolder<C> : OptimizedClosures.FSharpFunc<C, Folded<Property, Unit>, Folded<ProcedureDeclaration, Unit>, Unit>
        {
            internal PropertyProcedureFolder()
            {
            }

            public override Unit Invoke(C ctx, Folded<Property, Unit> pacc, Folded<ProcedureDeclaration, Unit> pdacc)
            {
                return null;
            }

            internal static readonly PropertyProcedureFolder<C> Instance = new PropertyProcedureFolder<C>();
        }

        [Serializable]
        internal sealed class InterfaceBlockFolder<C> : OptimizedClosures.FSharpFunc<C, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, Unit>, ImmutableArray<Position>, Unit>
        {
            internal InterfaceBlockFolder()
            {
            }

            public override Unit Invoke(C ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, Unit> ibacc, ImmutableArray<Position> p)
            {
                return ibacc.ResultValue;
            }

            internal static readonly InterfaceBlockFolder<C> Instance = new InterfaceBlockFolder<C>();
        }
    }
}
