/*
 * Holds part of the parser's token type, a tagged union in which each nested case class carries
 * one string payload and a fixed integer tag. The base class adds a factory, tag queries, debugger
 * and printed text, and equality, ordering and hashing. Equality and ordering compare tags first.
 * Only when the tags match do they pass both tokens to a Parser helper that compares the payloads,
 * so those helpers only ever see two tokens of the same case. Between different cases, the tag
 * number alone sets the order.
 */
namespace Vallavan.Syntax {
  using System;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  
  public static partial class Parser {
  public partial class token : IEquatable<token>, global::System.Collections.IStructuralEquatable, global::System.IComparable<token>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// Token case with tag 30 holding one string. DebuggerDisplay calls __DebugDisplay, and its nq
    /// specifier shows the formatted text without surrounding quotes. The proxy
    /// token.TextExpressionCase supplies the expanded view in the debugger.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.TextExpressionCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_TEXTEXPRESSION : token {
      /// <summary>
      /// The debugger hides this field because DebuggerBrowsable is Never, so only Item shows
      /// there. It is readonly and is set only in the constructor, so the payload cannot change
      /// after creation.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// CompilationMapping(Field, 30, 0) marks this property as payload field 0 of case 30, which
      /// lets F# reflection and %A printing find the string for this case.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 30, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// The constructor is internal, so code outside the assembly cannot build this case directly.
      /// DynamicDependency tells the trimmer to keep token's public and non-public fields and
      /// properties, which the reflection-based formatting in __DebugDisplay and ToString reads.
      /// The value 30 passed to the base constructor must match the number in the
      /// CompilationMapping attribute above.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_TEXTEXPRESSION(string item) : base(30) {
        // There is no null check, so a null string is stored here and Item returns it unchanged.
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 31 and one string payload. Its debugger proxy is token.TableViewCase,
    /// and it has the same debugger display as the other cases.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.TableViewCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_TABLEVIEW : token {
      /// <summary>
      /// Hidden, readonly payload, set once by the constructor below.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 31, matching the value passed to base(31).
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 31, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 31. In CompareTo, a token of this case sorts before every
      /// case with a higher tag, whatever the strings hold. For example, against
      /// T_PROPERTYTYPE_LITERAL (45), 31 - 45 gives -14.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_TABLEVIEW(string item) : base(31) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 32 and one string payload, shown through the token.TableRelationCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.TableRelationCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_TABLERELATION : token {
      /// <summary>
      /// Readonly payload, hidden from the debugger and exposed through Item.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Field 0 of case 32. The attribute number and the base constructor argument are kept equal.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 32, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 32. Changing this number would change how this case orders
      /// against the others, because CompareTo subtracts tags.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_TABLERELATION(string item) : base(32) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 33 and one string payload, shown through the token.TableFilterCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.TableFilterCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_TABLEFILTER : token {
      /// <summary>
      /// Payload field, readonly and not browsable.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 33.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 33, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor that passes tag 33 to the base. Two tokens of this case are equal
      /// only if TokenEquals accepts their contents. Tag equality alone is not enough.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_TABLEFILTER(string item) : base(33) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 34 and one string payload, shown through the token.StyleExpressionCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.StyleExpressionCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_STYLEEXPRESSION : token {
      /// <summary>
      /// Readonly payload string, hidden so the debugger shows only Item.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 34.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 34, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 34. It has the same DynamicDependency as the other cases, so
      /// trimming keeps the token members that printing reads.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_STYLEEXPRESSION(string item) : base(34) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 35 and one string payload, shown through the token.StringLiteralCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.StringLiteralCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_STRINGLITERAL : token {
      /// <summary>
      /// Readonly payload, set only by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 35.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 35, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 35. Comparing this case with tag 30 gives 35 - 30 = 5, a
      /// positive result, so this token sorts after the text-expression case.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_STRINGLITERAL(string item) : base(35) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 36 and one string payload, shown through the token.ReferenceCase proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.ReferenceCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_REFERENCE : token {
      /// <summary>
      /// Hidden readonly payload.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 36.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 36, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor that passes tag 36 to the base.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_REFERENCE(string item) : base(36) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 37 and one string payload, shown through the token.PermissionCase proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.PermissionCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_PERMISSION : token {
      /// <summary>
      /// Readonly payload, not browsable in the debugger.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 37.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 37, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 37. Equals returns false against any token of another tag
      /// without calling TokenEquals.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_PERMISSION(string item) : base(37) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 38 and one string payload, shown through the
    /// token.PageFieldReferenceCase proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.PageFieldReferenceCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_PAGEFIELDREFERENCE : token {
      /// <summary>
      /// Hidden payload that cannot change after construction.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 38.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 38, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor that passes tag 38 to the base.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_PAGEFIELDREFERENCE(string item) : base(38) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 39 and one string payload, shown through the token.OrderByCase proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.OrderByCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_ORDERBY : token {
      /// <summary>
      /// Readonly payload, set once.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 39.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 39, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 39.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_ORDERBY(string item) : base(39) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 40 and one string payload, shown through the token.OptionValuesCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.OptionValuesCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_OPTIONVALUES : token {
      /// <summary>
      /// Hidden readonly payload string.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 40.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 40, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor that passes tag 40 to the base.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_OPTIONVALUES(string item) : base(40) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 41 and one string payload, shown through the token.ObjectReferenceCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.ObjectReferenceCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_OBJECTREFERENCE : token {
      /// <summary>
      /// Readonly payload, hidden from the debugger.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 41.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 41, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 41.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_OBJECTREFERENCE(string item) : base(41) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 42 and one string payload, shown through the token.MultiLanguageCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.MultiLanguageCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_MULTILANGUAGE : token {
      /// <summary>
      /// Hidden payload, assigned only in the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 42.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 42, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor that passes tag 42 to the base.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_MULTILANGUAGE(string item) : base(42) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 43 and one string payload, shown through the token.MemberReferenceCase
    /// proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.MemberReferenceCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_MEMBERREFERENCE : token {
      /// <summary>
      /// Readonly payload string.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 43.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 43, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 43.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_MEMBERREFERENCE(string item) : base(43) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 44 and one string payload, shown through the
    /// token.LiteralOrEnumLiteralCase proxy.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.LiteralOrEnumLiteralCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_LITERALORENUMLITERAL : token {
      /// <summary>
      /// Hidden readonly payload.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 44.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 44, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor that passes tag 44 to the base.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_LITERALORENUMLITERAL(string item) : base(44) {
        this.item = item;
      }
    }
    /// <summary>
    /// Token case with tag 45 and one string payload, shown through the token.LiteralCase proxy. It
    /// has the highest tag among the cases in this file apart from T_REAL.
    /// </summary>
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.LiteralCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_LITERAL : token {
      /// <summary>
      /// Readonly payload, not browsable.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
      /// <summary>
      /// Marks Item as field 0 of case 45.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 45, 0)]
      public string Item { [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; } }
      /// <summary>
      /// Internal constructor for tag 45.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token)), global::System.Diagnostics.DebuggerNonUserCode]
      internal T_PROPERTYTYPE_LITERAL(string item) : base(45) {
        // Stores the payload as given, including null or an empty string.
        this.item = item;
      }
    }
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(token.LabelOrEnumLiteralCase)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public partial class T_PROPERTYTYPE_LABELORENUMLITERAL : token {
      /// <summary>
      /// Payload for the label-or-enum-literal case. It is readonly and hidden from the debugger
      /// like the payloads of the other cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string item;
    }
    /// <summary>
    /// Public factory for the T_REAL case. It builds the nested case object and returns it typed as
    /// the base token, so callers see only the union type. The UnionCase 212 in the attribute
    /// matches the number IsT_REAL tests.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 212), global::System.Diagnostics.DebuggerNonUserCode]
    public static token NewT_REAL(string item) {
      return (token)new token.T_REAL(item);
    }
    /// <summary>
    /// True only when the tag is 212. It is hidden from the debugger so that the expanded view
    /// lists case data rather than every Is property.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsT_REAL { [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this._tag == 212; } }
    /// <summary>
    /// Exposes the raw tag integer that equality, comparison and the Is properties all branch on.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag { [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this._tag; } }
    /// <summary>
    /// Called by each case's DebuggerDisplay attribute. It formats the whole token with F# %A,
    /// where + includes non-public details and 0.8 limits the printed depth and width. The result
    /// is an object so the debugger can show it directly.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<token, string>>(new PrintfFormat<FSharpFunc<token, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Gives the full structural %+A text of the token. It reads the union through reflection, so
    /// it costs more than a plain string concatenation.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<token, string>>(new PrintfFormat<FSharpFunc<token, string>, Unit, string, string, token>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders two tokens: a null argument sorts before any token. Otherwise, different tags return
    /// the difference of the tags, so a tag-30 token against a tag-31 token yields -1. Equal tags
    /// pass both tokens to Parser.CompareTokens to order by payload.
    /// </summary>
    public int CompareTo(token obj) {
      if (this != null) {
        if (obj != null) {
          // The tags are read first so that payload comparison happens only between tokens of the
          // same case.
          int a = this._tag;
          int b = obj._tag;
          // The cast and the null third argument are passed through unchanged, and the helper
          // decides the payload order.
          if (a == b) return Parser.CompareTokens(this, (token)obj, null);
          return a - b;
        }
        else return 1;
      }
      else {
        if (obj != null) return -1;
        else return 0;
      }
    }
    /// <summary>
    /// Non-generic IComparable entry point. It casts obj to token, so passing an object of another
    /// type throws InvalidCastException instead of returning a result.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((token)obj);
    }
    /// <summary>
    /// Structural comparison variant. It ignores the supplied comparer and, for equal tags, calls
    /// Parser.CompareTokens2 rather than CompareTokens. The cast on obj throws InvalidCastException
    /// for non-token arguments, just as in the overload above.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      token a = (token)obj;
      if (this != null) {
        if ((token)obj != null) {
          int b = this._tag;
          int c = a._tag;
          // Only reached when both tags match. A tag mismatch returns b - c, for example 40 - 33 =
          // 7.
          if (b == c) return Parser.CompareTokens2(this, (token)a, null);
          return b - c;
        }
        else return 1;
      }
      else {
        if ((token)obj != null) return -1;
        else return 0;
      }
    }
    /// <summary>
    /// Structural hash. It ignores the supplied comparer and delegates to Parser.ComputeTokenHash,
    /// which must give equal hashes for tokens that Equals treats as equal.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this != null) return Parser.ComputeTokenHash(this, null);
      else return 0;
    }
    /// <summary>
    /// Sealed so the case classes cannot change hashing. It routes through the structural overload
    /// with F#'s generic equality comparer, so both hash paths reach the same helper.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode((global::System.Collections.IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality. It returns false as soon as obj is null or the tags differ. It calls
    /// Parser.TokensEqual only for two tokens of the same case.
    /// </summary>
    public bool Equals(token obj, global::System.Collections.IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          int a = this._tag;
          int b = obj._tag;
          if (a == b) return Parser.TokensEqual(this, (token)obj, null);
          return false;
        }
        else return false;
      }
      else {
        if (!(obj != null)) return true;
        else return false;
      }
    }
    /// <summary>
    /// Accepts any object. Non-token values, including null, give false instead of throwing, unlike
    /// the object CompareTo overloads.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      if (obj is token) return this.Equals(obj as token, comp);
      else return false;
    }
    /// <summary>
    /// Typed equality used by IEquatable. It checks the tags first, then calls Parser.TokenEquals,
    /// a different helper from the one the structural Equals uses.
    /// </summary>
    public bool Equals(token obj) {
      if (this != null) {
        if (obj != null) {
          int a = this._tag;
          int b = obj._tag;
          // Same-case tokens are equal only if the helper accepts their payloads. For example, two
          // T_PROPERTYTYPE_ORDERBY tokens (tag 39) both pass the tag check and are then compared
          // here.
          if (a == b) return Parser.TokenEquals(this, (token)obj, null);
          return false;
        }
        else return false;
      }
      else {
        if (!(obj != null)) return true;
        else return false;
      }
    }
    /// <summary>
    /// Sealed override that keeps object equality consistent with the typed Equals and with
    /// GetHashCode. The is check makes a non-token argument return false.
    /// </summary>
    public sealed override bool Equals(object obj) {
      if (obj is token) return this.Equals(obj as token);
      else return false;
    }
  }
  }
}
