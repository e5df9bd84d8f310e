/*
 * Exposes parser nonterminal kinds 101 through 126 as values of the nonTerminalId union: a static
 * property per kind and, for 101 to 125, an IsX test. Each static getter returns the instance held
 * in its matching _unique_ static field rather than building a new object, so repeated reads of
 * one kind yield the same reference. Each IsX property compares the instance's Tag with a
 * constant, and that constant must equal the case number in the CompilationMapping attribute on
 * the paired getter. Nothing here changes state; the fields and Tag are read only.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
      public sealed partial class nonTerminalId : global::System.IEquatable<nonTerminalId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Both debugger attributes keep the debugger from stepping into this getter and hide the
        /// property from variable views, so inspecting a nonTerminalId shows its own state rather
        /// than every case accessor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ActionChange
        {
          // The UnionCase flag with 101 tells FSharp.Core reflection that this getter produces
          // union case 101; tools that enumerate cases by number depend on this value matching the
          // Tag test in IsNONTERM_ActionChange.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 101)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // No instance is allocated here; the getter hands back whatever the static field
            // holds, so comparing two reads of NONTERM_ActionChange by reference gives true as
            // long as that field is not reassigned.
            return _unique_NONTERM_ActionChange;
          }
        }

        /// <summary>
        /// A cheap kind test that avoids a type check or pattern match: it reads the integer Tag
        /// and compares it against this case's number.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ActionChange
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: for the value returned by NONTERM_ActionChange, whose case number is 101,
            // this yields true; for NONTERM_ConcreteActionChange (102) it yields false. Changing
            // 101 here without changing the attribute above would make the test and reflection
            // disagree.
            return this.Tag == 101;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ConcreteActionChange
        {
          // Case numbers rise by one per kind in this file, from 101 up to 126; inserting a kind
          // between two existing ones means renumbering every later attribute and Tag constant in
          // step.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 102)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared instance for kind 102, the same way as the other getters here.
            return _unique_NONTERM_ConcreteActionChange;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ConcreteActionChange
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // True only when Tag is exactly 102, so an ActionChange value (101) does not count as
            // a ConcreteActionChange even though the names overlap.
            return this.Tag == 102;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageLayoutOpt
        {
          // Marks this getter as union case 103 for reflection; the number is the only link
          // between this property and IsNONTERM_PageLayoutOpt below.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 103)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageLayoutOpt;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageLayoutOpt
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: a value whose Tag is 103 gives true; a PageControlAreaSeq value, Tag 104,
            // gives false.
            return this.Tag == 103;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageControlAreaSeq
        {
          // Case 104 in the sequence; the value 104 is repeated in IsNONTERM_PageControlAreaSeq
          // and the two must stay equal.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 104)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageControlAreaSeq;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageControlAreaSeq
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // The test is an integer equality, so it costs the same for every case and does not
            // depend on reference identity of the shared instance.
            return this.Tag == 104;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageControlArea
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 105)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-105 instance; callers can compare it by reference or through
            // IsNONTERM_PageControlArea with the same outcome, assuming the field holds a value
            // whose Tag is 105.
            return _unique_NONTERM_PageControlArea;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageControlArea
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: for NONTERM_PageControlArea (105) this is true; for NONTERM_PageControlSeq
            // (106) and NONTERM_PageControl (107) it is false, since each kind has its own number.
            return this.Tag == 105;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageControlSeq
        {
          // Case 106; the getter and its Is test follow the same pattern as every other kind here,
          // so a change to one kind's pattern should be applied to all of them.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 106)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageControlSeq;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageControlSeq
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.Tag == 106;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageControl
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 107)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageControl;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageControl
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: Tag 107 gives true; Tag 108, the ConcretePageControl kind, gives false.
            return this.Tag == 107;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ConcretePageControl
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 108)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Hands back the shared instance for kind 108 without allocating.
            return _unique_NONTERM_ConcretePageControl;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ConcretePageControl
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.Tag == 108;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageGroupActions
        {
          // Marks this getter as union case 109; that number and the constant in
          // IsNONTERM_PageGroupActions must match.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 109)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageGroupActions;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageGroupActions
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // True only for Tag 109; the nearby kinds 110 to 113 are distinct numbers and all test
            // false here.
            return this.Tag == 109;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageActionsOpt
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 110)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-110 instance, the same way as the other getters.
            return _unique_NONTERM_PageActionsOpt;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageActionsOpt
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.Tag == 110;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageActionAreaSeq
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 111)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared instance for kind 111; the matching Is test below compares with
            // 111.
            return _unique_NONTERM_PageActionAreaSeq;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageActionAreaSeq
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: a PageActionAreaSeq value (111) gives true; a PageActionArea value (112)
            // gives false.
            return this.Tag == 111;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageActionArea
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 112)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageActionArea;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageActionArea
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Compares Tag with 112, the number given to NONTERM_PageActionArea by its
            // CompilationMapping attribute.
            return this.Tag == 112;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageActionSeq
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 113)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageActionSeq;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageActionSeq
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: Tag 113 gives true; the PageAction kind, Tag 114, gives false.
            return this.Tag == 113;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageAction
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 114)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-114 instance.
            return _unique_NONTERM_PageAction;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageAction
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.Tag == 114;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ConcretePageAction
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 115)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_ConcretePageAction;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ConcretePageAction
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // True only when Tag equals 115; a plain PageAction value (114) does not satisfy it.
            return this.Tag == 115;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageViewsOpt
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 116)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared instance for kind 116.
            return _unique_NONTERM_PageViewsOpt;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageViewsOpt
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: Tag 116 gives true; PageViewList (117) and PageView (118) give false.
            return this.Tag == 116;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageViewList
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 117)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_PageViewList;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageViewList
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Compares Tag with 117, the number in the attribute on the NONTERM_PageViewList
            // getter.
            return this.Tag == 117;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageView
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 118)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-118 instance; this is a separate object from the list kind
            // 117, even though the names are related.
            return _unique_NONTERM_PageView;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageView
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: for NONTERM_PageView this is true because its case number is 118; for
            // NONTERM_PageExtensionViewsOpt (119) it is false.
            return this.Tag == 118;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PageExtensionViewsOpt
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 119)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared instance for kind 119.
            return _unique_NONTERM_PageExtensionViewsOpt;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PageExtensionViewsOpt
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // True only for Tag 119; the extension view kind is numbered separately from
            // PageViewsOpt (116), so the two tests never agree.
            return this.Tag == 119;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ViewChangeSeq
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 120)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-120 instance.
            return _unique_NONTERM_ViewChangeSeq;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ViewChangeSeq
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: a ViewChangeSeq value (120) gives true; ViewChange (121) and
            // ConcreteViewChange (122) give false.
            return this.Tag == 120;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ViewChange
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 121)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_ViewChange;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ViewChange
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Compares Tag with 121, the number in the attribute on the NONTERM_ViewChange getter.
            return this.Tag == 121;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ConcreteViewChange
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 122)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return _unique_NONTERM_ConcreteViewChange;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ConcreteViewChange
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // True only for Tag 122, so a plain ViewChange value (121) is rejected.
            return this.Tag == 122;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Code
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 123)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared instance for kind 123.
            return _unique_NONTERM_Code;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Code
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: Tag 123 gives true; Members (124) and Member (125) give false.
            return this.Tag == 123;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Members
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 124)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-124 instance; Members and Member are separate kinds with
            // separate numbers.
            return _unique_NONTERM_Members;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Members
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Compares Tag with 124, the number in the attribute on the NONTERM_Members getter.
            return this.Tag == 124;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Member
        {
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 125)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared instance for kind 125.
            return _unique_NONTERM_Member;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Member
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Example: a Member value (125) gives true; a Members value (124) gives false, so the
            // singular and plural kinds are never confused.
            return this.Tag == 125;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_DeclarationIdentifierCommaList
        {
          // Marks this getter as union case 126, the highest number in this file; its number must
          // not collide with any other kind's number.
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 126)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the shared kind-126 instance, so repeated reads of
            // NONTERM_DeclarationIdentifierCommaList give the same reference.
            return _unique_NONTERM_DeclarationIdentifierCommaList;
          }
        }
      }

    }
}
