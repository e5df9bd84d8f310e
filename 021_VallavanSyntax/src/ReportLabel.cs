/*
 * Models a report label as a closed set of four cases told apart by an integer tag: an empty label
 * (0), a sequence pairing two labels (1), a simple label with an identifier, a string, optional
 * attributes and positions (2), and a multilanguage label with an identifier, a list of
 * identifier-string pairs and positions (3). Every constructor is internal, so code outside the
 * assembly builds values only through ReportLabelEmpty and the New* factories. Each factory
 * returns a nested subclass whose base call stamps the matching tag. Readers test Tag or an Is*
 * property, then cast to that nested class to read its Item tuple.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;
/// <summary>
/// Equals is not overridden, so equality in C# is by reference: two labels built from equal tuples
/// are not Equal, while every read of ReportLabelEmpty returns the same stored object.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoComparison]
[NoEquality]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class ReportLabel
{
	/// <summary>
	/// Holds 0 to 3, set once by the constructor; Tag and every Is* property read it, so a subclass
	/// passing the wrong number to base would be reported as another case.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly int _tag;

	/// <summary>
	/// Shared instance for the empty case, created with tag 0 when the type initializes and handed
	/// out by ReportLabelEmpty.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly ReportLabel _unique_ReportLabelEmpty = new(0);
	/// <summary>
	/// When trimming keeps this constructor, the attribute keeps ReportLabel's fields, properties
	/// and nested types too, so reflection over the union, such as %A printing, still finds them.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
	[DebuggerNonUserCode]
	internal ReportLabel(int _tag)
	{
		this._tag = _tag;
	}


	/// <summary>
	/// Gets the constant case.
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static ReportLabel ReportLabelEmpty
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		get
		{
			return _unique_ReportLabelEmpty;
		}
	}

	/// <summary>
	/// Returns true if this is a constant case.
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsReportLabelEmpty => Tag == 0;

	/// <summary>
	/// Creates an instance of the parameterized case (DU).
	/// </summary>
	/// <param name="item">The parameter to use for initializing this instance.</param>
	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	[DebuggerNonUserCode]
	public static ReportLabel NewReportLabelSequence(ValueTuple<ReportLabel, ReportLabel> item)
	{
		// Either element may itself be a sequence, so labels nest as a binary tree:
		// NewReportLabelSequence((a, NewReportLabelSequence((b, ReportLabelEmpty)))) has tag 1,
		// and its Item.Item2 has tag 1 as well.
		return new ReportLabelSequence(item);
	}

	/// <summary>
	/// Returns true if this is a parameterized case.
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsReportLabelSequence => Tag == 1;

	/// <summary>
	/// Creates an instance of the parameterized case (DU).
	/// </summary>
	/// <param name="item">The parameter to use for initializing this instance.</param>
	[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
	[DebuggerNonUserCode]
	public static ReportLabel NewReportLabel(ValueTuple<Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>> item)
	{
		// The case named ReportLabel is built as SimpleReportLabel, which is why the fields are
		// also exposed through ReportLabelItem; F# represents None as null, so the third element
		// may be null.
		return new SimpleReportLabel(item);
	}

	/// <summary>
	/// Returns true if this is a parameterized case.
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsReportLabel => Tag == 2;

	/// <summary>
	/// Creates an instance of the parameterized case (DU).
	/// </summary>
	/// <param name="item">The parameter to use for initializing this instance.</param>
	[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
	[DebuggerNonUserCode]
	public static ReportLabel NewMultilanguageReportLabel(ValueTuple<Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>> item)
	{
		// An empty FSharpList is an object rather than null, so a label with no translations still
		// carries a list.
		return new MultilanguageReportLabel(item);
	}

	/// <summary>
	/// Returns true if this is a parameterized case.
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsMultilanguageReportLabel => Tag == 3;
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag
	{
		[DebuggerNonUserCode]
		get
		{
			return _tag;
		}
	}
	[SpecialName]
	[DebuggerNonUserCode]
	internal object __DebugDisplay()
	{
		// The DebuggerDisplay attributes call this with nq, so the debugger shows the formatted
		// text without surrounding quotes.
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportLabel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		// %A walks the union's structure, so a deeply nested sequence yields a correspondingly
		// long string.
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportLabel, string>, Unit, string, string, ReportLabel>("%+A")).Invoke(this);
	}

	public bool IsEmpty
	{
		get
		{
			// Gives the same answer as IsReportLabelEmpty; a sequence of two empty labels has tag
			// 1 and so returns false.
			if (Tag == 0)
			{
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Sequence case; the debugger shows it through ReportLabelSequenceDebugView rather than its
	/// hidden field.
	/// </summary>
	[Serializable]
	[DebuggerTypeProxy(typeof(ReportLabelSequenceDebugView))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[SpecialName]
	public class ReportLabelSequence : ReportLabel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly ValueTuple<ReportLabel, ReportLabel> item;
		/// <summary>
		/// Passes tag 1 to the base, which is what IsReportLabelSequence checks.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
		[DebuggerNonUserCode]
		internal ReportLabelSequence(ValueTuple<ReportLabel, ReportLabel> item) : base(1)
		{
			this.item = item;
		}
		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[DebuggerNonUserCode]
		public ValueTuple<ReportLabel, ReportLabel> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return item;
			}
		}
	}

	// C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
	// reads the fields of case ReportLabel from the union type.
	[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
	internal (Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) ReportLabelItem => ((SimpleReportLabel)this).Item;

	/// <summary>
	/// Simple case, tag 2; its class name differs from the case name ReportLabel.
	/// </summary>
	[Serializable]
	[DebuggerTypeProxy(typeof(SimpleReportLabelDebugView))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[SpecialName]
	public class SimpleReportLabel : ReportLabel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly ValueTuple<Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>> item;
		/// <summary>
		/// Passes tag 2 to the base, matching IsReportLabel.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
		[DebuggerNonUserCode]
		internal SimpleReportLabel(ValueTuple<Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>> item) : base(2)
		{
			this.item = item;
		}
		/// <summary>
		/// Marks this as field 0 of case 2, the same mapping ReportLabelItem carries on the union
		/// type.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		[DebuggerNonUserCode]
		public ValueTuple<Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return item;
			}
		}
	}
	/// <summary>
	/// Multilanguage case, tag 3; its item pairs one identifier with a list of identifier-string
	/// entries and positions.
	/// </summary>
	[Serializable]
	[DebuggerTypeProxy(typeof(MultilanguageReportLabelDebugView))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[SpecialName]
	public class MultilanguageReportLabel : ReportLabel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly ValueTuple<Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>> item;
		/// <summary>
		/// Passes tag 3 to the base, matching IsMultilanguageReportLabel.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
		[DebuggerNonUserCode]
		internal MultilanguageReportLabel(ValueTuple<Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>> item) : base(3)
		{
			this.item = item;
		}
		[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
		[DebuggerNonUserCode]
		public ValueTuple<Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return item;
			}
		}
	}
	/// <summary>
	/// Debugger proxy for the sequence case: it reads the internal item field directly and exposes
	/// it as Item, and _obj is hidden from the view.
	/// </summary>
	[SpecialName]
	internal class ReportLabelSequenceDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ReportLabelSequence _obj;
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
		[DebuggerNonUserCode]
		public ReportLabelSequenceDebugView(ReportLabelSequence obj)
		{
			_obj = obj;
		}
		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[DebuggerNonUserCode]
		public ValueTuple<ReportLabel, ReportLabel> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}
	}
	/// <summary>
	/// Debugger proxy for the simple case, built the same way; its Item carries the same field
	/// mapping as SimpleReportLabel.Item.
	/// </summary>
	[SpecialName]
	internal class SimpleReportLabelDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SimpleReportLabel _obj;

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
		[DebuggerNonUserCode]
		public SimpleReportLabelDebugView(SimpleReportLabel obj)
		{
			_obj = obj;
		}
		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		[DebuggerNonUserCode]
		public ValueTuple<Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}
	}
	/// <summary>
	/// Debugger proxy for the multilanguage case; like the other two, it holds the label it was
	/// given and returns that label's tuple unchanged.
	/// </summary>
	[SpecialName]
	internal class MultilanguageReportLabelDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal MultilanguageReportLabel _obj;

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLabel))]
		[DebuggerNonUserCode]
		public MultilanguageReportLabelDebugView(MultilanguageReportLabel obj)
		{
			_obj = obj;
		}
		/// <summary>
		/// Field 0 of case 3 matches the mapping on MultilanguageReportLabel.Item, so the debugger
		/// and FSharp.Core see the same field.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
		[DebuggerNonUserCode]
		public ValueTuple<Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}
	}
}
