/*
 * Supplies the XML-markup callbacks that a fold over statements and over variable and parameter
 * declarations invokes, with one closure class per node shape. Most Invoke methods receive a
 * context, the already-folded children (Folded values whose Result holds the child markup) and the
 * node's positions. They then hand an element name and the child results to shared element
 * builders of XmlXform. Stateless node kinds use a cached Instance singleton, while positioned
 * kinds keep the PositionMarkup function given at construction. Callbacks with more than five
 * arguments are split into a five-argument closure that returns a second closure holding the
 * earlier arguments.
 */
namespace Vallavan.Xform;

using System;
using System.Collections.Immutable;
using Folder;
using Markup;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Syntax;

public static partial class XmlXform
{
   internal sealed partial class CaseMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      /// <summary>
      /// Builds a Case element whose children are the folded case expression and then the folded
      /// statement. The context is ignored, and PositionMarkup is passed to PositionedElement2
      /// together with p.
      /// </summary>
      internal CaseMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         return PositionedElement2(PositionMarkup, "Case", eacc.Result, sacc.Result, p);
      }
   }

   /// <summary>
   /// Holds no state, so one shared Instance per TCtx is enough. Every call yields an element with
   /// an empty child list, whatever the context.
   /// </summary>
   [Serializable]
   internal sealed class CaseElseEmptyMarkup<TCtx> : FSharpFunc<TCtx, ls>
   {
      internal CaseElseEmptyMarkup()
      {
      }

      public override ls Invoke(TCtx ctx)
      {
         return ls.NewElement("CaseElseEmpty", ls.Empty);
      }

      internal static readonly CaseElseEmptyMarkup<TCtx> Instance = new CaseElseEmptyMarkup<TCtx>();
   }

   /// <summary>
   /// Builds a positioned CaseElse element with a single child, the folded statement result.
   /// </summary>
   [Serializable]
   internal sealed class CaseElseMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal CaseElseMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         return PositionedElement1(PositionMarkup, "CaseElse", sacc.Result, p);
      }
   }

   /// <summary>
   /// The condition expression comes first and the loop body second, matching the argument order.
   /// </summary>
   [Serializable]
   internal sealed class StmtWhileMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtWhileMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         return PositionedElement2(PositionMarkup, "StmtWhile", eacc.Result, sacc.Result, p);
      }
   }

   /// <summary>
   /// The children are the body first and then the expression, following this callback's argument
   /// order, which is the reverse of StmtWhileMarkup.
   /// </summary>
   [Serializable]
   internal sealed class StmtRepeatMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Statement, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtRepeatMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Statement, ls> sacc, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
      {
         return PositionedElement2(PositionMarkup, "StmtRepeat", sacc.Result, eacc.Result, p);
      }
   }

   /// <summary>
   /// A for loop has seven callback inputs, but OptimizedClosures.FSharpFunc types take at most
   /// five arguments. So Invoke takes the first five and returns a StmtForBody closure that waits
   /// for the body statement and the positions.
   /// </summary>
   [Serializable]
   internal sealed class StmtForMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Expression, ls>, ForDirection, Folded<Expression, ls>, FSharpFunc<Folded<Statement, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtForMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override FSharpFunc<Folded<Statement, ls>, FSharpFunc<ImmutableArray<Position>, ls>> Invoke(TCtx ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, ForDirection d, Folded<Expression, ls> e3acc)
      {
         // Passing this as the parent lets the body closure read PositionMarkup from the parent
         // when it finally builds the element.
         return new StmtForBody<TCtx>(PositionMarkup, this, ctx, e1acc, e2acc, d, e3acc);
      }
   }

   /// <summary>
   /// This is the second stage of the for-loop callback. Its fields keep the five earlier arguments
   /// so that the element is built only once the body and positions arrive.
   /// </summary>
   [Serializable]
   internal sealed class StmtForBody<TCtx> : OptimizedClosures.FSharpFunc<Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;
      public StmtForMarkup<TCtx> Parent;
      public TCtx ctx;
      public Folded<Expression, ls> e1acc;
      public Folded<Expression, ls> e2acc;
      public ForDirection d;
      public Folded<Expression, ls> e3acc;

      internal StmtForBody(FSharpFunc<Position, ls> PositionMarkup, StmtForMarkup<TCtx> parent, TCtx ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, ForDirection d, Folded<Expression, ls> e3acc)
      {
         this.PositionMarkup = PositionMarkup;
         Parent = parent;
         this.ctx = ctx;
         this.e1acc = e1acc;
         this.e2acc = e2acc;
         this.d = d;
         this.e3acc = e3acc;
      }

      /// <summary>
      /// ctx is captured but not read. The PositionMarkup used comes from Parent, which is the same
      /// function that the parent passed into this closure's own field.
      /// </summary>
      public override ls Invoke(Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         // The ForDirection attribute, whose text comes from ForDirectionName(d), precedes the
         // children e1, e2, e3 and the body, in that order.
         return PositionedElement5(Parent.PositionMarkup, "StmtFor", ls.NewAttribute("ForDirection", ForDirectionName(d)), e1acc.Result, e2acc.Result, e3acc.Result, sacc.Result, p);
      }
   }

   /// <summary>
   /// Builds a positioned StmtForEach element from two folded expressions and the folded body.
   /// </summary>
   [Serializable]
   internal sealed class StmtForEachMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtForEachMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         // Both expressions go first and then the body; PositionedElement3 takes three child results where
         // PositionedElement2 takes two.
         return PositionedElement3(PositionMarkup, "StmtForEach", e1acc.Result, e2acc.Result, sacc.Result, p);
      }
   }

   /// <summary>
   /// The expression comes first and the governed statement second.
   /// </summary>
   [Serializable]
   internal sealed class StmtWithMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtWithMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         return PositionedElement2(PositionMarkup, "StmtWith", eacc.Result, sacc.Result, p);
      }
   }

   /// <summary>
   /// An exit without a value has no children, so it is built by PositionOnlyElement instead of a
   /// PositionedElementN builder.
   /// </summary>
   [Serializable]
   internal sealed class StmtExitNoneMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtExitNoneMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, ImmutableArray<Position> p)
      {
         return PositionOnlyElement(PositionMarkup, "StmtExitNone", p);
      }
   }

   /// <summary>
   /// For an exit with a value, the folded expression becomes the one child of a positioned
   /// StmtExit element.
   /// </summary>
   [Serializable]
   internal sealed class StmtExitMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtExitMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
      {
         return PositionedElement1(PositionMarkup, "StmtExit", eacc.Result, p);
      }
   }

   /// <summary>
   /// Like StmtExitNoneMarkup, a break carries only its positions.
   /// </summary>
   [Serializable]
   internal sealed class StmtBreakMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtBreakMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, ImmutableArray<Position> p)
      {
         return PositionOnlyElement(PositionMarkup, "StmtBreak", p);
      }
   }

   /// <summary>
   /// Wraps the folded statement as the only child of a positioned StmtAssertError element.
   /// </summary>
   [Serializable]
   internal sealed class StmtAssertErrorMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Statement, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal StmtAssertErrorMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      public override ls Invoke(TCtx ctx, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
      {
         return PositionedElement1(PositionMarkup, "StmtAssertError", sacc.Result, p);
      }
   }

   // join identifier names with ","
   [Serializable]
   internal sealed class JoinIdentifiers : OptimizedClosures.FSharpFunc<string, FSharpOption<Identifier>, string>
   {
      internal JoinIdentifiers()
      {
      }

      /// <summary>
      /// This is a fold step in which s is the text accumulated so far, and each item's text comes
      /// from OptionalIdentifierText. An empty accumulator means no separator is added. For
      /// example, folding a then b gives "a" and then "a,b".
      /// </summary>
      public override string Invoke(string s, FSharpOption<Identifier> idOpt)
      {
         if (string.Equals(s, ""))
         {
            return OptionalIdentifierText(idOpt);
         }
         return s + "," + OptionalIdentifierText(idOpt);
      }

      /// <summary>
      /// The class is non-generic and holds no state, so a single shared instance serves every
      /// fold.
      /// </summary>
      internal static readonly JoinIdentifiers Instance = new JoinIdentifiers();
   }

   // join identifier-equals-strings with ", "
   [Serializable]
   internal sealed class JoinIdentifierEqualsStrings : OptimizedClosures.FSharpFunc<string, IdentifierEqualsString, string>
   {
      internal JoinIdentifierEqualsStrings()
      {
      }

      /// <summary>
      /// Uses the same accumulator rule as JoinIdentifiers, but the separator includes a space. Two
      /// items therefore give the first text, then ", ", then the second text.
      /// </summary>
      public override string Invoke(string s, IdentifierEqualsString ies)
      {
         if (string.Equals(s, ""))
         {
            return IdentifierEqualsStringText(ies);
         }
         return s + ", " + IdentifierEqualsStringText(ies);
      }

      internal static readonly JoinIdentifierEqualsStrings Instance = new JoinIdentifierEqualsStrings();
   }

   /// <summary>
   /// Holds no state, so there is one cached Instance per TCtx. The result is a childless
   /// VariableDeclarationEmpty element.
   /// </summary>
   [Serializable]
   internal sealed class VariableDeclarationEmptyMarkup<TCtx> : FSharpFunc<TCtx, ls>
   {
      internal VariableDeclarationEmptyMarkup()
      {
      }

      public override ls Invoke(TCtx ctx)
      {
         return ls.NewElement("VariableDeclarationEmpty", ls.Empty);
      }

      internal static readonly VariableDeclarationEmptyMarkup<TCtx> Instance = new VariableDeclarationEmptyMarkup<TCtx>();
   }

   [Serializable]
   internal sealed class VariableDeclarationSequenceMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Tuple<VariableDeclaration, VariableScope>, ls>, Folded<Tuple<VariableDeclaration, VariableScope>, ls>, ls>
   {
      internal VariableDeclarationSequenceMarkup()
      {
      }

      /// <summary>
      /// Sequences carry no positions, so Element2 gets only the name and the two folded
      /// declaration results, first then second.
      /// </summary>
      public override ls Invoke(TCtx ctx, Folded<Tuple<VariableDeclaration, VariableScope>, ls> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, ls> d2acc)
      {
         return Element2("VariableDeclarationSequence", d1acc.Result, d2acc.Result);
      }

      internal static readonly VariableDeclarationSequenceMarkup<TCtx> Instance = new VariableDeclarationSequenceMarkup<TCtx>();
   }

   /// <summary>
   /// The five arguments fill the OptimizedClosures limit, so the positions arrive later through
   /// the VariableDeclarationBody closure that Invoke returns.
   /// </summary>
   [Serializable]
   internal sealed class VariableDeclarationMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<FSharpList<Annotation>, ls>, Identifier, Folded<TypeDefinition, ls>, VariableScope, FSharpFunc<ImmutableArray<Position>, ls>>
   {
      public FSharpFunc<Position, ls> PositionMarkup;
      /// <summary>
      /// This is a type function that is generic over the context. VariableDeclarationBody
      /// specializes it to TCtx to reach the identifier callback.
      /// </summary>
      public FSharpTypeFunc ExpCombiners;

      internal VariableDeclarationMarkup(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners)
      {
         this.PositionMarkup = PositionMarkup;
         this.ExpCombiners = ExpCombiners;
      }

      public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(TCtx ctx, Folded<FSharpList<Annotation>, ls> annos, Identifier id, Folded<TypeDefinition, ls> tdacc, VariableScope globl)
      {
         // Passes this as the parent, because the body closure reads PositionMarkup and
         // ExpCombiners through Parent rather than through its own copies.
         return new VariableDeclarationBody<TCtx>(PositionMarkup, ExpCombiners, this, ctx, annos, id, tdacc, globl);
      }
   }

   [Serializable]
   internal sealed class VariableDeclarationBody<TCtx> : FSharpFunc<ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;
      public FSharpTypeFunc ExpCombiners;
      public VariableDeclarationMarkup<TCtx> Parent;
      public TCtx ctx;
      public Folded<FSharpList<Annotation>, ls> annos;
      public Identifier id;
      public Folded<TypeDefinition, ls> tdacc;
      public VariableScope globl;

      internal VariableDeclarationBody(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners, VariableDeclarationMarkup<TCtx> parent, TCtx ctx, Folded<FSharpList<Annotation>, ls> annos, Identifier id, Folded<TypeDefinition, ls> tdacc, VariableScope globl)
      {
         this.PositionMarkup = PositionMarkup;
         this.ExpCombiners = ExpCombiners;
         Parent = parent;
         this.ctx = ctx;
         this.annos = annos;
         this.id = id;
         this.tdacc = tdacc;
         this.globl = globl;
      }

      public override ls Invoke(ImmutableArray<Position> p)
      {
         // Specialize instantiates the type function for TCtx. The cast requires the result to be
         // an ExpCombiners<TCtx, ls>, so a value of any other type makes this line throw
         // InvalidCastException.
         var combiners = (Vallavan.Folder.ExpCombiners<TCtx, ls>)Parent.ExpCombiners.Specialize<TCtx>();
         // Folded annotations and the scope flag are captured but never emitted. The type child is
         // rebuilt from tdacc.Source through TypeKindMarkup instead of using tdacc.Result.
         return PositionedElement2(Parent.PositionMarkup, "VariableDeclaration",
            FSharpFunc<TCtx, Identifier>.InvokeFast(combiners.fIdentifier, ctx, id),
            TypeKindMarkup<TCtx>(Parent.PositionMarkup, ctx, tdacc.Source),
            p);
      }
   }

   [Serializable]
   internal sealed class VariableDeclarationsMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, ls>, ImmutableArray<Position>, ls>
   {
      public FSharpFunc<Position, ls> PositionMarkup;

      internal VariableDeclarationsMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }

      /// <summary>
      /// The access modifier vam has no effect on the output. Only the folded declaration becomes a
      /// child of the positioned element.
      /// </summary>
      public override ls Invoke(TCtx ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, ls> vdacc, ImmutableArray<Position> p)
      {
         return PositionedElement1(PositionMarkup, "VariableDeclarations", vdacc.Result, p);
      }
   }

   [Serializable]
   internal sealed class VariableDeclarationsListMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<VariableDeclarations, ls>, Folded<FSharpList<VariableDeclarations>, ls>, ls>
   {
      internal VariableDeclarationsListMarkup()
      {
      }

      /// <summary>
      /// The list is rendered as a head and a tail, without positions. vdsacc holds the first
      /// declarations group and vdssacc holds the already-folded rest of the list.
      /// </summary>
      public override ls Invoke(TCtx ctx, Folded<VariableDeclarations, ls> vdsacc, Folded<FSharpList<VariableDeclarations>, ls> vdssacc)
      {
         return Element2("VariableDeclarationsList", vdsacc.Result, vdssacc.Result);
      }

      internal static readonly VariableDeclarationsListMarkup<TCtx> Instance = new VariableDeclarationsListMarkup<TCtx>();
   }

   /// <summary>
   /// Holds no state, so one cached Instance per TCtx is enough. The ctxc argument is ignored and
   /// the element has no children.
   /// </summary>
   [Serializable]
   internal sealed class ParameterDeclarationEmptyMarkup<TCtx> : FSharpFunc<TCtx, ls>
   {
      internal ParameterDeclarationEmptyMarkup()
      {
      }

      public override ls Invoke(TCtx ctxc)
      {
         return ls.NewElement("ParameterDeclarationEmpty", ls.Empty);
      }

      internal static readonly ParameterDeclarationEmptyMarkup<TCtx> Instance = new ParameterDeclarationEmptyMarkup<TCtx>();
   }

   [Serializable]
   internal sealed partial class ParameterDeclarationSequenceMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<ParameterDeclaration, ls>, Folded<ParameterDeclaration, ls>, ImmutableArray<Position>, ls>
   {
      /// <summary>
      /// This is the position renderer for parameter-declaration sequences, supplied once at
      /// construction.
      /// </summary>
      public FSharpFunc<Position, ls> PositionMarkup;

      internal ParameterDeclarationSequenceMarkup(FSharpFunc<Position, ls> PositionMarkup)
      {
         this.PositionMarkup = PositionMarkup;
      }
   }
}
