/*
 * Exposes the cases numbered 202 through 227 of the nonTerminalId union. Each case is reached
 * through a static property that returns the instance held in a matching `_unique_` field, so no
 * new object is built per access. Most cases also have an Is property that checks the receiver's
 * Tag against that case's number. The FSharp.Core UnionCase mapping on each static property
 * records the same number for F# reflection. Case tests and reflected case metadata therefore
 * agree only while each mapping number equals the literal in its Is check.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    public sealed partial class nonTerminalId : global::System.IEquatable<nonTerminalId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Case 202 accessor. The mapping attribute's second argument is the union case's sequence
      /// number. The two debugger attributes hide the member from variable windows and make Just My
      /// Code step over it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 202)]
      public static nonTerminalId NONTERM_ScopeDotExpression
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // The value comes from the static field rather than a constructor, so every caller
          // reading this property gets the same reference for as long as the field keeps it.
          return _unique_NONTERM_ScopeDotExpression;
        }
      }

      /// <summary>
      /// Tests the case by Tag alone, so it answers true for any instance tagged 202, however that
      /// instance was obtained, not only for the one returned by NONTERM_ScopeDotExpression.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ScopeDotExpression
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // The literal must equal the 202 in the mapping above. If they drift apart, this test
          // and F# reflection would name different cases for the same value. Calling this through
          // a null reference throws before the comparison runs.
          return this.Tag == 202;
        }
      }

      /// <summary>
      /// Case 203. It follows the same pattern, with numbers rising by one per case in the order
      /// the properties are declared, from 202 up to 227 at NaryExp.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 203)]
      public static nonTerminalId NONTERM_AtomicFilterValue
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_AtomicFilterValue;
        }
      }

      /// <summary>
      /// Worked case: an instance with Tag 203 makes this true. IsNONTERM_ScopeDotExpression and
      /// IsNONTERM_UnaryFilterOperator then return false, because each Is property compares against
      /// its own distinct number.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_AtomicFilterValue
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this.Tag == 203;
        }
      }

      /// <summary>
      /// Case 204, paired with IsNONTERM_UnaryFilterOperator through the shared number 204.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 204)]
      public static nonTerminalId NONTERM_UnaryFilterOperator
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_UnaryFilterOperator;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_UnaryFilterOperator
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // A single integer comparison, so the cost stays constant however many cases the union
          // has.
          return this.Tag == 204;
        }
      }

      /// <summary>
      /// Case 205. The getter returns the stored instance and leaves the choice of object entirely
      /// to whatever `_unique_NONTERM_CompositeBinaryFilterOperator` holds.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 205)]
      public static nonTerminalId NONTERM_CompositeBinaryFilterOperator
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_CompositeBinaryFilterOperator;
        }
      }

      /// <summary>
      /// True only when Tag is 205. For example, a value built as
      /// NONTERM_SimpleBinaryFilterOperator carries 206 and fails this check.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_CompositeBinaryFilterOperator
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this.Tag == 205;
        }
      }

      /// <summary>
      /// Case 206, kept adjacent to 205 in both declaration order and number.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 206)]
      public static nonTerminalId NONTERM_SimpleBinaryFilterOperator
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_SimpleBinaryFilterOperator;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_SimpleBinaryFilterOperator
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // DebuggerBrowsable Never keeps this out of watch and locals views. The result can still
          // be read by evaluating the property explicitly.
          return this.Tag == 206;
        }
      }

      /// <summary>
      /// Case 207. Its accessor and IsNONTERM_Filters share the number 207, which must stay
      /// identical in both places.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 207)]
      public static nonTerminalId NONTERM_Filters
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Filters;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Filters
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares against 207. Any instance whose Tag lies outside 202 to 227 fails every Is
          // check in this range.
          return this.Tag == 207;
        }
      }

      /// <summary>
      /// Case 208. The property is static, so it is read from the type and needs no existing
      /// instance.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 208)]
      public static nonTerminalId NONTERM_CalcFormula
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_CalcFormula;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_CalcFormula
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // A change to this literal without the matching mapping number would leave CalcFormula
          // values reporting false here while reflection still names them CalcFormula.
          return this.Tag == 208;
        }
      }

      /// <summary>
      /// Case 209. Like the others, it hands out the stored instance rather than allocating a fresh
      /// one.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 209)]
      public static nonTerminalId NONTERM_Negated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Negated;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Negated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // The instance tested is the receiver. For example, NONTERM_Negated.IsNONTERM_Negated
          // yields true when the stored instance carries Tag 209.
          return this.Tag == 209;
        }
      }

      /// <summary>
      /// Case 210, numbered directly after Negated.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 210)]
      public static nonTerminalId NONTERM_CalcMethod
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_CalcMethod;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_CalcMethod
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Only tag 210 matches. The neighbouring 209 and 211 select Negated and
          // DotAnyIdentifierOpt instead.
          return this.Tag == 210;
        }
      }

      /// <summary>
      /// Case 211. The mapping number and the Is literal both read 211.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 211)]
      public static nonTerminalId NONTERM_DotAnyIdentifierOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_DotAnyIdentifierOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_DotAnyIdentifierOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Constant-time tag test, with the same null behaviour as the other Is properties.
          return this.Tag == 211;
        }
      }

      /// <summary>
      /// Case 212. The getter has no branching and simply returns the field value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 212)]
      public static nonTerminalId NONTERM_Block
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Block;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Block
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True for tag 212 only. With tag 213 this returns false while IsNONTERM_Statements
          // returns true.
          return this.Tag == 212;
        }
      }

      /// <summary>
      /// Case 213, followed by Statement at 214.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 213)]
      public static nonTerminalId NONTERM_Statements
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Statements;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Statements
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Statements and Statement are told apart solely by 213 versus 214, so these two
          // literals must not be swapped.
          return this.Tag == 213;
        }
      }

      /// <summary>
      /// Case 214. Its accessor carries the same debugger hiding as every other member here.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 214)]
      public static nonTerminalId NONTERM_Statement
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Statement;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Statement
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares against 214, the number recorded in the mapping on NONTERM_Statement.
          return this.Tag == 214;
        }
      }

      /// <summary>
      /// Case 215. It returns the shared stored instance for this case.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 215)]
      public static nonTerminalId NONTERM_ForDirection
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_ForDirection;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ForDirection
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Matches tag 215 only. Values from the neighbouring Case accessor carry 216 and fail
          // here.
          return this.Tag == 215;
        }
      }

      /// <summary>
      /// Case 216. Case, CaseSeq and CaseElse take the consecutive numbers 216, 217 and 218.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 216)]
      public static nonTerminalId NONTERM_Case
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Case;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Case
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True for tag 216. Any instance reporting 217 or 218 answers false here.
          return this.Tag == 216;
        }
      }

      /// <summary>
      /// Case 217, sitting between Case and CaseElse in both order and number.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 217)]
      public static nonTerminalId NONTERM_CaseSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_CaseSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_CaseSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // The literal 217 ties this check to the mapping on NONTERM_CaseSeq above.
          return this.Tag == 217;
        }
      }

      /// <summary>
      /// Case 218. The getter returns `_unique_NONTERM_CaseElse` unchanged.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 218)]
      public static nonTerminalId NONTERM_CaseElse
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_CaseElse;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_CaseElse
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tests for tag 218. For example, a CaseSeq value with Tag 217 returns false.
          return this.Tag == 218;
        }
      }

      /// <summary>
      /// Case 219. It is read the same way as every other accessor, with no arguments and no side
      /// effects in the getter.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 219)]
      public static nonTerminalId NONTERM_AssignOp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_AssignOp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_AssignOp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Only tag 219 selects AssignOp. Changing the number here alone would desynchronise it
          // from the mapping.
          return this.Tag == 219;
        }
      }

      /// <summary>
      /// Case 220. Exp and its atomic, literal, unary, binary, ternary and nary variants occupy 220
      /// through 227.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 220)]
      public static nonTerminalId NONTERM_Exp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_Exp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Exp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True for tag 220 only. An AtomicExp value at 221 is not counted as Exp by this test.
          return this.Tag == 220;
        }
      }

      /// <summary>
      /// Case 221. It shares the accessor pattern of the other cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 221)]
      public static nonTerminalId NONTERM_AtomicExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_AtomicExp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_AtomicExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Checks for 221. AnyAtomicExp at 222 is a separate case and fails this check.
          return this.Tag == 221;
        }
      }

      /// <summary>
      /// Case 222, numbered after AtomicExp.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 222)]
      public static nonTerminalId NONTERM_AnyAtomicExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_AnyAtomicExp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_AnyAtomicExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Matches tag 222 exactly. There is no range check, so related cases never satisfy it.
          return this.Tag == 222;
        }
      }

      /// <summary>
      /// Case 223. It returns the stored instance for LiteralExp.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 223)]
      public static nonTerminalId NONTERM_LiteralExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_LiteralExp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_LiteralExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares against 223, the value in the mapping on NONTERM_LiteralExp.
          return this.Tag == 223;
        }
      }

      /// <summary>
      /// Case 224. UnaryExp, BinaryExp and TernaryExp follow as 224, 225 and 226.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 224)]
      public static nonTerminalId NONTERM_UnaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_UnaryExp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_UnaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for tag 224. For example, Tag 225 gives false here and true for
          // IsNONTERM_BinaryExp.
          return this.Tag == 224;
        }
      }

      /// <summary>
      /// Case 225. Its Is check below compares against the same 225.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 225)]
      public static nonTerminalId NONTERM_BinaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_BinaryExp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_BinaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Exact match on 225, independent of how the instance was obtained.
          return this.Tag == 225;
        }
      }

      /// <summary>
      /// Case 226. The getter reads `_unique_NONTERM_TernaryExp` and returns it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 226)]
      public static nonTerminalId NONTERM_TernaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_NONTERM_TernaryExp;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_TernaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Matches tag 226. NaryExp's 227 falls outside this test.
          return this.Tag == 226;
        }
      }

      /// <summary>
      /// Case 227, the highest number in this range. Its accessor mirrors the others and uses
      /// mapping number 227.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 227)]
      public static nonTerminalId NONTERM_NaryExp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored NaryExp instance, so repeated reads give the same reference while
          // the field holds it.
          return _unique_NONTERM_NaryExp;
        }
      }
    }
  }
}
