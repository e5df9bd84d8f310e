/*
 * Defines a data-less exception type and the Feedback record, both written in the shape of F#
 * types with structural equality and ordering. Feedback holds eight immutable values (product name
 * and version, description, log bytes, attachment path, image bytes, diagnostics bytes and a
 * sender address) that the constructor stores without checks. Ordering, comparer-based equality
 * and hashing compare the three leading strings themselves or hand the work to
 * ReloadWorkspaceTasks.FeedbackComparers. The plain Equals compares all eight fields directly. The
 * exception carries no data, so every instance equals every other and all instances share one hash
 * code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.OptionModule;

namespace Vallavan.Services.Feedback
{
  /// <summary>
  /// Exception with no fields of its own. Its equality treats every instance of this type as equal
  /// to every other, and its hash is constant to match.
  /// </summary>
  [Serializable]
  [CompilationMapping( SourceConstructFlags.Exception )]
  public class FeedbackSizeExceededException :
    Exception,
    IStructuralEquatable
  {
    [SuppressMessage( "Design", "CA1032:Implement standard exception constructors" )]
    [SuppressMessage( "Minor Code Smell", "S1133:Track uses of \"@ Forward compatibility\"", Justification = "<Pending>" )]
    public FeedbackSizeExceededException() { }

    [SuppressMessage( "Minor Code Smell", "S1133:Track uses of \"@ Forward compatibility\"", Justification = "<Pending>" )]
    protected FeedbackSizeExceededException
      ( SerializationInfo info, StreamingContext context ) :
      base( info, context ) { }

    /// <summary>
    /// The message comes from F#'s "%+A" structured printer applied to the object, not from a
    /// stored string.
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public override string Message
      => PrintFormatToString( new PrintfFormat<FSharpFunc<FeedbackSizeExceededException, string>, Unit, string, string, FeedbackSizeExceededException>( "%+A" ) ).Invoke( this );

    /// <summary>
    /// Always returns 0. Because all instances compare equal, a constant hash keeps Equals and
    /// GetHashCode consistent; the comparer is never read.
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    public int GetHashCode( IEqualityComparer comp ) { return (this is null) ? 0 :0; }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

    /// <summary>
    /// True for any non-null FeedbackSizeExceededException, whatever its message, inner exception
    /// or stack trace; the comparer is not consulted.
    /// </summary>
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Major Code Smell", "S3776:Refactor this method to reduce its Cognitive Complexity from 18 to the 15 allowed.", Justification = "<Pending>")]
    public bool Equals( Exception obj, IEqualityComparer comp ) { return (this is null) ? (obj is null) : (!(obj is null) && obj is FeedbackSizeExceededException); }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0307:Simplify collection initialization", Justification = "<Pending>" )]
    public bool Equals( object obj, IEqualityComparer comp )
    {
      var that = this;
      // Anything that is not an Exception, null included, is unequal without reaching the typed
      // overload.
      var yobj = obj as Exception;
      return (yobj is null) ? false : that.Equals(yobj, comp);
    }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Minor Code Smell", "S3776:Refactor this method to reduce its Cognitive Complexity from 57 to the 15 allowed.", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0307:Simplify collection initialization", Justification = "<Pending>" )]
    public bool Equals( Exception obj ) { return (this is null) ? (obj is null) : (!(obj is null) && (obj is FeedbackSizeExceededException)); }

    /// <summary>
    /// Object equality goes through the typed Exception overload, so an exception of any other type
    /// gives false.
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0307:Simplify collection initialization", Justification = "<Pending>" )]
    public sealed override bool Equals( object obj ) { var that = this; var yobj = obj as Exception; return yobj is null ? false : that.Equals( yobj ); }
  }

  /// <summary>
  /// Immutable record of eight values whose equality, hashing and ordering are based on those
  /// values, not on references.
  /// </summary>
  [Serializable]
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  [SuppressMessage( "Style", "IDE0290:Use primary constructor", Justification = "<Pending>" )]
  [SuppressMessage( "Minor Code Smell", "S101:Types should be named in PascalCase", Justification = "<Pending>" )]
  [SuppressMessage( "Minor Code Smell", "S4136:Method overloads should be grouped together", Justification = "<Pending>" )]
  [SuppressMessage( "CodeQuality", "IDE1006:Naming Styles", Justification = "<Pending>" )]
  [CompilationMapping( SourceConstructFlags.RecordType )]
  public sealed class Feedback : IEquatable<Feedback>, IStructuralEquatable, IComparable<Feedback>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The backing fields are readonly and set only in the constructor; the public getters return
    /// them unchanged.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string ProductNameValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string ProductVersionValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string DescriptionValue;

    /// <summary>
    /// An ImmutableArray stored here may be default (uninitialised), because the constructor does
    /// not check it, and enumerating a default array throws.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<byte> LogValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string AttachmentFilePathValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<byte> ImageAttachmentDataValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<byte> DiagnosticsValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string FromEmailValue;

    [SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    public string ProductName
    {
      // The CompilationMapping index gives this value's position in the record, 0 here; the
      // getters that follow number their values in the same order.
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      [DebuggerNonUserCode]
      get { return ProductNameValue; }
    }
    [SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    public string ProductVersion
    {
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      [DebuggerNonUserCode]
      get { return ProductVersionValue; }
    }

    [SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    public string Description
    {
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      [DebuggerNonUserCode]
      get { return DescriptionValue; }
    }

    [SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    public ImmutableArray<byte> Log
    {
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      [DebuggerNonUserCode]
      get { return LogValue; }
    }

    public string AttachmentFilePath => AttachmentFilePathValue;

    public ImmutableArray<byte> ImageAttachmentData => ImageAttachmentDataValue;

    public ImmutableArray<byte> Diagnostics
    {
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      [DebuggerNonUserCode]
      get { return DiagnosticsValue; }
    }
    [SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    public string FromEmail
    {
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      [DebuggerNonUserCode]
      get { return FromEmailValue; }
    }

    /// <summary>
    /// Stores each argument exactly as passed, so null strings and default arrays are accepted and
    /// later flow into equality and comparison. DynamicDependency keeps the type's fields and
    /// properties from being trimmed away.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                       DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Feedback))]
    [DebuggerNonUserCode]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0290:Use primary constructor", Justification = "<Pending>" )]
    public Feedback(
      string productName,
      string productVersion,
      string description,
      ImmutableArray<byte> log,
      string attachmentFilePath,
      ImmutableArray<byte> imageAttachmentData,
      ImmutableArray<byte> diagnostics,
      string fromEmail )
      {
        ProductNameValue = productName;
        ProductVersionValue = productVersion;
        DescriptionValue = description;
        LogValue = log;
        AttachmentFilePathValue = attachmentFilePath;
        ImageAttachmentDataValue = imageAttachmentData;
        DiagnosticsValue = diagnostics;
        FromEmailValue = fromEmail;
      }

    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public override string ToString() {
      // "%+A" prints the record with its field names and values through F# structured formatting.
      return PrintFormatToString( new PrintfFormat<FSharpFunc<Feedback, string>, Unit, string, string, Feedback>( "%+A" ) ).Invoke( this );
    }

    /// <summary>
    /// Orders by ProductName, then ProductVersion, then Description, each compared ordinally.
    /// FeedbackComparers.CompareFeedback decides only when all three tie. Ordinal comparison puts
    /// "1.10" before "1.9", because at index 2 the character '1' (0x31) is below '9' (0x39).
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Critical Code Smell", "S2971:\"IStructuralComparable.CompareTo\" should not be called on array properties", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0307:Simplify collection initialization", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0046:Convert to conditional expression", Justification = "<Pending>" )]
    public int CompareTo( Feedback obj ) { if (this is null) {
                                              return ((obj is null) ? 0 : -1);
                                           }
                                           else {
                                             if (obj is null) {
                                               // A non-null record sorts after null.
                                               return 1;
                                             }
                                             else {
                                               var objTyped = obj;
                                               int num = string.CompareOrdinal(ProductNameValue, objTyped.ProductNameValue);

                                               if (num != 0) {
                                                 return num;
                                               }
                                               else {
                                                 int num1 = string.CompareOrdinal(ProductVersionValue, objTyped.ProductVersionValue);

                                                 if (num1 != 0) {
                                                   return num1;
                                                 }
                                                 else {
                                                   int num2 = string.CompareOrdinal(DescriptionValue, objTyped.DescriptionValue);

                                                   if (num2 != 0) {
                                                     return num2;
                                                   }
                                                   else {
                                                     return ReloadWorkspaceTasks.FeedbackComparers.CompareFeedback(this, objTyped, null);
                                                   }
                                                 }
                                               }
                                             }
                                           }
                                         }

    /// <summary>
    /// Casts the argument, so a non-Feedback object throws InvalidCastException, while null passes
    /// the cast and yields 1.
    /// </summary>
    public int CompareTo( object obj ) { return CompareTo((Feedback)obj); }
    /// <summary>
    /// Uses the same ordering as the typed CompareTo but passes the caller's comparer on to the
    /// tie-breaker. The cast runs before the null checks, so a wrong type throws first.
    /// </summary>
    public int CompareTo( object obj, IComparer comp ) { var yobj = (Feedback)obj;
      if ( this is null ) {
        return ( obj is null ) ? 0 : -1;
      }
      if ( obj is null ) {
        return 1;
      }
      int num0 = string.CompareOrdinal( ProductNameValue, yobj.ProductNameValue );
      if ( num0 != 0 ) {
        return num0;
      }
      int num1 = string.CompareOrdinal( ProductVersionValue, yobj.ProductVersionValue );
      if ( num1 != 0 ) {
        return num1;
      }
      int num2 = string.CompareOrdinal( DescriptionValue, yobj.DescriptionValue );
      if ( num2 != 0 ) {
        return num2;
      }
      // The comparer reaches only this last step; the three strings above are always compared
      // ordinally.
      return ReloadWorkspaceTasks.FeedbackComparers.CompareFeedbackWithComparer( comp, this, yobj, null );
    }

    /// <summary>
    /// The hash comes entirely from FeedbackComparers.GetFeedbackHashCode with the given comparer.
    /// </summary>
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Minor Code Smell", "S3776:Refactor this method to reduce its Cognitive Complexity from 51 to the 15 allowed.", Justification = "<Pending>" )]
    public int GetHashCode( IEqualityComparer comp ) { return (this is null) ? 0 : ReloadWorkspaceTasks.FeedbackComparers.GetFeedbackHashCode( comp, this, null ); }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public override int GetHashCode() {
      // Passes F#'s generic equality comparer, so the parameterless hash takes the same path as
      // structural hashing.
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Comparer-based equality delegates to FeedbackComparers.FeedbackEquals, which is separate
    /// from the field-by-field Equals(Feedback) below.
    /// </summary>
    [SuppressMessage( "Minor Code Smell", "S3776:Refactor this method to reduce its Cognitive Complexity from 104 to the 15 allowed.", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "CodeSmell", "S2589:Boolean expressions should not be gratuitous", Justification = "<Pending>" )]
    public bool Equals( Feedback obj, IEqualityComparer comp ) { return (this is null) ? (obj is null) : ReloadWorkspaceTasks.FeedbackComparers.FeedbackEquals( this, obj, comp, null );
    }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    public bool Equals( object obj, IEqualityComparer comp ) { var that = this; var yobj = obj as Feedback;
      // Null and non-Feedback arguments are unequal before the typed overload is reached.
      return (yobj is null) ? false : that.Equals(yobj, comp);
    }

    /// <summary>
    /// Checks all eight values in declaration order and stops at the first mismatch. Strings use
    /// ordinal string.Equals, where null equals null. The three byte arrays go through F# generic
    /// equality rather than ImmutableArray's == operator, which compares only the underlying array
    /// references. For example, two records that differ only in Diagnostics pass six checks and
    /// fail at the seventh.
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "Minor Code Smell", "S3776:Refactor this method to reduce its Cognitive Complexity from 18 to the 15 allowed.", Justification = "<Pending>" )]
    [SuppressMessage( "Major Code Smell", "S3776:Refactor this method to reduce its Cognitive Complexity from 22 to the 15 allowed.", Justification = "<Pending>" )]
    public bool Equals( Feedback obj ) { return (this is null) ? (obj is null) : (!(obj is null)
        && string.Equals(ProductNameValue, obj.ProductNameValue)
        && string.Equals(ProductVersionValue, obj.ProductVersionValue)
        && string.Equals(DescriptionValue, obj.DescriptionValue)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<byte>>(LogValue, obj.LogValue)
        && string.Equals(AttachmentFilePathValue, obj.AttachmentFilePathValue)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<byte>>(ImageAttachmentDataValue, obj.ImageAttachmentDataValue)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<byte>>(DiagnosticsValue, obj.DiagnosticsValue)
        && string.Equals(FromEmailValue, obj.FromEmailValue));
    }

    /// <summary>
    /// Object equality uses the field-by-field overload above, not FeedbackEquals.
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    public sealed override bool Equals( object obj ) { var yobj = obj as Feedback; return yobj is null ? false : this.Equals( yobj ); }
  }
}
