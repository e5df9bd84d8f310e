/*
 * Defines cases 76 through 100 of the parser's nonTerminalId union, a sealed partial class that
 * declares equality and ordering interfaces, each case named for a grammar nonterminal with a
 * NONTERM_ prefix. Every case adds a pair of members: a static property that returns the instance
 * kept in a matching static field, and an instance property that reports whether a value's Tag
 * equals that case's number. The UnionCase index given to CompilationMapping on each static
 * property is the same constant its Is-property compares against, so the two must be changed
 * together. None of these members writes any state, so they can be read in any order and from any
 * caller.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using FSharp.Text.Lexing;
using FSharp.Text.Parsing;
using Parser = global::Vallavan.Syntax.Parser;

#nullable disable warnings

namespace Vallavan.Syntax {
  public static partial class Parser {
    public sealed partial class nonTerminalId : global::System.IEquatable<nonTerminalId>, global::System.Collections.IStructuralEquatable, IComparable<nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Case 76, the first index in this run. The CompilationMapping attribute from FSharp.Core
      /// tags the property as a union case with that index, which is how FSharp.Reflection matches
      /// it to its case. DebuggerBrowsable set to Never hides the property from debugger variable
      /// windows.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 76)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportDataItems
      {
        // The accessor carries DebuggerNonUserCode as well as the property, so the debugger steps
        // over the getter body instead of stopping inside it.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Reads a static field and allocates nothing, so every read returns whatever object that
          // field currently holds.
          return Parser.nonTerminalId._unique_NONTERM_ReportDataItems;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportDataItems
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only when Tag is exactly 76. A value taken from NONTERM_ReportDataItem has Tag
          // 77, so it gives false here even though the names differ by one letter.
          return this.Tag == 76;
        }
      }

      /// <summary>
      /// Case 77. Indices in this run go up by exactly one per case, from 76 at the top to 100 at
      /// the bottom, with no gaps.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 77)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportDataItem
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-77 instance. Two reads of this property yield the same
          // reference as long as the field is unchanged.
          return Parser.nonTerminalId._unique_NONTERM_ReportDataItem;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportDataItem
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares against 77, the same index as the attribute on NONTERM_ReportDataItem. If
          // only one of the two numbers changed, this test would report on a neighbouring case
          // instead.
          return this.Tag == 77;
        }
      }

      /// <summary>
      /// Case 78, placed between the data item cases and the element sequence cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 78)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportColumn
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Hands back the stored case-78 object rather than building a new one per call.
          return Parser.nonTerminalId._unique_NONTERM_ReportColumn;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportColumn
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // The test uses Tag rather than a reference comparison with NONTERM_ReportColumn. It
          // therefore holds for any value whose Tag is 78, not only for the object stored in the
          // field.
          return this.Tag == 78;
        }
      }

      /// <summary>
      /// Case 79, one index after ReportColumn. Each case's number appears in two places, the
      /// attribute here and the comparison in IsNONTERM_ReportDataItemElementSeq.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 79)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportDataItemElementSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-79 instance, so reading it costs one field load.
          return Parser.nonTerminalId._unique_NONTERM_ReportDataItemElementSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportDataItemElementSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Worked example: NONTERM_ReportDataItemElementSeq has index 79, so its Tag is 79 and
          // this returns true. NONTERM_ReportDataItemElement, at 80, returns false.
          return this.Tag == 79;
        }
      }

      /// <summary>
      /// Case 80, the singular element directly after the element sequence at 79.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 80)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportDataItemElement
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-80 object.
          return Parser.nonTerminalId._unique_NONTERM_ReportDataItemElement;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportDataItemElement
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for Tag 80. Any other value in the union, including those from other parts
          // of this partial class, yields false.
          return this.Tag == 80;
        }
      }

      /// <summary>
      /// Case 81. The attribute value must stay unique across the whole union, so inserting a case
      /// here would shift every later index in this run.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 81)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportElement
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-81 instance without allocating.
          return Parser.nonTerminalId._unique_NONTERM_ReportElement;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportElement
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares Tag with 81, the index declared in the attribute on NONTERM_ReportElement.
          return this.Tag == 81;
        }
      }

      /// <summary>
      /// Case 82, the first of the cases in this run whose name ends in Opt.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 82)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_RequestPageOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-82 object. The property has no setter, so callers cannot
          // replace the instance through it.
          return Parser.nonTerminalId._unique_NONTERM_RequestPageOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_RequestPageOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True when Tag is 82. For example, a value from NONTERM_RenderingOpt has Tag 83 and
          // returns false.
          return this.Tag == 82;
        }
      }

      /// <summary>
      /// Case 83, one index after RequestPageOpt.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 83)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_RenderingOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-83 instance.
          return Parser.nonTerminalId._unique_NONTERM_RenderingOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_RenderingOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Checks Tag against 83. As with every Is-property here, it reads only Tag and never the
          // stored static field.
          return this.Tag == 83;
        }
      }

      /// <summary>
      /// Case 84, the layout sequence, immediately followed by the single layout case at 85.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 84)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportLayoutSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-84 object.
          return Parser.nonTerminalId._unique_NONTERM_ReportLayoutSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportLayoutSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for Tag 84, keeping the sequence case distinct from NONTERM_ReportLayout at
          // 85.
          return this.Tag == 84;
        }
      }

      /// <summary>
      /// Case 85.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 85)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportLayout
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-85 instance.
          return Parser.nonTerminalId._unique_NONTERM_ReportLayout;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportLayout
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares with 85, the index on NONTERM_ReportLayout's attribute. The two must agree
          // for reflection and this test to describe the same case.
          return this.Tag == 85;
        }
      }

      /// <summary>
      /// Case 86.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 86)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_LabelsOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-86 object.
          return Parser.nonTerminalId._unique_NONTERM_LabelsOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_LabelsOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True when Tag equals 86, and false for every other case in the union.
          return this.Tag == 86;
        }
      }

      /// <summary>
      /// Case 87, the label sequence. The single label case follows at 88, mirroring the
      /// sequence-then-item order used for layouts at 84 and 85.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 87)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportLabelSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-87 instance.
          return Parser.nonTerminalId._unique_NONTERM_ReportLabelSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportLabelSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tests Tag against 87. A value from NONTERM_ReportLabel, whose Tag is 88, gives false.
          return this.Tag == 87;
        }
      }

      /// <summary>
      /// Case 88, the last of the label-related cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 88)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportLabel
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-88 object.
          return Parser.nonTerminalId._unique_NONTERM_ReportLabel;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportLabel
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for Tag 88.
          return this.Tag == 88;
        }
      }

      /// <summary>
      /// Case 89, which starts a group of four data-set cases running from 89 to 92.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 89)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_DataSetChangesOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-89 instance.
          return Parser.nonTerminalId._unique_NONTERM_DataSetChangesOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_DataSetChangesOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares Tag with 89, the index declared just above NONTERM_DataSetChangesOpt.
          return this.Tag == 89;
        }
      }

      /// <summary>
      /// Case 90, the data-set change sequence.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 90)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_DataSetChangeSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-90 object.
          return Parser.nonTerminalId._unique_NONTERM_DataSetChangeSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_DataSetChangeSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True when Tag is 90. NONTERM_DataSetChange at 91 and NONTERM_ConcreteDataSetChange at
          // 92 both give false.
          return this.Tag == 90;
        }
      }

      /// <summary>
      /// Case 91.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 91)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_DataSetChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-91 instance.
          return Parser.nonTerminalId._unique_NONTERM_DataSetChange;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_DataSetChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Checks for Tag 91 exactly.
          return this.Tag == 91;
        }
      }

      /// <summary>
      /// Case 92, closing the data-set group.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 92)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ConcreteDataSetChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-92 object.
          return Parser.nonTerminalId._unique_NONTERM_ConcreteDataSetChange;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ConcreteDataSetChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only when Tag equals 92.
          return this.Tag == 92;
        }
      }

      /// <summary>
      /// Case 93. The plural name comes after the singular NONTERM_ReportColumn at 78, so related
      /// names are not kept at adjacent indices.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 93)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ReportColumns
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-93 instance.
          return Parser.nonTerminalId._unique_NONTERM_ReportColumns;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReportColumns
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares with 93. A value from NONTERM_ReportColumn has Tag 78 and does not match.
          return this.Tag == 93;
        }
      }

      /// <summary>
      /// Case 94, the start of the extension-related cases that run to the end of this file.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 94)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_RequestPageExtensionOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-94 object.
          return Parser.nonTerminalId._unique_NONTERM_RequestPageExtensionOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_RequestPageExtensionOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for Tag 94.
          return this.Tag == 94;
        }
      }

      /// <summary>
      /// Case 95.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 95)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_PageExtensionLayoutOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-95 instance.
          return Parser.nonTerminalId._unique_NONTERM_PageExtensionLayoutOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageExtensionLayoutOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tests Tag against 95, the index on NONTERM_PageExtensionLayoutOpt's attribute.
          return this.Tag == 95;
        }
      }

      /// <summary>
      /// Case 96, a control change sequence followed by the single control change at 97 and its
      /// concrete form at 98.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 96)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ControlChangeSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-96 object.
          return Parser.nonTerminalId._unique_NONTERM_ControlChangeSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ControlChangeSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True when Tag is 96, and false for NONTERM_ControlChange at 97.
          return this.Tag == 96;
        }
      }

      /// <summary>
      /// Case 97.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 97)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ControlChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-97 instance.
          return Parser.nonTerminalId._unique_NONTERM_ControlChange;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ControlChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Compares Tag with 97 exactly.
          return this.Tag == 97;
        }
      }

      /// <summary>
      /// Case 98, the same concrete-after-general pattern used by data-set changes at 91 and 92.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 98)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ConcreteControlChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-98 object.
          return Parser.nonTerminalId._unique_NONTERM_ConcreteControlChange;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ConcreteControlChange
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only for Tag 98.
          return this.Tag == 98;
        }
      }

      /// <summary>
      /// Case 99.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 99)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_PageExtensionActionsOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-99 instance.
          return Parser.nonTerminalId._unique_NONTERM_PageExtensionActionsOpt;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageExtensionActionsOpt
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Checks for Tag 99, the index on the attribute of NONTERM_PageExtensionActionsOpt.
          return this.Tag == 99;
        }
      }

      /// <summary>
      /// Case 100, the highest index in this run. The attribute and IsNONTERM_ActionChangeSeq both
      /// rely on that value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 100)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Parser.nonTerminalId NONTERM_ActionChangeSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Returns the stored case-100 object, like every other static case property here.
          return Parser.nonTerminalId._unique_NONTERM_ActionChangeSeq;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ActionChangeSeq
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only when Tag is 100. Any value with Tag 76 through 99 from this file returns
          // false.
          return this.Tag == 100;
        }
      }
    }
  }
}
