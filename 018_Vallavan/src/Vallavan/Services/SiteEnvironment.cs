/*
 * Models the two site environments, Staging and Production, as an F#-style union with one shared
 * instance per case, told apart by an integer tag. Equality, hashing and ordering all read that
 * tag alone, so Staging (0) sorts before Production (1). Root picks the base address for the case,
 * preferring a configured local address from SiteAddress.Root, and Resolve places relative paths
 * under it. Builds default to Production.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Services
{
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase", Justification = "<Pending>")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S4136:Method overloads should be grouped together", Justification = "<Pending>")]
  [Serializable]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class SiteEnvironment :
    IEquatable<SiteEnvironment>, IStructuralEquatable,
    IComparable<SiteEnvironment>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// 0 for Staging and 1 for Production; every comparison member reads only this value.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// One cached instance per case. With the constructor internal, code outside the assembly can
    /// only obtain these two objects, which is why comparing cases by reference also works.
    /// </summary>
    internal static readonly SiteEnvironment _unique_Staging =
      new SiteEnvironment( 0 );

    [SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE1006:Naming Styles", Justification = "<Pending>" )]
    public static SiteEnvironment Staging
    {
      [return: SuppressMessage( "CodeSmell", "S4136:Method overloads should be grouped together", Justification = "<Pending>" )]
      [SuppressMessage( "Style", "IDE0025:Use expression body for properties", Justification = "<Pending>" )]
      [CompilationMapping( SourceConstructFlags.UnionCase, 0 )]
      get { return _unique_Staging; }
    }

    public bool IsStaging
    {
      [SuppressMessage("Critical Code Smell", "S3358:Ternary operators should not be nested", Justification = "<Pending>")]
      get { return ( Tag is 0 ); }
    }

    internal static readonly SiteEnvironment _unique_Production =
      new SiteEnvironment( 1 );

    [System.Diagnostics.CodeAnalysis.SuppressMessage( "CodeSmell", "S1104:Fields should not have public accessibility", Justification = "<Pending>" )]
    [SuppressMessage( "CodeQuality", "IDE1006:Naming Styles", Justification = "<Pending>" )]
    public static SiteEnvironment Production
    {
      [return: SuppressMessage( "CodeSmell", "S4136:Method overloads should be grouped together", Justification = "<Pending>" )]
      [SuppressMessage( "Style", "IDE0025:Use expression body for properties", Justification = "<Pending>" )]
      [CompilationMapping( SourceConstructFlags.UnionCase, 1 )]
      get { return _unique_Production; }
    }

    public bool IsProduction
    {
      [SuppressMessage("Critical Code Smell", "S3358:Ternary operators should not be nested", Justification = "<Pending>")]
      get { return ( Tag is 1 ); }
    }

    [DynamicDependency( DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SiteEnvironment) )]
    [SuppressMessage( "CodeSmell", "S4136:Method overloads should be grouped together", Justification = "<Pending>" )]
    [DebuggerNonUserCode]
    internal SiteEnvironment( int _tag ) { this._tag = _tag; }

    /// <summary>
    /// The case number as the union exposes it; Root and the Is properties branch on it.
    /// </summary>
    [DebuggerNonUserCode][DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [return: SuppressMessage( "CodeSmell", "S4136:Method overloads should be grouped together", Justification = "<Pending>" )]
      get { return _tag; }
    }

    /// <summary>
    /// Debugger text uses the same F# printer as ToString but with the "%+0.8A" format string.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() { return PrintFormatToString( new PrintfFormat<FSharpFunc<SiteEnvironment, string>, Unit, string, string, string>( "%+0.8A" ) ).Invoke( this ); }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public override string ToString() { return PrintFormatToString( new PrintfFormat<FSharpFunc<SiteEnvironment, string>, Unit, string, string, SiteEnvironment>("%+A") ).Invoke( this ); }
    /// <summary>
    /// Null sorts before any case, and two cases compare by tag, so Staging.CompareTo(Production)
    /// is 0.CompareTo(1), which is -1.
    /// </summary>
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    public int CompareTo( SiteEnvironment obj ) { return (this is null) ? ((obj is null) ? 0 : -1) : ((obj is null) ? 1 : _tag.CompareTo( obj._tag )); }

    public int CompareTo(object obj) { return CompareTo((SiteEnvironment)obj); }
    /// <summary>
    /// Casts before testing for null, so an argument that is not a SiteEnvironment throws
    /// InvalidCastException; the comparer is ignored.
    /// </summary>
    public int CompareTo( object obj, IComparer comp ) { SiteEnvironment objTyped = (SiteEnvironment)obj;
      return ( this is null ) ? ( ( obj is null ) ? 0 : -1 )
                              : ( ( obj is null ) ? 1 : _tag.CompareTo( objTyped._tag ) );
    }

    /// <summary>
    /// The hash is the tag itself: 0 for Staging and 1 for Production.
    /// </summary>
    public int GetHashCode( IEqualityComparer comp ) { return (this is null) ? 0 : _tag; }

    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

    /// <summary>
    /// Two cases are equal exactly when their tags match; the comparer is ignored.
    /// </summary>
    public bool Equals( SiteEnvironment obj, IEqualityComparer comp ) { return (this is null) ? (obj is null) : (!(obj is null) && _tag is var _tag0 && obj._tag is var _tag1 && _tag0 == _tag1); }

    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    public bool Equals( object obj, IEqualityComparer comp ) { var that = this; var yobj = obj as SiteEnvironment;
      return (yobj is null) ? false : that.Equals(yobj, comp);
    }

    [SuppressMessage( "CodeSmell", "S125:Sections of code should not be commented out", Justification = "<Pending>" )]
    public Uri Root() {
      // PRISM_SITE_URL, when set, points both environments at this machine.
      Uri local = SiteAddress.Root;
      // Tag 1 is Production, and any other tag is treated as Staging.
      if ( Tag == 1 )
      {
        // With no local address configured, Production falls back to a fixed public root.
        return local ?? new Uri("https://www.vendor-site.example/");
      }
      else
      {
        // Staging uses its own fixed root, or the staging/ sub-path of the local address when one
        // is set. The trailing slash keeps later relative paths inside that folder, so
        // Resolve("learn.html") ends in staging/learn.html. The local root needs a trailing slash
        // of its own, or its last path segment is replaced instead of extended.
        return local is null ? new Uri("https://staging.vendor-site.example/") : new Uri( local, "staging/" );
      }
    }

    public Uri Resolve( string local ) {
      var that = this;
      // Standard relative URI resolution applies, so a path starting with "/" would drop the
      // root's path and start from the host, and any fragment in the path is kept.
      return new Uri( that.Root(), local );
    }

    public bool RequiresDeveloperLicense
    {
      [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
      [SuppressMessage( "Critical Code Smell", "S1764:Identical expressions should not be used on both sides of a binary operator", Justification = "<Pending>")]
      get
      {
        // False for both cases.
        return false;
      }
    }

    public static SiteEnvironment defaultForBuild
    {
      // Builds default to Production, and VallavanSite.SetCurrent refuses to switch away from
      // Production once it is current.
      [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )] get { return Production; }
    }

    /// <summary>
    /// Uses the same tag test as the comparer overload; IEquatable and Equals(object) both rely on
    /// it.
    /// </summary>
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    public bool Equals(SiteEnvironment obj) { return ( this is null ) ? ( obj is null ) : ( !( obj is null ) && _tag is var _tag0 && obj._tag is var _tag1 && _tag0 == _tag1 ); }
    /// <summary>
    /// Null and arguments that are not a SiteEnvironment return false without reaching the typed
    /// overload.
    /// </summary>
    [SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0022:Use expression body for methods", Justification = "<Pending>" )]
    [SuppressMessage( "Style", "IDE0019:Use pattern matching", Justification = "<Pending>" )]
    public sealed override bool Equals(object obj)  { var yobj = obj as SiteEnvironment; return yobj is null ? false : this.Equals( yobj ); }
  }
}
