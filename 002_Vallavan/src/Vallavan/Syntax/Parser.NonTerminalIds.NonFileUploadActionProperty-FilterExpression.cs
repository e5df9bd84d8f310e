/*
 * Defines twenty-five named values of the nonTerminalId type, numbered 177 through 201, each
 * paired with a boolean test. Each static accessor returns the instance already held in its
 * matching _unique_ field instead of building a new one. The paired Is property decides membership
 * only by comparing the instance's Tag with that same number. A value taken from an accessor and a
 * later test on it agree only because both use one shared number, and no other state is read on
 * either path. The FSharp.Core import supplies the CompilationMapping attribute that records each
 * accessor's union case index.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    public sealed partial class nonTerminalId : global::System.IEquatable<global::Vallavan.Syntax.Parser.nonTerminalId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Syntax.Parser.nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// DebuggerBrowsable Never keeps this static member out of the debugger's variable windows,
      /// so inspecting a nonTerminalId does not list every named case beside its real data.
      /// DebuggerNonUserCode lets Just My Code step over the getter instead of into it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_NonFileUploadActionProperty
      {
        // CompilationMapping with SourceConstructFlags.UnionCase and 177 tells FSharp.Core
        // reflection that this getter stands for union case 177.
        // IsNONTERM_NonFileUploadActionProperty tests Tag against the same 177, so the two numbers
        // have to change together or reflection and the tag test would name different cases.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 177)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored field and never calls a constructor, so two reads give the same
          // reference as long as that field is unchanged, and no allocation happens per read.
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_NonFileUploadActionProperty;
        }
      }

      /// <summary>
      /// The tag test is hidden from debugger browsing just like the accessor, so neither member
      /// clutters the locals view when a value of this type is inspected.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_NonFileUploadActionProperty
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Exact equality, not a range: an instance whose Tag is 177 gives true, and one whose
          // Tag is 178, the sequence case just below, gives false.
          return this.Tag == 177;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_NonFileUploadActionPropertySeq
      {
        // Case 178 follows 177 with no gap; the indices in this file run consecutively from 177 to
        // 201, one accessor and one test per index.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 178)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Like the accessor above, this hands back its own _unique_ field, so the single-item
          // case and the sequence case are distinct instances distinguished by their Tag values.
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_NonFileUploadActionPropertySeq;
        }
      }

      /// <summary>
      /// Reads nothing but Tag and has no side effects, so it can be evaluated freely, including
      /// from a debugger watch, even though it is hidden from the browse list.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_NonFileUploadActionPropertySeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for Tag 178. The single-item case uses 177, so the two are told apart by Tag
          // alone and never by comparing name text.
          return this.Tag == 178;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_NonTypeNonFileUploadActionProperty
      {
        // Index 179 belongs to the NonType variant. The attribute here and the Is test below both
        // use 179.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 179)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the pre-built instance for case 179 unchanged; nothing about the call site or
          // caller affects which object comes back.
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_NonTypeNonFileUploadActionProperty;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_NonTypeNonFileUploadActionProperty
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 179 gives true. Tags 177 and 178, the two neighbouring cases with similar names,
          // both give false because only the single number 179 is accepted.
          return this.Tag == 179;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_BooleanLiteral
      {
        // Case 180. Like every accessor in this file it takes no arguments, so the caller cannot
        // pass any per-call data into the value it receives.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 180)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Yields the case 180 instance from its field. Reading it repeatedly is as cheap as a
          // static field load.
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_BooleanLiteral;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_BooleanLiteral
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // An instance with Tag 180 answers true. Because Tag is an integer compared with ==,
          // this path involves no string or name lookup.
          return this.Tag == 180;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OrderByExpressionCommaList
      {
        // Case 181 begins a run of three consecutive indices, 181 to 183, whose names all start
        // with OrderByExpression.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 181)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Hands back the stored case 181 instance; the OrEmpty variant below has its own
          // separate field.
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OrderByExpressionCommaList;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_OrderByExpressionCommaList
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True for Tag 181 only. The OrEmpty variant at 182 is a separate case, so code that
          // accepts both has to test both properties or compare Tag against each number.
          return this.Tag == 181;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OrderByExpressionCommaListOrEmpty
      {
        // Index 182, one above the plain comma list case, recorded in the attribute and repeated
        // in the test below.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 182)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OrderByExpressionCommaListOrEmpty;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_OrderByExpressionCommaListOrEmpty
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Worked case: for an instance with Tag 182 this returns true, while
          // IsNONTERM_OrderByExpressionCommaList, which checks 181, returns false for the same
          // instance.
          return this.Tag == 182;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OrderByExpression
      {
        // Case 183 closes the OrderByExpression run; its attribute index and the tag test below
        // both use 183.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 183)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OrderByExpression;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_OrderByExpression
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 183 gives true. An instance tagged 181 or 182, despite the shared name prefix,
          // gives false.
          return this.Tag == 183;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ViewExpression
      {
        // Case 184. The getter attribute and IsNONTERM_ViewExpression keep 184 in step.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 184)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ViewExpression;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_ViewExpression
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Only Tag 184 passes. Every other index from 177 to 201 defined here fails this check.
          return this.Tag == 184;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Sorting
      {
        // Case 185, with the same accessor pattern: attribute index, then a return of the matching
        // stored field.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 185)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Sorting;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_Sorting
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 185 gives true. The test does not look at any sub-value, only at which case the
          // instance is.
          return this.Tag == 185;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OrderOpt
      {
        // Case 186. The Opt suffix in the name plays no part in the code; the value is fixed like
        // every other case.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 186)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OrderOpt;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_OrderOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 186 gives true. Whether anything optional was present elsewhere cannot change this
          // answer, since only the case number is compared.
          return this.Tag == 186;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_SortDirection
      {
        // Case 187, numbered directly after the Opt case at 186.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 187)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_SortDirection;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_SortDirection
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 187 gives true, and 186 gives false.
          return this.Tag == 187;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_DecimalPlaces
      {
        // Case 188. Its attribute index of 188 is the case index, not a count or setting of any
        // kind.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 188)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_DecimalPlaces;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_DecimalPlaces
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 188 gives true. The compared number is fixed at 188 and never depends on input, so
          // it does not vary with any parsed digit count.
          return this.Tag == 188;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_LiteralPropertyValue
      {
        // Case 189, the single-value case that precedes its comma list variant at 190.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 189)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_LiteralPropertyValue;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_LiteralPropertyValue
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 189 gives true. An instance of the comma list case at 190 fails here even though
          // the names share a prefix.
          return this.Tag == 189;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_LiteralPropertyValueCommaList
      {
        // Case 190. The attribute and the Is test below agree on 190.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 190)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_LiteralPropertyValueCommaList;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_LiteralPropertyValueCommaList
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 190 for the comma list; the single value case at 189 fails this test, so callers
          // handling both must check both.
          return this.Tag == 190;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Permissions
      {
        // Case 191. Permissions and Permission just below differ by one letter in the name but by
        // one in Tag.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 191)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Permissions;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_Permissions
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Checks Tag == 191, so it never matches the singular case at 192; the plural and
          // singular names cannot be confused at this level.
          return this.Tag == 191;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Permission
      {
        // Case 192, the singular counterpart of 191.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 192)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Permission;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_Permission
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 192 gives true; Tag 191 gives false.
          return this.Tag == 192;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_TableRelations
      {
        // Case 193, again a plural name directly followed by its singular form at 194.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 193)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_TableRelations;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_TableRelations
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 193 gives true. The singular case at 194 is excluded by the exact comparison.
          return this.Tag == 193;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_TableRelation
      {
        // Case 194, the singular form following TableRelations at 193.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 194)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_TableRelation;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_TableRelation
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 194 gives true; 193 gives false.
          return this.Tag == 194;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_IfCondition
      {
        // Case 195. The OrNothing variant that follows at 196 is a separate case, not a flag on
        // this one.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 195)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_IfCondition;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_IfCondition
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 195 gives true. An instance of IfConditionOrNothing, tagged 196, gives false here.
          return this.Tag == 195;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_IfConditionOrNothing
      {
        // Case 196, one above IfCondition.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 196)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_IfConditionOrNothing;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_IfConditionOrNothing
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 196 gives true. Code that treats both IfCondition forms alike has to accept 195
          // and 196 explicitly.
          return this.Tag == 196;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Conditions
      {
        // Case 197 starts the run of condition-named indices that continues through 200.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 197)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Conditions;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_Conditions
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 197 gives true; the comma list at 198 and the single condition at 199 give false.
          return this.Tag == 197;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ConditionCommaList
      {
        // Case 198, sitting between Conditions at 197 and Condition at 199.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 198)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ConditionCommaList;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_ConditionCommaList
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 198 gives true. Neighbouring condition cases are excluded because only this one
          // number is accepted.
          return this.Tag == 198;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Condition
      {
        // Case 199, the singular condition entry.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 199)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Condition;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_Condition
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 199 gives true; 197, 198 and 200 all give false despite the shared Condition
          // prefix.
          return this.Tag == 199;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ConditionExpression
      {
        // Case 200, the last of the condition-named indices.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 200)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ConditionExpression;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_ConditionExpression
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 200 gives true. The test is the same single integer comparison used by every Is
          // property in this file.
          return this.Tag == 200;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_FilterExpression
      {
        // Case 201 is the highest index in this file. Its attribute and IsNONTERM_FilterExpression
        // both use 201.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 201)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case 201 instance. As with the other accessors, repeated reads do
          // not construct new objects.
          return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_FilterExpression;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsNONTERM_FilterExpression
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tag 201 gives true. Because 177 to 201 is the whole run tested here, an instance
          // tagged 176 or 202 makes every Is property in this file return false.
          return this.Tag == 201;
        }
      }
    }
  }
}
