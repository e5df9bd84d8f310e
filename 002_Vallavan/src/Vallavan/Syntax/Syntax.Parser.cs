/*
 * Exposes a run of token identifiers on the sealed tokenId type nested in Parser, each as a shared
 * singleton value plus a tag test. For every case, a static getter returns one cached instance
 * from a matching _unique_ field, and an Is property checks an instance's Tag against a fixed
 * integer. The integer in each CompilationMapping attribute equals the number its Is property
 * compares with, so F# reflection and a direct Tag test agree on which case a token is. The Is
 * checks shown cover 98 to 123, with the case names running backwards through the alphabet as the
 * numbers rise. The type also declares plain and structural equality and ordering interfaces, so
 * tokens can be compared and sorted as well as matched.
 */
using System;
using System.Collections;
using System.Diagnostics;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    public sealed partial class tokenId : global::System.IEquatable<Parser.tokenId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Parser.tokenId>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Every property shown here carries this pair of attributes: it is hidden from debugger
      /// variable windows and treated as non-user code, but callers use it normally.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_SEPARATOR
      {
        // The getter carries its own DebuggerNonUserCode, so stepping into the property skips its
        // one-line body.
        [DebuggerNonUserCode]
        get
        {
          // SEPARATOR is 98, one below SCHEMA's 99, which keeps the reverse alphabetical run of
          // numbers unbroken.
          return Tag == 98;
        }
      }

      #region TOKEN_T_SCHEMA (constant unique object)
      /// <summary>
      /// The second attribute argument, 99, is the case index that F# reflection reports, and it
      /// must stay equal to the value IsTOKEN_T_SCHEMA compares with.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 99)]
      public static Parser.tokenId TOKEN_T_SCHEMA
      {
        [DebuggerNonUserCode]
        get
        {
          // No object is built per read: each call hands back the instance held in the static
          // field, so two reads give the same reference.
          return _unique_TOKEN_T_SCHEMA;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_SCHEMA
      {
        [DebuggerNonUserCode]
        get
        {
          // A SCHEMA token has Tag 99, so this is true for it and false for SEPARATOR at 98 or
          // REQUESTPAGE at 100.
          return Tag == 99;
        }
      }
      #region TOKEN_T_REQUESTPAGE (constant unique object)
      /// <summary>
      /// REQUESTPAGE sorts just after SCHEMA in descending name order, so it takes the next index
      /// up, 100.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 100)]
      public static Parser.tokenId TOKEN_T_REQUESTPAGE
      {
        [DebuggerNonUserCode]
        get
        {
          // This is the same shared-instance pattern as SCHEMA, and Tag on the returned object
          // reads 100.
          return _unique_TOKEN_T_REQUESTPAGE;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_REQUESTPAGE
      {
        [DebuggerNonUserCode]
        get
        {
          // This matches only tag 100, the number given to REQUESTPAGE in the mapping attribute
          // above.
          return Tag == 100;
        }
      }
      #region TOKEN_T_REPORTEXTENSION (constant unique object)
      /// <summary>
      /// REPORTEXTENSION gets 101 and comes before REPORT at 102, because in descending order a
      /// longer name that starts with another name sorts first.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 101)]
      public static Parser.tokenId TOKEN_T_REPORTEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_REPORTEXTENSION;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_REPORTEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          // The test is exact equality on 101, so a REPORT token at 102 fails it even though its
          // name is a prefix of this one.
          return Tag == 101;
        }
      }
      #region TOKEN_T_REPORT (constant unique object)
      /// <summary>
      /// Index 102 follows REPORTEXTENSION's 101, and the Is check below must use the same value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 102)]
      public static Parser.tokenId TOKEN_T_REPORT
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_REPORT;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_REPORT
      {
        [DebuggerNonUserCode]
        get
        {
          // Equality on 102 alone means no prefix or range test links REPORT with REPORTEXTENSION.
          return Tag == 102;
        }
      }
      #region TOKEN_T_REPEATER (constant unique object)
      /// <summary>
      /// REPEATER takes 103, ahead of REPEAT at 104, following the same longer-name-first pattern
      /// as REPORTEXTENSION and REPORT.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 103)]
      public static Parser.tokenId TOKEN_T_REPEATER
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_REPEATER;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_REPEATER
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true for tag 103 only, so a REPEAT token at 104 gives false here.
          return Tag == 103;
        }
      }
      #region TOKEN_T_REPEAT (constant unique object)
      /// <summary>
      /// Index 104 is one past REPEATER, and IsTOKEN_T_REPEAT must compare with the same number.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 104)]
      public static Parser.tokenId TOKEN_T_REPEAT
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_REPEAT;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_REPEAT
      {
        [DebuggerNonUserCode]
        get
        {
          // Changing 104 here without changing the attribute above would make reflection and this
          // test disagree about REPEAT tokens.
          return Tag == 104;
        }
      }
      #region TOKEN_T_RENDERING (constant unique object)
      /// <summary>
      /// RENDERING sits at 105, after REPEAT and before RECORD in the descending name order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 105)]
      public static Parser.tokenId TOKEN_T_RENDERING
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_RENDERING;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_RENDERING
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true only when Tag is 105.
          return Tag == 105;
        }
      }
      #region TOKEN_T_RECORD (constant unique object)
      /// <summary>
      /// RECORD takes 106 and is the last R name in the run.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 106)]
      public static Parser.tokenId TOKEN_T_RECORD
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_RECORD;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_RECORD
      {
        [DebuggerNonUserCode]
        get
        {
          // A RECORD token has Tag 106, so this returns true for it and false for its neighbours
          // at 105 and 107.
          return Tag == 106;
        }
      }
      #region TOKEN_T_QUERY (constant unique object)
      /// <summary>
      /// QUERY is 107, the only Q name, placed between RECORD and the first P name.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 107)]
      public static Parser.tokenId TOKEN_T_QUERY
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_QUERY;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_QUERY
      {
        [DebuggerNonUserCode]
        get
        {
          // This compares with 107, the index given to QUERY in its mapping attribute.
          return Tag == 107;
        }
      }
      #region TOKEN_T_PROTECTED (constant unique object)
      /// <summary>
      /// PROTECTED takes 108 and opens the P names, which span 108 to 117.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 108)]
      public static Parser.tokenId TOKEN_T_PROTECTED
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PROTECTED;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PROTECTED
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true for 108 only.
          return Tag == 108;
        }
      }
      #region TOKEN_T_PROFILEEXTENSION (constant unique object)
      /// <summary>
      /// PROFILEEXTENSION gets 109, before PROFILE at 110, again putting the longer prefixed name
      /// first.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 109)]
      public static Parser.tokenId TOKEN_T_PROFILEEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PROFILEEXTENSION;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PROFILEEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          // The check is exact on 109, so a PROFILE token gives false even though the names share
          // a prefix.
          return Tag == 109;
        }
      }
      #region TOKEN_T_PROFILE (constant unique object)
      /// <summary>
      /// PROFILE's index is 110, one past PROFILEEXTENSION.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 110)]
      public static Parser.tokenId TOKEN_T_PROFILE
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PROFILE;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PROFILE
      {
        [DebuggerNonUserCode]
        get
        {
          // This matches 110 alone, which keeps it distinct from PROFILEEXTENSION at 109.
          return Tag == 110;
        }
      }
      #region TOKEN_T_PROCEDURE (constant unique object)
      /// <summary>
      /// PROCEDURE takes 111 and sorts after PROFILE, since in descending order PROF comes before
      /// PROC.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 111)]
      public static Parser.tokenId TOKEN_T_PROCEDURE
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PROCEDURE;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PROCEDURE
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true only when Tag is 111.
          return Tag == 111;
        }
      }
      #region TOKEN_T_PERMISSIONSETEXTENSION (constant unique object)
      /// <summary>
      /// PERMISSIONSETEXTENSION gets 112 and comes ahead of PERMISSIONSET at 113, following the
      /// same prefix rule.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 112)]
      public static Parser.tokenId TOKEN_T_PERMISSIONSETEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PERMISSIONSETEXTENSION;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PERMISSIONSETEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          // Tag 112 only, so a PERMISSIONSET token at 113 gives false.
          return Tag == 112;
        }
      }
      #region TOKEN_T_PERMISSIONSET (constant unique object)
      /// <summary>
      /// PERMISSIONSET is 113, and IsTOKEN_T_PERMISSIONSET must carry the same number.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 113)]
      public static Parser.tokenId TOKEN_T_PERMISSIONSET
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PERMISSIONSET;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PERMISSIONSET
      {
        [DebuggerNonUserCode]
        get
        {
          // This matches 113 exactly, with no test shared with the extension case at 112.
          return Tag == 113;
        }
      }
      #region TOKEN_T_PART (constant unique object)
      /// <summary>
      /// PART takes 114, placed before the PAGE family because PAR sorts above PAG in descending
      /// order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 114)]
      public static Parser.tokenId TOKEN_T_PART
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PART;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PART
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true for tag 114 only.
          return Tag == 114;
        }
      }
      #region TOKEN_T_PAGEEXTENSION (constant unique object)
      /// <summary>
      /// In the PAGE family, PAGEEXTENSION is 115, PAGECUSTOMIZATION 116 and PAGE 117: E sorts
      /// above C in descending order, and both longer names come before their shared prefix.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 115)]
      public static Parser.tokenId TOKEN_T_PAGEEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PAGEEXTENSION;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PAGEEXTENSION
      {
        [DebuggerNonUserCode]
        get
        {
          // This compares with 115, so PAGECUSTOMIZATION and PAGE tokens give false.
          return Tag == 115;
        }
      }
      #region TOKEN_T_PAGECUSTOMIZATION (constant unique object)
      /// <summary>
      /// PAGECUSTOMIZATION's index is 116, between its two PAGE siblings.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 116)]
      public static Parser.tokenId TOKEN_T_PAGECUSTOMIZATION
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PAGECUSTOMIZATION;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PAGECUSTOMIZATION
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true only at 116.
          return Tag == 116;
        }
      }
      #region TOKEN_T_PAGE (constant unique object)
      /// <summary>
      /// PAGE takes 117, closing the P names.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 117)]
      public static Parser.tokenId TOKEN_T_PAGE
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_PAGE;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_PAGE
      {
        [DebuggerNonUserCode]
        get
        {
          // The check is exact on 117, so neither PAGE extension case at 115 or 116 matches.
          return Tag == 117;
        }
      }
      #region TOKEN_T_ORDER (constant unique object)
      /// <summary>
      /// ORDER is 118 and opens the O names, which span 118 to 121.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 118)]
      public static Parser.tokenId TOKEN_T_ORDER
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ORDER;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ORDER
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true only when Tag is 118.
          return Tag == 118;
        }
      }
      #region TOKEN_T_OR (constant unique object)
      /// <summary>
      /// OR takes 119, after ORDER, because OR is a prefix of ORDER and the shorter name sorts
      /// later.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 119)]
      public static Parser.tokenId TOKEN_T_OR
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_OR;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_OR
      {
        [DebuggerNonUserCode]
        get
        {
          // The test is equality on 119, so an ORDER token at 118 gives false here.
          return Tag == 119;
        }
      }
      #region TOKEN_T_OPTION (constant unique object)
      /// <summary>
      /// OPTION is 120, after OR, since R sorts above P in descending order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 120)]
      public static Parser.tokenId TOKEN_T_OPTION
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_OPTION;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_OPTION
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true for 120 only.
          return Tag == 120;
        }
      }
      #region TOKEN_T_OF (constant unique object)
      /// <summary>
      /// OF takes 121 and closes the O names.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 121)]
      public static Parser.tokenId TOKEN_T_OF
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_OF;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_OF
      {
        [DebuggerNonUserCode]
        get
        {
          // This compares with 121, the number in OF's mapping attribute.
          return Tag == 121;
        }
      }
      #region TOKEN_T_NOT (constant unique object)
      /// <summary>
      /// NOT is 122, ahead of NAMESPACE because O sorts above A in descending order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 122)]
      public static Parser.tokenId TOKEN_T_NOT
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_NOT;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_NOT
      {
        [DebuggerNonUserCode]
        get
        {
          // This is true only when Tag is 122.
          return Tag == 122;
        }
      }
      #region TOKEN_T_NAMESPACE (constant unique object)
      /// <summary>
      /// NAMESPACE holds 123, the highest index among the cases shown.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)8, 123)]
      public static Parser.tokenId TOKEN_T_NAMESPACE
      {
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_NAMESPACE;
        }
      }
      #endregion
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_NAMESPACE
      {
        [DebuggerNonUserCode]
        get
        {
          // This is the last Is check in the run; any further case needs an index not used by any
          // existing Is property, set in both its attribute and its check.
          return Tag == 123;
        }
      }
    }
  }
}
