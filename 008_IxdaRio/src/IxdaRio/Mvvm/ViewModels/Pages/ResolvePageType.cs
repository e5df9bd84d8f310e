/*
 * Maps a PrismPageKind to the Type of the page shown for that kind.
 */
using System;

namespace IxdaRio.Mvvm.ViewModels.Pages;

/// <summary>
/// FindUsagesPage and Usages share the value 54, so an implementation receives the same argument
/// for either and cannot tell them apart.
/// </summary>
public delegate Type ResolvePageType(PrismPageKind pageKind);
