/*
 * Holds part of the Parser.tokenId union and covers the token cases numbered 149 to 174. For each
 * case from 150 to 174, a static property returns the one stored instance of that case, and an
 * instance property checks whether a value's Tag equals the case number. For 149, only the Tag
 * check appears. Each getter's CompilationMapping number must match the number its Is property
 * compares against. Every member is hidden from debugger variable views and stepped over by the
 * debugger.
 */
namespace Vallavan.Syntax;

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

using Microsoft.FSharp;

public static partial class Parser
{
  // Tokens

  public sealed partial class tokenId : IEquatable<tokenId>, IStructuralEquatable, IComparable<tokenId>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat this member as non-user code, so it is stepped
    /// over when Just My Code is on. DebuggerBrowsable Never keeps it out of the variable windows,
    /// which would otherwise list many Is flags for each token.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIXED
    {
      [DebuggerNonUserCode]
      get
      {
        // Tests only the integer Tag with no type check, so it is true for exactly the values
        // whose Tag is 149 and false for every other case.
        return this.Tag == 149;
      }
    }

    /// <summary>
    /// Case accessors here run in descending name order (FILTER, FILEUPLOADACTION, FIELDS and so on
    /// down to DATASET) while their numbers rise by one, from 150 to 174.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FILTER
    {
      // The SumType mapping records 150 as this case's index in the union, and IsTOKEN_T_FILTER
      // compares Tag against the same 150. If only one of the two is changed, the flag no longer
      // matches the accessor.
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 150)]
      get
      {
        // Only reads a stored field and builds nothing. Every read returns whatever instance that
        // field holds, so it costs no allocation per call.
        return tokenId._unique_TOKEN_T_FILTER;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FILTER
    {
      [DebuggerNonUserCode]
      get
      {
        // True only when Tag is 150, the number given to TOKEN_T_FILTER in its CompilationMapping
        // attribute.
        return this.Tag == 150;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FILEUPLOADACTION
    {
      // Case 151 is the next number after FILTER's 150, continuing the one-per-case sequence.
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 151)]
      get
      {
        return tokenId._unique_TOKEN_T_FILEUPLOADACTION;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FILEUPLOADACTION
    {
      [DebuggerNonUserCode]
      get
      {
        // For a value read from TOKEN_T_FILEUPLOADACTION, Tag should be 151, so this returns true
        // and IsTOKEN_T_FILTER returns false.
        return this.Tag == 151;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FIELDS
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 152)]
      get
      {
        // Hands back the shared instance for case 152 instead of creating a new value on each
        // access.
        return tokenId._unique_TOKEN_T_FIELDS;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIELDS
    {
      [DebuggerNonUserCode]
      get
      {
        // A Tag of 152 marks FIELDS; FIELD, though similar in name, is a separate case that tests
        // 157.
        return this.Tag == 152;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FIELDGROUPS
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 153)]
      get
      {
        // Same pattern as the other cases: a field read behind a getter tagged with mapping number
        // 153.
        return tokenId._unique_TOKEN_T_FIELDGROUPS;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIELDGROUPS
    {
      [DebuggerNonUserCode]
      get
      {
        // FIELDGROUPS (153) and FIELDGROUP (154) differ only by the trailing S, and their tags
        // differ by one.
        return this.Tag == 153;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FIELDGROUP
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 154)]
      get
      {
        // Returns the stored instance for case 154.
        return tokenId._unique_TOKEN_T_FIELDGROUP;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIELDGROUP
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 154. A value that is FIELDGROUPS has Tag 153, so this returns false
        // for it.
        return this.Tag == 154;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FIELDELEMENT
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 155)]
      get
      {
        // Returns the stored instance mapped to case 155.
        return tokenId._unique_TOKEN_T_FIELDELEMENT;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIELDELEMENT
    {
      [DebuggerNonUserCode]
      get
      {
        // A single equality test against 155, with no fall-through to any neighbouring case.
        return this.Tag == 155;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FIELDATTRIBUTE
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 156)]
      get
      {
        // Returns the stored instance mapped to case 156.
        return tokenId._unique_TOKEN_T_FIELDATTRIBUTE;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIELDATTRIBUTE
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 156.
        return this.Tag == 156;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FIELD
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 157)]
      get
      {
        // Returns the stored instance for case 157.
        return tokenId._unique_TOKEN_T_FIELD;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FIELD
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 157. FIELDS, FIELDGROUP, FIELDELEMENT and FIELDATTRIBUTE use 152 to
        // 156, so none of them matches here.
        return this.Tag == 157;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_FALSE
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 158)]
      get
      {
        // Returns the stored instance for case 158.
        return tokenId._unique_TOKEN_T_FALSE;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_FALSE
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 158.
        return this.Tag == 158;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_EXTENDS
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 159)]
      get
      {
        // Returns the stored instance for case 159.
        return tokenId._unique_TOKEN_T_EXTENDS;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_EXTENDS
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 159.
        return this.Tag == 159;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_EXIT
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 160)]
      get
      {
        // Returns the stored instance for case 160.
        return tokenId._unique_TOKEN_T_EXIT;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_EXIT
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 160. EXIST has 161, so these two similarly named cases never match
        // each other.
        return this.Tag == 160;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_EXIST
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 161)]
      get
      {
        // Returns the stored instance for case 161.
        return tokenId._unique_TOKEN_T_EXIST;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_EXIST
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 161.
        return this.Tag == 161;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_EVENT
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 162)]
      get
      {
        // Returns the stored instance for case 162.
        return tokenId._unique_TOKEN_T_EVENT;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_EVENT
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 162.
        return this.Tag == 162;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_ENUMEXTENSION
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 163)]
      get
      {
        // Returns the stored instance for case 163.
        return tokenId._unique_TOKEN_T_ENUMEXTENSION;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_ENUMEXTENSION
    {
      [DebuggerNonUserCode]
      get
      {
        // ENUMEXTENSION tests 163 and ENUM tests 164, so the shorter name is a separate case and
        // not a prefix match.
        return this.Tag == 163;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_ENUM
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 164)]
      get
      {
        // Returns the stored instance for case 164.
        return tokenId._unique_TOKEN_T_ENUM;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_ENUM
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 164.
        return this.Tag == 164;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_ENTITLEMENT
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 165)]
      get
      {
        // Returns the stored instance for case 165.
        return tokenId._unique_TOKEN_T_ENTITLEMENT;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_ENTITLEMENT
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 165.
        return this.Tag == 165;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_END
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 166)]
      get
      {
        // Returns the stored instance for case 166.
        return tokenId._unique_TOKEN_T_END;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_END
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 166.
        return this.Tag == 166;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_ELSE
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 167)]
      get
      {
        // Returns the stored instance for case 167.
        return tokenId._unique_TOKEN_T_ELSE;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_ELSE
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 167.
        return this.Tag == 167;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_ELEMENTS
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 168)]
      get
      {
        // Returns the stored instance for case 168.
        return tokenId._unique_TOKEN_T_ELEMENTS;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_ELEMENTS
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 168.
        return this.Tag == 168;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_DOWNTO
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 169)]
      get
      {
        // Returns the stored instance for case 169.
        return tokenId._unique_TOKEN_T_DOWNTO;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_DOWNTO
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 169.
        return this.Tag == 169;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_DOTNET
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 170)]
      get
      {
        // Returns the stored instance for case 170.
        return tokenId._unique_TOKEN_T_DOTNET;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_DOTNET
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 170.
        return this.Tag == 170;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_DO
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 171)]
      get
      {
        // Returns the stored instance for case 171.
        return tokenId._unique_TOKEN_T_DO;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_DO
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 171. DOTNET has 170 and DOWNTO has 169, so a shared prefix never makes
        // them match.
        return this.Tag == 171;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_DIV
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 172)]
      get
      {
        // Returns the stored instance for case 172.
        return tokenId._unique_TOKEN_T_DIV;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_DIV
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 172.
        return this.Tag == 172;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_DESCENDING
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 173)]
      get
      {
        // Returns the stored instance for case 173.
        return tokenId._unique_TOKEN_T_DESCENDING;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_DESCENDING
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 173.
        return this.Tag == 173;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static tokenId TOKEN_T_DATASET
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.SumType, 174)]
      get
      {
        // Returns the stored instance for case 174, the highest number in this group.
        return tokenId._unique_TOKEN_T_DATASET;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTOKEN_T_DATASET
    {
      [DebuggerNonUserCode]
      get
      {
        // True only for Tag 174. Counting 150 through 174 gives 25 cases with both an accessor and
        // a flag here.
        return this.Tag == 174;
      }
    }
  }
}
