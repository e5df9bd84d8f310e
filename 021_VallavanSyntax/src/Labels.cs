/*
 * Wraps one pair of a report label and an immutable array of positions in a read-only, single-case
 * struct that is built through NewLabels and read back through Item. The debugger view and
 * ToString both render it with F# structured printing.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using System.Diagnostics;

namespace Vallavan.Syntax;

[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct Labels
{
	/// <summary>
	/// Hidden so that the debugger shows the string from __DebugDisplay rather than the raw tuple.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly ValueTuple<ReportLabel, ImmutableArray<Position>> item;

	private Labels(ValueTuple<ReportLabel, ImmutableArray<Position>> item)
	{
		this.item = item;
	}

	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	public static Labels NewLabels(ValueTuple<ReportLabel, ImmutableArray<Position>> item)
	{
		return new Labels(item);
	}

	/// <summary>
	/// On default(Labels) the tuple's array is a default ImmutableArray, so calling Length on it
	/// throws.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
	public ValueTuple<ReportLabel, ImmutableArray<Position>> Item => item;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag => 0;

	internal object __DebugDisplay()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Labels, string>>(
			new PrintfFormat<FSharpFunc<Labels, string>, Unit, string, string, Labels>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		// Uses %+A, while the debugger display uses the width and precision form "%+0.8A".
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Labels, string>>(
			new PrintfFormat<FSharpFunc<Labels, string>, Unit, string, string, Labels>("%+A")).Invoke(this);
	}
}
