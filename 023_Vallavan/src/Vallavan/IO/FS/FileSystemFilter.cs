/*
 * Wraps a predicate over FileSystemResource values in a single-case F# union, so that file systems
 * can test a resource through Accepts or read the raw function through Item. A filter is built in
 * one of three ways: from the shared AcceptAllFilter instance, from three name-based TextFilter
 * slots packed into a PathTextFilter, or by pairing two existing predicates in a ConjunctiveFilter
 * through And. The name helpers fill every slot they don't set with TextFilter.Empty. The string
 * overloads first run their text through TextFilter.Parse.
 */
using System;
using Vallavan.Basis;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.IO.FS
{
  using StructAttribute = System.Runtime.InteropServices.StructLayoutAttribute;
  using LayoutKind = System.Runtime.InteropServices.LayoutKind;
  using CharSet = System.Runtime.InteropServices.CharSet;
  using DebuggerDisplayAttribute = System.Diagnostics.DebuggerDisplayAttribute;
  using DynamicallyAccessedMemberTypes = System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes;
  using DynamicDependencyAttribute = System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute;

  [Serializable]
  [StructAttribute(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccessAttribute]
  [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public sealed class FileSystemFilter
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<FileSystemResource, bool> item;

    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static FileSystemFilter NewFilter(FSharpFunc<FileSystemResource, bool> item) => new FileSystemFilter(item);

    [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemFilter))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal FileSystemFilter(FSharpFunc<FileSystemResource, bool> item)
    {
      this.item = item;
    }

    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [System.Diagnostics.DebuggerNonUserCode]
    public FSharpFunc<FileSystemResource, bool> Item
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get { return this.item; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal string __DebugDisplay() => PrintFormatToString(new PrintfFormat<FSharpFunc<FileSystemFilter, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<FileSystemFilter, string>, Unit, string, string, FileSystemFilter>("%+A")).Invoke(this);

    /// <summary>
    /// Returns exactly what the wrapped predicate returns for resource, with no extra check.
    /// </summary>
    public bool Accepts(FileSystemResource resource) => this.item.Invoke(resource);

    public static FileSystemFilter Empty => FileSystemFilter.NewFilter(FileScanning.PathStepHelpers.AcceptAllFilter.Instance);

    /// <summary>
    /// Leaves both filters untouched and returns a new one; the argument's predicate goes to
    /// ConjunctiveFilter first and this instance's second.
    /// </summary>
    public FileSystemFilter And(FileSystemFilter filter) {
      var others = filter.item;
      var self = this.item;
      return NewFilter(new FileScanning.PathStepHelpers.ConjunctiveFilter(others, self));
    }

    public static FileSystemFilter IncludeFileNames(TextFilter filter) => Create(filter, TextFilter.Empty, TextFilter.Empty);

    public static FileSystemFilter ExcludeFileNames(TextFilter filter) => Create(TextFilter.Empty, filter, TextFilter.Empty);

    public static FileSystemFilter ExcludeDirectoryNames(TextFilter filter) => Create(TextFilter.Empty, TextFilter.Empty, filter);

    public static FileSystemFilter IncludeFileNames(string filter) => Create(TextFilter.Parse(filter), TextFilter.Empty, TextFilter.Empty);

    public static FileSystemFilter ExcludeFileNames(string filter) => Create(TextFilter.Empty, TextFilter.Parse(filter), TextFilter.Empty);

    public static FileSystemFilter ExcludeDirectoryNames(string filter) => Create(TextFilter.Empty, TextFilter.Empty, TextFilter.Parse(filter));

    /// <summary>
    /// Every name factory above ends here; for example ExcludeFileNames("x") becomes Create(Empty,
    /// Parse("x"), Empty), so only the second slot carries a rule.
    /// </summary>
    public static FileSystemFilter Create(TextFilter includeFileNames, TextFilter excludeFileNames, TextFilter excludeDirectoryNames) => NewFilter(new FileScanning.PathStepHelpers.PathTextFilter(includeFileNames, excludeFileNames, excludeDirectoryNames));
  }
}
