/*
 * Stores a graph as five immutable arrays given at construction: sorted symbols plus head and
 * target or source arrays for outgoing and incoming edges. Nothing checks their lengths or
 * consistency; the properties return the stored arrays, and ToString renders the record through F#
 * %+A formatting.
 */
namespace Vallavan.Basis.Graph;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DenseGraph<Symbol>(
	ImmutableArray<Symbol> sortedSymbols,
	ImmutableArray<int> outHeads,
	ImmutableArray<int> outTargets,
	ImmutableArray<int> inHeads,
	ImmutableArray<int> inSources)
{
	internal ImmutableArray<Symbol> sortedSymbolArray = sortedSymbols;
	internal ImmutableArray<int> outHeadArray = outHeads;
	internal ImmutableArray<int> outTargetArray = outTargets;
	internal ImmutableArray<int> inHeadArray = inHeads;
	internal ImmutableArray<int> inSourceArray = inSources;

	/// <summary>
	/// Field indices 0 to 4 give F# tooling the record field order, which matches the constructor
	/// parameter order.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public ImmutableArray<Symbol> SortedSymbols { get => sortedSymbolArray; }
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public ImmutableArray<int> OutHeads { get => outHeadArray; }
	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public ImmutableArray<int> OutTargets { get => outTargetArray; }
	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public ImmutableArray<int> InHeads { get => inHeadArray; }
	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public ImmutableArray<int> InSources { get => inSourceArray; }

	/// <summary>
	/// %+A prints the record structurally, including its field names.
	/// </summary>
	public override string ToString() =>
		ExtraTopLevelOperators.PrintFormatToString(
			new PrintfFormat<FSharpFunc<DenseGraph<Symbol>, string>, Unit, string, string, DenseGraph<Symbol>>("%+A"))
			.Invoke(this);
}
