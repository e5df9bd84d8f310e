/*
 * Defines a run of token cases, each a subclass of Parser.token that holds one readonly value set
 * by an internal constructor and passes a fixed case number between 190 and 211 to the base
 * constructor. Every case stores a string except IntToken, which stores an int. Each Item property
 * returns the stored value unchanged, and its CompilationMapping attribute repeats that case
 * number with field index 0, so reflection-based F# tooling can link the property to its case.
 * Debugger attributes hide the raw field and route display through __DebugDisplay and a per-case
 * proxy type. DynamicDependency keeps token's fields and properties when a constructor survives
 * trimming.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class Parser
{
  public partial class token : System.IEquatable<Parser.token>, System.Collections.IStructuralEquatable, System.IComparable<Parser.token>, System.IComparable, System.Collections.IStructuralComparable
  {
    public partial class T_ASSEMBLY : token
    {
      /// <summary>
      /// Item is a read-only view of the constructor argument, and the CompilationMapping arguments
      /// mark it as field 0 of case 190, the same number passed to base below.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 190, 0)]
      public string Item => this.item;

      /// <summary>
      /// DynamicDependency tells the trimmer to keep every public and non-public field and property
      /// of Parser.token whenever this constructor is kept, so reflection over token members still
      /// finds them. Because the constructor is internal, only code inside this assembly can create
      /// a T_ASSEMBLY.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ASSEMBLY(string item)
        : base(190)
      {
        // The text is stored exactly as given, with no null or empty check, so a null argument
        // makes Item return null.
        this.item = item;
      }
    }

    /// <summary>
    /// Serializable permits runtime serialization of the stored item. DebuggerTypeProxy has the
    /// debugger show an AscendingToken instead of this object, and DebuggerDisplay evaluates
    /// __DebugDisplay() with nq so the result appears without surrounding quotes.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AscendingToken))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ASCENDING : token
    {
      /// <summary>
      /// The field is hidden from debugger views so the value appears only once, through Item or
      /// the proxy. Being readonly, it cannot change after the constructor runs.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Case number 191 in this attribute matches the base(191) call below, so reflection maps
      /// Item to the same case the instance is built with. Edit both together.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 191, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ASCENDING(string item)
        : base(191)
      {
        // This is the only assignment, so the case holds the same string for its whole lifetime.
        this.item = item;
      }
    }

    /// <summary>
    /// Its proxy type is AsToken2, named separately from this AsToken class. The display and
    /// serialization attributes match the other cases.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AsToken2))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AsToken : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 192, matching base(192).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 192, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal AsToken(string item)
        : base(192)
      {
        // The argument is stored as given, so an empty string is kept as an empty string.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.ArrayToken))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ARRAY : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 193, matching base(193).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 193, 0)]
      public string Item => this.item;

      /// <summary>
      /// As in the other cases, the trimming hint covers the members of Parser.token, not those of
      /// T_ARRAY.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ARRAY(string item)
        : base(193)
      {
        // The string is kept unchanged after construction because the field is readonly.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AreaToken))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_AREA : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 194, matching base(194).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 194, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_AREA(string item)
        : base(194)
      {
        // No trimming, case folding or validation happens here, so the text keeps exactly the form
        // the caller passed in.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AndCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_AND : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 195, matching base(195).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 195, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_AND(string item)
        : base(195)
      {
        // Two T_AND instances built from equal strings still pass the same number, 195, to base.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AddLastCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ADDLAST : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 196, matching base(196).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 196, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ADDLAST(string item)
        : base(196)
      {
        // The stored string is the only state this case adds on top of token.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AddFirstCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ADDFIRST : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 197, matching base(197).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 197, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ADDFIRST(string item)
        : base(197)
      {
        // A null argument is accepted and stored, because nothing in this constructor checks it.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AddBeforeCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ADDBEFORE : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 198, matching base(198).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 198, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ADDBEFORE(string item)
        : base(198)
      {
        // The value is assigned once here and only read afterwards, through Item.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AddAfterCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ADDAFTER : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 199, matching base(199).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 199, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ADDAFTER(string item)
        : base(199)
      {
        // The argument is stored unchanged.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.AddCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ADD : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 200, matching base(200).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 200, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ADD(string item)
        : base(200)
      {
        // The argument is stored unchanged and exposed by Item.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.ActionsCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ACTIONS : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 201, matching base(201).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 201, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ACTIONS(string item)
        : base(201)
      {
        // The string is stored without validation.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.ActionRefCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ACTIONREF : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 202, matching base(202).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 202, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ACTIONREF(string item)
        : base(202)
      {
        // The string is stored without validation.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.ActionCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_ACTION : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 203, matching base(203).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 203, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_ACTION(string item)
        : base(203)
      {
        // The argument is stored unchanged and is readable only through Item.
        this.item = item;
      }
    }

    /// <summary>
    /// IdToken breaks the T_ naming pattern of its neighbours but has the same shape: one string, a
    /// proxy type (IdCase) and case number 204.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.IdCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class IdToken : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 204, matching base(204).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 204, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal IdToken(string item)
        : base(204)
      {
        // The string is stored as given, with no check on its characters or length.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.DateTimeCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_DATETIME : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Case number 206 follows 204 directly, so code that lists these cases by number should not
      /// assume a continuous range.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 206, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_DATETIME(string item)
        : base(206)
      {
        // The value stays text and is not parsed into a DateTime, so any string, valid date or
        // not, is accepted and returned unchanged by Item.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.TimeCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TIME : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 207, matching base(207).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 207, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_TIME(string item)
        : base(207)
      {
        // No time parsing happens here, and the raw string is what Item returns.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.DateCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_DATE : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 208, matching base(208).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 208, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_DATE(string item)
        : base(208)
      {
        // The date is stored as text, with no format check.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.StringCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_STRING : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 209, matching base(209).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 209, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_STRING(string item)
        : base(209)
      {
        // The string is stored without unescaping or trimming, exactly as the caller supplied it.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.BigIntCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_BIGINT : token
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Item is mapped as field 0 of case 210, matching base(210).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 210, 0)]
      public string Item => this.item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal T_BIGINT(string item)
        : base(210)
      {
        // The number is kept as a string and never converted, so digits far beyond the long range
        // are stored without overflow, and non-numeric text is stored too.
        this.item = item;
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(Parser.token.IntCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class IntToken : token
    {
      /// <summary>
      /// This is the only case shown here whose field is an int rather than a string. A value type
      /// cannot be null, and a default-constructed value would be 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int item;

      /// <summary>
      /// Item is mapped as field 0 of case 211, matching base(211), and returns the int by value.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 211, 0)]
      public int Item => this.item;

      /// <summary>
      /// The constructor takes an int that has already been produced. Range or overflow handling,
      /// if any, happens before this point, since the value is stored as is.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
      [DebuggerNonUserCode]
      internal IntToken(int item)
        : base(211)
      {
        // The int is copied into the readonly field and cannot change afterwards.
        this.item = item;
      }
    }
  }
}
