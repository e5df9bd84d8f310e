/*
 * Supplies small helpers for the license code: two feature predicates packaged as F# function
 * objects, an ordering and a hash for ProductStatus, User-Agent setup on an HttpClient, parsing of
 * a severity name, and a digits-only test for strings. Each predicate class holds no state and
 * exposes one shared Instance, so callers pass that object wherever an F# function from a feature
 * or a string to bool is expected. The two comparison methods walk the same chain of fields and
 * differ only in which comparer orders the severity. The hash folds releaseNotesLink,
 * downloadLink, statusSeverity, status, releaseDate and version in that order.
 */
namespace Vallavan.License.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Vallavan.Basis;
  using Vallavan.License;
  
  internal static class ProfileFilters
  {
    /// <summary>
    /// Marks a feature as a developer feature when the reflection lookup of
    /// DeveloperFeatureAttribute on its union case returns non-null; the cast to object makes the
    /// test a plain reference comparison with null.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class DeveloperFeatureFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal DeveloperFeatureFilter() {
      }
      
      public override bool Invoke(global::Vallavan.License.PrismFeature   feature) {
        return (object)global::Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<global::Vallavan.License.PrismFeature, global::Vallavan.License.DeveloperFeatureAttribute>(feature) != null;
      }
      
      /// <summary>
      /// The filter holds no state, so this one shared instance serves every caller.
      /// </summary>
      internal static readonly global::Vallavan.License.Internal.ProfileFilters.DeveloperFeatureFilter Instance = new global::Vallavan.License.Internal.ProfileFilters.DeveloperFeatureFilter();
    }
    
    /// <summary>
    /// Keeps exactly the features whose IsEndUserFeature property is true; the decision lies
    /// entirely in that property.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class EndUserFeatureFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal EndUserFeatureFilter() {
      }
      
      public override bool Invoke(global::Vallavan.License.PrismFeature   feature) {
        return feature.IsEndUserFeature;
      }
      
      internal static readonly global::Vallavan.License.Internal.ProfileFilters.EndUserFeatureFilter Instance = new global::Vallavan.License.Internal.ProfileFilters.EndUserFeatureFilter();
    }
  }
  
  internal static class ProductStatusOps
  {
    /// <summary>
    /// Orders by releaseDate, then status, then statusSeverity, then downloadLink, then
    /// releaseNotesLink, and returns the first nonzero result, so a later field matters only when
    /// all earlier ones tie. For example, with equal dates and status "Beta" against "Stable",
    /// CompareOrdinal returns a negative number and severity is never read. Callers should test the
    /// sign, because the raw difference is returned rather than -1 or 1. Ordinal comparison puts
    /// "Z" before "a" and a null string before any non-null one.
    /// </summary>
    internal static int CompareProductStatus(global::Vallavan.License.ProductStatus   @this, global::Vallavan.License.ProductStatus   obj, global::Microsoft.FSharp.Core.Unit   unitVar) {
      int dateOrder;
      // Severity is ordered with F#'s generic comparer here, while the overload below uses the
      // comparer its caller passes.
      global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
      dateOrder = global::System.DateTime.Compare(@this.releaseDate, obj.releaseDate);
      if (dateOrder < 0)
      {
        return dateOrder;
      }
      if (dateOrder > 0)
      {
        return dateOrder;
      }
      else
      {
        int statusOrder = global::System.String.CompareOrdinal(@this.status, obj.status);
        if (statusOrder < 0)
        {
          return statusOrder;
        }
        if (statusOrder > 0)
        {
          return statusOrder;
        }
        else
        {
          int severityOrder;
          global::Vallavan.License.StatusSeverity ownSeverity = @this.statusSeverity;
          global::Vallavan.License.StatusSeverity otherSeverity = obj.statusSeverity;
          severityOrder = ownSeverity.CompareTo((object)otherSeverity, comparer);
          if (severityOrder < 0)
          {
            return severityOrder;
          }
          if (severityOrder > 0)
          {
            return severityOrder;
          }
          else
          {
            int downloadOrder = global::System.String.CompareOrdinal(@this.downloadLink, obj.downloadLink);
            if (downloadOrder < 0)
            {
              return downloadOrder;
            }
            if (downloadOrder > 0)
            {
              return downloadOrder;
            }
            else
            {
              // This is the last tie-breaker, so a zero here means every compared field is equal.
              return global::System.String.CompareOrdinal(@this.releaseNotesLink, obj.releaseNotesLink);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Walks the same field chain as CompareProductStatus, except that statusSeverity is ordered
    /// with the caller's comp. A custom comparer therefore affects only that step, and dates and
    /// strings keep their date or ordinal order.
    /// </summary>
    internal static int CompareProductStatusWithComparer(global::System.Collections.IComparer   comp, global::Vallavan.License.ProductStatus   @this, global::Vallavan.License.ProductStatus   objTemp, global::Microsoft.FSharp.Core.Unit   unitVar) {
      int dateOrder = global::System.DateTime.Compare(@this.releaseDate, objTemp.releaseDate);
      if (dateOrder < 0)
      {
        return dateOrder;
      }
      if (dateOrder > 0)
      {
        return dateOrder;
      }
      else
      {
        int statusOrder = global::System.String.CompareOrdinal(@this.status, objTemp.status);
        if (statusOrder < 0)
        {
          return statusOrder;
        }
        if (statusOrder > 0)
        {
          return statusOrder;
        }
        else
        {
          int severityOrder;
          global::Vallavan.License.StatusSeverity ownSeverity = @this.statusSeverity;
          global::Vallavan.License.StatusSeverity otherSeverity = objTemp.statusSeverity;
          severityOrder = ownSeverity.CompareTo((object)otherSeverity, comp);
          if (severityOrder < 0)
          {
            return severityOrder;
          }
          if (severityOrder > 0)
          {
            return severityOrder;
          }
          else
          {
            int downloadOrder = global::System.String.CompareOrdinal(@this.downloadLink, objTemp.downloadLink);
            if (downloadOrder < 0)
            {
              return downloadOrder;
            }
            if (downloadOrder > 0)
            {
              return downloadOrder;
            }
            else
            {
              return global::System.String.CompareOrdinal(@this.releaseNotesLink, objTemp.releaseNotesLink);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Starts from 0 and folds in each field as hash = -1640531527 + (fieldHash + (hash &lt;&lt; 6)
    /// + (hash &gt;&gt; 2)), so the same value gives a different result in a different position. If
    /// releaseNotesLink is null, its field hash is 0 and the first step gives -1640531527 + (0 + 0
    /// + 0) = -1640531527.
    /// </summary>
    internal static int GetProductStatusHashCode(global::System.Collections.IEqualityComparer   comp, global::Vallavan.License.ProductStatus   @this, global::Microsoft.FSharp.Core.Unit   unitVar) {
      int hash = 0;
      int seed = -1640531527;
      string text = @this.releaseNotesLink;
      int releaseNotesHash;
      // A null string adds 0 to the hash, which avoids calling GetHashCode on null.
      if (text == null)
      {
        releaseNotesHash = 0;
      }
      else
      {
        releaseNotesHash = text.GetHashCode();
      }
      hash = seed + (releaseNotesHash + ((hash << 6) + (hash >> 2)));
      int downloadSeed = -1640531527;
      text = @this.downloadLink;
      int downloadHash;
      if (text == null)
      {
        downloadHash = 0;
      }
      else
      {
        downloadHash = text.GetHashCode();
      }
      hash = downloadSeed + (downloadHash + ((hash << 6) + (hash >> 2)));
      // Severity and releaseDate are hashed through comp, but the string fields use their own
      // GetHashCode and ignore comp.
      hash = -1640531527 + (@this.statusSeverity.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      int statusSeed = -1640531527;
      text = @this.status;
      int statusHash;
      if (text == null)
      {
        statusHash = 0;
      }
      else
      {
        statusHash = text.GetHashCode();
      }
      hash = statusSeed + (statusHash + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTime>(comp, @this.releaseDate) + ((hash << 6) + (hash >> 2)));
      int versionSeed = -1640531527;
      text = @this.version;
      int versionHash;
      if (text == null)
      {
        versionHash = 0;
      }
      else
      {
        versionHash = text.GetHashCode();
      }
      // Version enters only at this final fold.
      hash = versionSeed + (versionHash + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    
    /// <summary>
    /// Adds two User-Agent entries, "IxdaRioForAL/&lt;version&gt;" and "(os)". Because they
    /// are added to DefaultRequestHeaders, every request on this client carries them, and calling
    /// this twice on the same client adds the entries twice.
    /// </summary>
    internal static void AddUserAgentHeaders(string   os, global::System.Net.Http.HttpClient   client) {
      global::System.Net.Http.Headers.ProductInfoHeaderValue productHeader;
      // The version token is taken from PrismEnv.ProductVersion.
      productHeader = new global::System.Net.Http.Headers.ProductInfoHeaderValue("IxdaRioForAL", global::Vallavan.Basis.PrismEnv.ProductVersion);
      // The one-argument ProductInfoHeaderValue constructor takes a header comment, and a comment
      // must be enclosed in parentheses, so os is wrapped.
      global::System.Net.Http.Headers.ProductInfoHeaderValue platformHeader = new global::System.Net.Http.Headers.ProductInfoHeaderValue(string.Concat("(", os, ")"));
      // Adding the product before the platform makes the header read product/version first and
      // (os) after it.
      client.DefaultRequestHeaders.UserAgent.Add(productHeader);
      client.DefaultRequestHeaders.UserAgent.Add(platformHeader);
    }
    
    /// <summary>
    /// Reads a StatusSeverity case by name; any other text is an error naming the service it came from.
    /// </summary>
    internal static global::Vallavan.License.StatusSeverity ParseStatusSeverity(global::System.Uri   service, string   text) {
      // Surrounding whitespace is trimmed, but matching is case-sensitive: " Warning " gives
      // Warning, while "warning" or null falls to the default and throws. The message quotes the
      // untrimmed text, and a null service shows as empty text.
      switch (text?.Trim())
      {
        case "Information": return global::Vallavan.License.StatusSeverity.Information;
        case "Warning": return global::Vallavan.License.StatusSeverity.Warning;
        case "Error": return global::Vallavan.License.StatusSeverity.Error;
        case "CriticalError": return global::Vallavan.License.StatusSeverity.CriticalError;
        default: throw new global::System.FormatException(string.Concat("Unknown status severity '", text, "' from ", service?.ToString()));
      }
    }

    /// <summary>
    /// True when every character of the part is a digit.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class StringPredicate : global::Microsoft.FSharp.Core.FSharpFunc<string, bool>
    {
      /// <summary>
      /// Applies DigitCharPredicate to each character of the part through StringModule.ForAll, so
      /// an empty part has no character to fail and gives true.
      /// </summary>
      public override bool Invoke(string   part) {
        return global::Microsoft.FSharp.Core.StringModule.ForAll(global::Microsoft.FSharp.Core.FuncConvert.FromFunc<char, bool>(global::Vallavan.License.Internal.ProductStatusOps.DigitCharPredicate.Invoke), part);
      }

      /// <summary>
      /// The predicate holds no state, so one shared instance serves every caller.
      /// </summary>
      internal static readonly global::Vallavan.License.Internal.ProductStatusOps.StringPredicate Instance = new global::Vallavan.License.Internal.ProductStatusOps.StringPredicate();
    }

    [global::System.Serializable()]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal static class DigitCharPredicate
    {
      /// <summary>
      /// char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9, so digits from
      /// other scripts also pass StringPredicate.
      /// </summary>
      internal static bool Invoke(char c) {
        return char.IsDigit(c);
      }
    }
  }
}
