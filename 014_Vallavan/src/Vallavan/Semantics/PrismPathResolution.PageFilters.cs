/*
 * Builds the declaration sequences for page and section nodes of a folded tree. Each method lazily
 * chains three sources, always in this order: what ro yields for ctx and p, then the folded
 * property results, then, at page and section level, the folded child results. The methods are
 * iterators, so nothing runs, ro included, until the caller enumerates. Each new enumeration calls
 * ro again.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics
{
  public static partial class PrismPathResolution
  {
    /// <summary>
    /// For one page control, the sequence is ro's items followed by that control's property
    /// results. A consumer that takes the first match therefore sees ro's items before the
    /// properties.
    /// </summary>
    internal static IEnumerable<DeclarationInObject> filterPaccPageControls (NodePath ctx, PageControl node,
      Tuple<int, FSharpOption<int>, string> pch,
      Folded<Property, IEnumerable<DeclarationInObject>> pacc,
      FSharpList<Position> p)
    {
      foreach (DeclarationInObject declarationInObject in PrismPathResolution.ro(ctx, p))
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in pacc.Result)
        yield return declarationInObject;
    }

    /// <summary>
    /// At page level, the folded page-control results come after the page's own properties. An
    /// empty fold adds nothing, and the earlier items are unaffected.
    /// </summary>
    internal static IEnumerable<DeclarationInObject> filterPaccPage (NodePath ctx,
      Folded<Properties, IEnumerable<DeclarationInObject>> pacc,
      Folded<PageControls, IEnumerable<DeclarationInObject>> pctrlsacc,
      FSharpList<Position> p)
    {
      foreach (DeclarationInObject declarationInObject in PrismPathResolution.ro(ctx, p))
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in pacc.Result)
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in pctrlsacc.Result)
        yield return declarationInObject;
    }

    /// <summary>
    /// This follows the same order as the page-control case, here for a single section control.
    /// </summary>
    internal static IEnumerable<DeclarationInObject> filterPaccSectionControls (
      NodePath ctx,
      Tuple<int, string, string, string, string, string> sch,
      Folded<Property, IEnumerable<DeclarationInObject>> pacc,
      FSharpList<Position> p)
    {
      foreach (DeclarationInObject declarationInObject in PrismPathResolution.ro(ctx, p))
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in pacc.Result)
        yield return declarationInObject;
    }

    /// <summary>
    /// Section-control results come last, after the section's properties.
    /// </summary>
    internal static IEnumerable<DeclarationInObject> filterPaccSection (NodePath ctx,
      Folded<Properties, IEnumerable<DeclarationInObject>> pacc,
      Folded<SectionControls, IEnumerable<DeclarationInObject>> scsacc,
      FSharpList<Position> p)
    {
      foreach (DeclarationInObject declarationInObject in PrismPathResolution.ro(ctx, p))
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in pacc.Result)
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in scsacc.Result)
        yield return declarationInObject;
    }

    /// <summary>
    /// The folded sections come after the properties, so their items always follow ro's items.
    /// </summary>
    internal static IEnumerable<DeclarationInObject> filterPaccSections (NodePath ctx,
      Folded<Properties, IEnumerable<DeclarationInObject>> pacc,
      Folded<Sections, IEnumerable<DeclarationInObject>> ssacc,
      FSharpList<Position> p)
    {
      foreach (DeclarationInObject declarationInObject in PrismPathResolution.ro(ctx, p))
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in pacc.Result)
        yield return declarationInObject;
      foreach (DeclarationInObject declarationInObject in ssacc.Result)
        yield return declarationInObject;
    }
  }
}
