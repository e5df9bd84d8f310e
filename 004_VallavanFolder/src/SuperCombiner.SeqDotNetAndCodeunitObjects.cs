/*
 * These closure classes are callbacks for a fold in which each node's result is a sequence of r.
 * Appender classes concatenate two child results with SeqModule.Append, and selector classes pass
 * one child's result through while ignoring identifiers, names, expressions and positions. Factory
 * classes take the leading arguments and return a closure that captures them and waits for the
 * rest, either positions or the analysis views and code results. Most classes keep one static
 * readonly instance per r. The order of arguments sets the order of the output: the first result's
 * items are enumerated before the second's.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    internal sealed partial class EnumValueAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<EnumValue, IEnumerable<r>>, Folded<EnumValue, IEnumerable<r>>, IEnumerable<r>>
    {
      /// <summary>
      /// Builds a sequence that yields every item of the first enum value's result and then every
      /// item of the second's; SeqModule.Append is lazy, so neither input is enumerated here.
      /// </summary>
      public override IEnumerable<r> Invoke(Unit ctx, Folded<EnumValue, IEnumerable<r>> ev1acc, Folded<EnumValue, IEnumerable<r>> ev2acc)
      {
        return SeqModule.Append(ev1acc.ResultValue, ev2acc.ResultValue);
      }

      /// <summary>
      /// The class has no fields, so one shared instance per element type r can serve every call.
      /// </summary>
      internal static readonly EnumValueAppender<r> EnumValueAppenderInstance = new EnumValueAppender<r>();
    }

    [Serializable]
    internal sealed class PropertyAccumulatorPicker<r> : OptimizedClosures.FSharpFunc<Unit, int, Identifier, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      internal PropertyAccumulatorPicker()
      {
      }

      /// <summary>
      /// The property node adds nothing of its own: id, name and positions are dropped, and the
      /// result is exactly the accumulated property sequence.
      /// </summary>
      public override IEnumerable<r> Invoke(Unit ctx, int id, Identifier name, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> p)
      {
        return pacc.ResultValue;
      }

      /// <summary>
      /// Shared per r; the picker carries no state between calls.
      /// </summary>
      internal static readonly PropertyAccumulatorPicker<r> PropertyAccumulatorPickerInstance = new PropertyAccumulatorPicker<r>();
    }

    [Serializable]
    internal sealed class ConstantSeqFunc<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      /// <summary>
      /// Returned unchanged by every Invoke call; the field is public and writable, so assigning it
      /// later changes what subsequent calls return.
      /// </summary>
      public IEnumerable<r> initial;

      internal ConstantSeqFunc(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// The unit argument carries no data, and the stored reference itself is returned, so each
      /// call yields the same sequence object.
      /// </summary>
      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }
    }

    [Serializable]
    internal sealed class AssemblySeqAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<DotNetAssembly, IEnumerable<r>>, Folded<DotNetAssembly, IEnumerable<r>>, IEnumerable<r>>
    {
      internal AssemblySeqAppender()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<DotNetAssembly, IEnumerable<r>> a1acc, Folded<DotNetAssembly, IEnumerable<r>> a2acc)
      {
        // Assembly results are joined in argument order, so for inputs yielding [a, b] and [c],
        // enumeration gives a, b, c.
        return SeqModule.Append(a1acc.ResultValue, a2acc.ResultValue);
      }

      internal static readonly AssemblySeqAppender<r> AssemblySeqAppenderInstance = new AssemblySeqAppender<r>();
    }

    [Serializable]
    internal sealed class PropertyTypeSeqAppender<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, Folded<DotNetTypeDeclaration, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      internal PropertyTypeSeqAppender()
      {
      }

      /// <summary>
      /// The identifier and positions are not used; property results come before the type
      /// declaration's results in the combined sequence.
      /// </summary>
      public override IEnumerable<r> Invoke(Unit ctx, Identifier id, Folded<Property, IEnumerable<r>> pacc, Folded<DotNetTypeDeclaration, IEnumerable<r>> tacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append(pacc.ResultValue, tacc.ResultValue);
      }

      internal static readonly PropertyTypeSeqAppender<r> PropertyTypeSeqAppenderInstance = new PropertyTypeSeqAppender<r>();
    }

    [Serializable]
    internal sealed class ConstantSeqWrapper<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      /// <summary>
      /// Holds the sequence returned on every call, with the same behaviour as ConstantSeqFunc:
      /// public, writable and never copied.
      /// </summary>
      public IEnumerable<r> initial;

      internal ConstantSeqWrapper(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }
    }

    [Serializable]
    internal sealed class TypeDeclSeqAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<DotNetTypeDeclaration, IEnumerable<r>>, Folded<DotNetTypeDeclaration, IEnumerable<r>>, IEnumerable<r>>
    {
      internal TypeDeclSeqAppender()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<DotNetTypeDeclaration, IEnumerable<r>> t1acc, Folded<DotNetTypeDeclaration, IEnumerable<r>> t2acc)
      {
        // Lazy concatenation of two type declaration results, first argument first.
        return SeqModule.Append(t1acc.ResultValue, t2acc.ResultValue);
      }

      internal static readonly TypeDeclSeqAppender<r> TypeDeclSeqAppenderInstance = new TypeDeclSeqAppender<r>();
    }

    [Serializable]
    internal sealed class PropertyAliasClosureFactory2<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      internal PropertyAliasClosureFactory2()
      {
      }

      /// <summary>
      /// Takes the first five arguments and returns a closure that still needs the positions; the
      /// expression and alias are captured, but only pacc affects the final result.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<r>> pacc)
      {
        return new PropertyAliasClosure<r>(this, ctx, id, exp, alias, pacc);
      }

      internal static readonly PropertyAliasClosureFactory2<r> PropertyAliasClosureFactoryInstance = new PropertyAliasClosureFactory2<r>();
    }

    [Serializable]
    internal sealed class PropertyAliasClosure<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
      /// <summary>
      /// Back-reference to the creating factory; Invoke never reads it, nor ctx, id, exp or alias.
      /// </summary>
      public PropertyAliasClosureFactory2<r> Factory;
      public Unit ctx;
      public Identifier id;
      public Expression exp;
      public FSharpOption<Identifier> alias;
      public Folded<Property, IEnumerable<r>> pacc;

      internal PropertyAliasClosure(PropertyAliasClosureFactory2<r> factory, Unit ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<r>> pacc)
      {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.exp = exp;
        this.alias = alias;
        this.pacc = pacc;
      }

      /// <summary>
      /// Whatever positions are passed, the result is the captured property sequence.
      /// </summary>
      public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
      {
        return pacc.ResultValue;
      }
    }

    [Serializable]
    internal sealed class PropertyTupleSeqAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
    {
      internal PropertyTupleSeqAppender()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
      {
        // The property result comes first, then the result folded from the tuple of variable
        // declarations, procedure, event and positions.
        return SeqModule.Append(pacc.ResultValue, cacc.ResultValue);
      }

      internal static readonly PropertyTupleSeqAppender<r> PropertyTupleSeqAppenderInstance = new PropertyTupleSeqAppender<r>();
    }

    [Serializable]
    internal sealed class InterfaceClosureFactory2<r> : OptimizedClosures.FSharpFunc<Unit, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      internal InterfaceClosureFactory2()
      {
      }

      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> cbacc)
      {
        // The numeric id, name and interface list are stored in the closure, but the eventual
        // result depends only on cbacc.
        return new InterfaceClosure<r>(this, ctx, id, name, interfaces, cbacc);
      }

      internal static readonly InterfaceClosureFactory2<r> InterfaceClosureFactoryInstance = new InterfaceClosureFactory2<r>();
    }

    [Serializable]
    internal sealed class InterfaceClosure<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
      public InterfaceClosureFactory2<r> Factory;
      public Unit ctx;
      public int id;
      public string name;
      public FSharpList<ObjectReference> interfaces;
      /// <summary>
      /// Folded result for the pair of properties and the declarations tuple; it is the only field
      /// that feeds Invoke.
      /// </summary>
      public Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> cbacc;

      internal InterfaceClosure(InterfaceClosureFactory2<r> factory, Unit ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> cbacc)
      {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.interfaces = interfaces;
        this.cbacc = cbacc;
      }

      public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
      {
        // Positions are ignored; the sequence already folded for the body is returned as is.
        return cbacc.ResultValue;
      }
    }

    [Serializable]
    internal sealed class PropertyProcedureSeqAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, IEnumerable<r>>
    {
      internal PropertyProcedureSeqAppender()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc)
      {
        // Concatenates the property sequence with the procedure declaration's sequence, properties
        // first.
        return SeqModule.Append(pacc.ResultValue, pdacc.ResultValue);
      }

      internal static readonly PropertyProcedureSeqAppender<r> PropertyProcedureSeqAppenderInstance = new PropertyProcedureSeqAppender<r>();
    }

    [Serializable]
    internal sealed class InterfaceBindingSelector<r> : OptimizedClosures.FSharpFunc<Unit, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      internal InterfaceBindingSelector()
      {
      }

      /// <summary>
      /// The extends string and the object reference list are discarded; only the folded result for
      /// the property and procedure pair is returned.
      /// </summary>
      public override IEnumerable<r> Invoke(Unit ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<r>> ibacc, ImmutableArray<Position> p)
      {
        return ibacc.ResultValue;
      }

      internal static readonly InterfaceBindingSelector<r> InterfaceBindingSelectorInstance = new InterfaceBindingSelector<r>();
    }

    [Serializable]
    internal sealed class AnalysisViewsClosureFactory<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageLayout, IEnumerable<r>>>, FSharpOption<Folded<PageActions, IEnumerable<r>>>, FSharpOption<Folded<PageViews, IEnumerable<r>>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>>
    {
      internal AnalysisViewsClosureFactory()
      {
      }

      public override FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
      {
        // The returned closure takes two arguments, the optional analysis views result and the
        // code result, so the caller must supply both before any sequence is produced.
        return new ViewsAppenderClosure<r>(this, ctx, pacc, placc, paacc, pvacc);
      }

      internal static readonly AnalysisViewsClosureFactory<r> AnalysisViewsClosureFactoryInstance = new AnalysisViewsClosureFactory<r>();
    }

    [Serializable]
    internal sealed class ViewsAppenderClosure<r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
    {
      public AnalysisViewsClosureFactory<r> Factory;
      public Unit ctx;
      /// <summary>
      /// Required property result, which always starts the combined sequence.
      /// </summary>
      public Folded<Property, IEnumerable<r>> pacc;
      /// <summary>
      /// The three optional results below may each be None and are then left out of the output.
      /// </summary>
      public FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc;
      public FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc;
      public FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc;

      internal ViewsAppenderClosure(AnalysisViewsClosureFactory<r> factory, Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
      {
        Factory = factory;
        this.ctx = ctx;
        this.pacc = pacc;
        this.placc = placc;
        this.paacc = paacc;
        this.pvacc = pvacc;
      }

      public override IEnumerable<r> Invoke(FSharpOption<Folded<AnalysisViews, IEnumerable<r>>> avacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
      {
        // The chain below adds each present section in a fixed order: properties, layout, actions,
        // views, analysis views, then code. For example, with layout and views present and actions
        // and analysis views absent, enumeration yields the property items, then the layout, views
        // and code items.
        IEnumerable<r> properties = pacc.ResultValue;
        // An F# None is null at runtime, so a null check means the section is absent and is
        // skipped, not appended as an empty sequence.
        IEnumerable<r> withLayout = placc != null ? SeqModule.Append(properties, placc.Value.ResultValue) : properties;
        IEnumerable<r> withActions = paacc != null ? SeqModule.Append(withLayout, paacc.Value.ResultValue) : withLayout;
        IEnumerable<r> withViews = pvacc != null ? SeqModule.Append(withActions, pvacc.Value.ResultValue) : withActions;
        // The analysis views option arrives as the first Invoke argument rather than a captured
        // field, but it is handled in the same way as the other optional sections.
        IEnumerable<r> withAnalysisViews = avacc != null ? SeqModule.Append(withViews, avacc.Value.ResultValue) : withViews;
        // The code section result is not optional and is always appended last, after every section
        // that is present.
        return SeqModule.Append(withAnalysisViews, cacc.ResultValue);
      }
    }
  }
}
