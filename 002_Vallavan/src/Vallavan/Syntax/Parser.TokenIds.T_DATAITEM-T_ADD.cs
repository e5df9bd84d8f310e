/*
 * Supplies one block of tokenId values, numbered 175 through 200. Each has a static property that
 * returns a value held in a _unique_ field. Numbers 175 to 199 also have an Is property that
 * classifies an existing value by comparing its Tag with the same number. Each getter carries an
 * FSharp.Core CompilationMapping attribute that names it a union case with that number, so F#
 * reflection and the Is tests agree only while the two numbers stay equal. All members are hidden
 * from debugger variable views and stepped over as non-user code.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    public sealed partial class tokenId : IEquatable<tokenId>, global::System.Collections.IStructuralEquatable, IComparable<tokenId>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// DebuggerBrowsable Never keeps this static property out of the debugger's expanded views of
      /// tokenId, which would otherwise list every token case; a watch expression can still name it
      /// directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_DATAITEM
      {
        // Marks this getter as union case 175 for F# reflection; the number must match the one
        // IsTOKEN_T_DATAITEM compares against, or reflection and the Is test would classify the
        // same value differently.
        [CompilationMapping(SourceConstructFlags.UnionCase, 175)]
        [DebuggerNonUserCode]
        get
        {
          // Reads the stored field rather than constructing an object, so each call returns
          // whatever _unique_TOKEN_T_DATAITEM holds at that moment.
          return _unique_TOKEN_T_DATAITEM;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_DATAITEM
      {
        // DebuggerNonUserCode on the accessor lets Just My Code stepping pass over it, so stepping
        // through a caller's condition does not stop inside this one-line test.
        [DebuggerNonUserCode]
        get
        {
          // Tests the tag number, not the reference, so the result depends on Tag alone: a value
          // tagged 175 gives true, while one tagged 176 (TOKEN_T_CUSTOMIZES) gives false.
          return Tag == 175;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CUSTOMIZES
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 176)]
        [DebuggerNonUserCode]
        get
        {
          // Like every getter here, this one only reads a field: it has no side effects and takes
          // no lock.
          return _unique_TOKEN_T_CUSTOMIZES;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CUSTOMIZES
      {
        [DebuggerNonUserCode]
        get
        {
          // Reading Tag is an instance access, so calling IsTOKEN_T_CUSTOMIZES through a null
          // tokenId reference throws NullReferenceException before the comparison runs.
          return Tag == 176;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CUSTOMACTION
      {
        // Number 177 follows CUSTOMIZES at 176 and precedes CUEGROUP at 178; the attribute numbers
        // in this block rise by exactly one from each case to the next.
        [CompilationMapping(SourceConstructFlags.UnionCase, 177)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CUSTOMACTION;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CUSTOMACTION
      {
        [DebuggerNonUserCode]
        get
        {
          // Example: a value tagged 177 is true here and false on IsTOKEN_T_CUSTOMIZES (176) and
          // IsTOKEN_T_CUEGROUP (178), because each Is property compares with one distinct number.
          return Tag == 177;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CUEGROUP
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 178)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CUEGROUP;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CUEGROUP
      {
        [DebuggerNonUserCode]
        get
        {
          // The numbers 175 through 199 tested by the Is properties are all different, so at most
          // one of them can be true for any single value; a value tagged 178 answers true only
          // here.
          return Tag == 178;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_COUNT
      {
        // TOKEN_T_COUNT is case 179, the fifth number in this block counting from 175.
        [CompilationMapping(SourceConstructFlags.UnionCase, 179)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_COUNT;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_COUNT
      {
        [DebuggerNonUserCode]
        get
        {
          // Example: Tag 179 passes this test, while Tag 0 or any number outside 175 to 199 fails
          // every Is property in this block.
          return Tag == 179;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CONTROLADDIN
      {
        // The 180 in this attribute must change together with the 180 in IsTOKEN_T_CONTROLADDIN if
        // either is ever renumbered.
        [CompilationMapping(SourceConstructFlags.UnionCase, 180)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CONTROLADDIN;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CONTROLADDIN
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 180;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CONST
      {
        // TOKEN_T_CONST takes number 181 in the attribute, and IsTOKEN_T_CONST compares Tag with
        // that same 181.
        [CompilationMapping(SourceConstructFlags.UnionCase, 181)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CONST;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CONST
      {
        [DebuggerNonUserCode]
        get
        {
          // A single integer equality, with no branching on any other case, so the cost is the
          // same whichever tag the value carries.
          return Tag == 181;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_COLUMN
      {
        // Case 182; the getter and its Is property share the suffix TOKEN_T_COLUMN, which is how
        // each pair is matched in this block.
        [CompilationMapping(SourceConstructFlags.UnionCase, 182)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_COLUMN;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_COLUMN
      {
        [DebuggerNonUserCode]
        get
        {
          // Example: Tag 182 gives true, while Tag 183, the number of TOKEN_T_CODEUNIT just below,
          // gives false.
          return Tag == 182;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CODEUNIT
      {
        // Case 183 for TOKEN_T_CODEUNIT; the case number comes from this attribute value, not from
        // the property's position, so moving properties around does not renumber them.
        [CompilationMapping(SourceConstructFlags.UnionCase, 183)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CODEUNIT;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CODEUNIT
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 183;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CHARTPART
      {
        // TOKEN_T_CHARTPART is case 184, the tenth of the twenty-six numbers from 175 through 200
        // in this block.
        [CompilationMapping(SourceConstructFlags.UnionCase, 184)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CHARTPART;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CHARTPART
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 184;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_CASE
      {
        // Case 185 for TOKEN_T_CASE; the attribute value and the Is test below both use 185.
        [CompilationMapping(SourceConstructFlags.UnionCase, 185)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_CASE;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_CASE
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 185;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_BREAK
      {
        // TOKEN_T_BREAK maps to case 186.
        [CompilationMapping(SourceConstructFlags.UnionCase, 186)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_BREAK;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_BREAK
      {
        [DebuggerNonUserCode]
        get
        {
          // Example: a value tagged 186 is true here, while its neighbours tagged 185
          // (TOKEN_T_CASE) and 187 (TOKEN_T_BEGIN) are false.
          return Tag == 186;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_BEGIN
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 187)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_BEGIN;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_BEGIN
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 187;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_AVERAGE
      {
        // TOKEN_T_AVERAGE is case 188.
        [CompilationMapping(SourceConstructFlags.UnionCase, 188)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_AVERAGE;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_AVERAGE
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 188;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ASSERTERROR
      {
        // Case 189 for TOKEN_T_ASSERTERROR; the IsTOKEN_T_ASSERTERROR test below must keep the
        // same 189.
        [CompilationMapping(SourceConstructFlags.UnionCase, 189)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ASSERTERROR;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ASSERTERROR
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 189;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ASSEMBLY
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 190)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ASSEMBLY;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ASSEMBLY
      {
        [DebuggerNonUserCode]
        get
        {
          // Example: Tag 190 is true here, and Tag 191, the number of TOKEN_T_ASCENDING, is false.
          return Tag == 190;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ASCENDING
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 191)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ASCENDING;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ASCENDING
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 191;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_AS
      {
        // TOKEN_T_AS is case 192; despite its short name it follows the same pattern of a getter
        // plus an Is test as the longer cases.
        [CompilationMapping(SourceConstructFlags.UnionCase, 192)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_AS;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_AS
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 192;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ARRAY
      {
        // Case 193 for TOKEN_T_ARRAY.
        [CompilationMapping(SourceConstructFlags.UnionCase, 193)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ARRAY;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ARRAY
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 193;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_AREA
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 194)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_AREA;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_AREA
      {
        [DebuggerNonUserCode]
        get
        {
          // Tag 194 gives true; each of the other twenty-four numbers tested by Is properties in
          // this block gives false.
          return Tag == 194;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_AND
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 195)]
        [DebuggerNonUserCode]
        get
        {
          // TOKEN_T_AND is case 195.
          return _unique_TOKEN_T_AND;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_AND
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 195;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ADDLAST
      {
        // Case 196 for TOKEN_T_ADDLAST; like every case here, its number appears in two places,
        // this attribute and the comparison in its Is property.
        [CompilationMapping(SourceConstructFlags.UnionCase, 196)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ADDLAST;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ADDLAST
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 196;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ADDFIRST
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 197)]
        [DebuggerNonUserCode]
        get
        {
          // Case 197 for TOKEN_T_ADDFIRST, matched by the 197 in IsTOKEN_T_ADDFIRST.
          return _unique_TOKEN_T_ADDFIRST;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ADDFIRST
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 197;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ADDBEFORE
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 198)]
        [DebuggerNonUserCode]
        get
        {
          // Case 198 for TOKEN_T_ADDBEFORE, matched by the 198 in IsTOKEN_T_ADDBEFORE.
          return _unique_TOKEN_T_ADDBEFORE;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ADDBEFORE
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 198;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ADDAFTER
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 199)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ADDAFTER;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTOKEN_T_ADDAFTER
      {
        [DebuggerNonUserCode]
        get
        {
          // Example: a value tagged 199 is true here, but a value tagged 200, the number
          // TOKEN_T_ADD carries, is false, since this test compares with 199 only.
          return Tag == 199;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static tokenId TOKEN_T_ADD
      {
        // TOKEN_T_ADD is case 200, the highest number in this block and the last getter in it.
        [CompilationMapping(SourceConstructFlags.UnionCase, 200)]
        [DebuggerNonUserCode]
        get
        {
          return _unique_TOKEN_T_ADD;
        }
      }
    }
  }
}
