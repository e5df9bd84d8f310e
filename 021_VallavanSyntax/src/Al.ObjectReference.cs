/*
 * Classifies and names AL object types, and builds the static lookup tables the syntax layer reads
 * by name. ObjectReferenceActivePatterns tests an ObjectReference's Type and yields its Reference
 * on a match. ObjectTypeExtensions parses names into ObjectType, renders them, ranks them and
 * sorts them into families. The StartupCode classes build their data once, in static constructors.
 * ObjectReference sorts every ObjectType value by GetSortOrder. QualifiedName installs the shared
 * IdentifierNameEqualityComparer, and the property, annotation and type-id tables map names to
 * values ignoring case. AlQuoting wraps names in a quote character and doubles any quote already
 * inside.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
	/// <summary>
	/// Each As* member compares input.Type with one ObjectType and returns input.Reference in
	/// ValueSome on a match, else ValueNone. FSharpValueOption is a struct, so a failed match
	/// allocates nothing. The members are independent and none inspects the Reference itself.
	/// </summary>
	[AutoOpen]
	[CompilationMapping(SourceConstructFlags.Module)]
	public static class ObjectReferenceActivePatterns
	{
		/// <summary>
		/// Matches input with <c>ObjectType.Table</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsTable(ObjectReference input) => input.Type == ObjectType.Table
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.TableExtension</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsTableExtension(ObjectReference input) =>
			input.Type == ObjectType.TableExtension ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Page</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsPage(ObjectReference input) => input.Type == ObjectType.Page
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.PageExtension</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsPageExtension(ObjectReference input) =>
			input.Type == ObjectType.PageExtension ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Report</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsReport(ObjectReference input) => input.Type == ObjectType.Report
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.ReportExtension</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsReportExtension(ObjectReference input) =>
			input.Type == ObjectType.ReportExtension ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Codeunit</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsCodeunit(ObjectReference input) => input.Type == ObjectType.Codeunit
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.XmlPort</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsXmlPort(ObjectReference input) => input.Type == ObjectType.XmlPort
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Query</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsQuery(ObjectReference input) => input.Type == ObjectType.Query
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.ControlAddIn</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsControlAddIn(ObjectReference input) =>
			input.Type == ObjectType.ControlAddIn ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Enum</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsEnum(ObjectReference input) => input.Type == ObjectType.Enum
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.EnumExtension</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsEnumExtension(ObjectReference input) =>
			input.Type == ObjectType.EnumExtension ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.PageCustomization</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsPageCustomization(ObjectReference input) =>
			input.Type == ObjectType.PageCustomization
				? FSharpValueOption<Reference>.NewValueSome(input.Reference)
				: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Profile</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsProfile(ObjectReference input) => input.Type == ObjectType.Profile
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.PermissionSet</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsPermissionSet(ObjectReference input) =>
			input.Type == ObjectType.PermissionSet ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.PermissionSetExtension</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsPermissionSetExtension(ObjectReference input) =>
			input.Type == ObjectType.PermissionSetExtension
				? FSharpValueOption<Reference>.NewValueSome(input.Reference)
				: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Entitlement</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsEntitlement(ObjectReference input) =>
			input.Type == ObjectType.Entitlement ? FSharpValueOption<Reference>.NewValueSome(input.Reference) : FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.DotNet</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsDotNet(ObjectReference input) => input.Type == ObjectType.DotNet
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;

		/// <summary>
		/// Matches input with <c>ObjectType.Interface</c>
		/// </summary>
		[SpecialName]
		public static FSharpValueOption<Reference> AsInterface(ObjectReference input) => input.Type == ObjectType.Interface
			? FSharpValueOption<Reference>.NewValueSome(input.Reference)
			: FSharpValueOption<Reference>.ValueNone;
	}

	/// <summary>
	/// Helpers over ObjectType: parsing from text, the source spelling, a display rank, and
	/// predicates that sort each type into a family.
	/// </summary>
	[AutoOpen]
	[CompilationMapping(SourceConstructFlags.Module)]
	public static class ObjectTypeExtensions
	{
		/// <summary>
		/// Returns ValueSome only when the span names an ObjectType; an empty span or an unknown
		/// name gives ValueNone.
		/// </summary>
		public static FSharpValueOption<ObjectType> TryParseObjectType(ReadOnlySpan<char> name)
		{
			// Passing true makes the match ignore case, so "table" and "TABLE" both give
			// ObjectType.Table. Enum.TryParse also accepts a numeric string, which yields the
			// value with that number.
			if (System.Enum.TryParse<ObjectType>(name, true, out var objectType))
				return FSharpValueOption<ObjectType>.NewValueSome(objectType);

			// Maps the spelling "Dotnet", in any case, to ObjectType.DotNet.
			if (MemoryExtensions.Equals(name, "Dotnet", StringComparison.OrdinalIgnoreCase))
				return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.DotNet);

			return FSharpValueOption<ObjectType>.ValueNone;
		}

		/// <summary>The same parse as <see cref="TryParseObjectType"/>.</summary>
		public static FSharpValueOption<ObjectType> TryParse(ReadOnlySpan<char> name) => TryParseObjectType(name);

		/// <summary>The type as written in source: the member's own spelling (see <see cref="GetObjectTypeName"/>).</summary>
		public static string ToSource(ObjectType objectType) => GetObjectTypeName(objectType);

		/// <summary>
		/// Returns the member's own spelling for the twenty types listed, so TryParseObjectType
		/// reads the result back as the same value. Form, MenuSuite, Dataport, Prelude, JsonObject,
		/// TableType and Database reach the discard arm and throw MatchFailureException.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static string GetObjectTypeName(ObjectType objectType) => objectType switch
		{
			ObjectType.Table => "Table",
			ObjectType.TableExtension => "TableExtension",
			ObjectType.Page => "Page",
			ObjectType.PageExtension => "PageExtension",
			ObjectType.Report => "Report",
			ObjectType.ReportExtension => "ReportExtension",
			ObjectType.Codeunit => "Codeunit",
			ObjectType.XmlPort => "XmlPort",
			ObjectType.Query => "Query",
			ObjectType.ControlAddIn => "ControlAddIn",
			ObjectType.Enum => "Enum",
			ObjectType.EnumExtension => "EnumExtension",
			ObjectType.PageCustomization => "PageCustomization",
			ObjectType.Profile => "Profile",
			ObjectType.ProfileExtension => "ProfileExtension",
			ObjectType.DotNet => "DotNet",
			ObjectType.Interface => "Interface",
			ObjectType.PermissionSet => "PermissionSet",
			ObjectType.PermissionSetExtension => "PermissionSetExtension",
			ObjectType.Entitlement => "Entitlement",
			_ => throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Syntax\\Al.ObjectReference.fs",
				110,
				18)
		};

		/// <summary>
		/// Ranks types for display from 1 to 27, with no rank used twice. Each base type is
		/// followed by its extension, and some types are placed out of enum order.
		/// PageCustomization is 5 and ControlAddIn is 6, both ahead of Report at 7, and Interface
		/// at 10 sits between Codeunit and XmlPort. BuildSorted uses this as its key, so any
		/// ObjectType value without an arm here makes that static initialiser throw.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static int GetSortOrder(ObjectType objectType) => objectType switch
		{
			ObjectType.Table => 1,
			ObjectType.TableExtension => 2,
			ObjectType.Page => 3,
			ObjectType.PageExtension => 4,
			ObjectType.Report => 7,
			ObjectType.ReportExtension => 8,
			ObjectType.Codeunit => 9,
			ObjectType.XmlPort => 11,
			ObjectType.Query => 12,
			ObjectType.ControlAddIn => 6,
			ObjectType.Enum => 13,
			ObjectType.EnumExtension => 14,
			ObjectType.PageCustomization => 5,
			ObjectType.Profile => 15,
			ObjectType.ProfileExtension => 16,
			ObjectType.DotNet => 17,
			ObjectType.Interface => 10,
			ObjectType.PermissionSet => 18,
			ObjectType.PermissionSetExtension => 19,
			ObjectType.Entitlement => 20,
			ObjectType.Form => 21,
			ObjectType.MenuSuite => 22,
			ObjectType.Dataport => 23,
			ObjectType.Prelude => 24,
			ObjectType.JsonObject => 25,
			ObjectType.TableType => 26,
			ObjectType.Database => 27,
			_ => throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Syntax\\Al.ObjectReference.fs",
				133,
				18)
		};

		/// <summary>
		/// True only for the six *Extension types. All twenty-seven listed types are split between
		/// the two arms.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsExtension(ObjectType objectType) => objectType switch
		{
			ObjectType.Table or ObjectType.Page or ObjectType.Report or ObjectType.Codeunit or ObjectType.XmlPort
				or ObjectType.Query or ObjectType.ControlAddIn or ObjectType.Enum or ObjectType.PageCustomization
				or ObjectType.Profile or ObjectType.DotNet or ObjectType.Interface or ObjectType.PermissionSet
				or ObjectType.Entitlement or ObjectType.Form or ObjectType.MenuSuite or ObjectType.Dataport
				or ObjectType.Prelude or ObjectType.JsonObject or ObjectType.TableType or ObjectType.Database => false,
			ObjectType.TableExtension or ObjectType.PageExtension or ObjectType.ReportExtension or ObjectType.EnumExtension
				or ObjectType.ProfileExtension or ObjectType.PermissionSetExtension => true,
			_ => throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Syntax\\Al.ObjectReference.fs",
				159,
				18)
		};

		/// <summary>
		/// True for the six types that have a matching *Extension type: Table, Page, Report, Enum,
		/// Profile and PermissionSet. An extension type is never itself extendable, so IsExtension
		/// and IsExtendable are never both true for one value.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsExtendable(ObjectType objectType) => objectType switch
		{
			ObjectType.Table or ObjectType.Page or ObjectType.Report or ObjectType.Enum or ObjectType.Profile
				or ObjectType.PermissionSet => true,
			ObjectType.TableExtension or ObjectType.PageExtension or ObjectType.ReportExtension or ObjectType.Codeunit
				or ObjectType.XmlPort or ObjectType.Query or ObjectType.ControlAddIn or ObjectType.EnumExtension
				or ObjectType.PageCustomization or ObjectType.ProfileExtension or ObjectType.DotNet or ObjectType.Interface
				or ObjectType.PermissionSetExtension or ObjectType.Entitlement or ObjectType.Form
				or ObjectType.MenuSuite or ObjectType.Dataport or ObjectType.Prelude or ObjectType.JsonObject or ObjectType.TableType or ObjectType.Database => false,
			_ => throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Syntax\\Al.ObjectReference.fs",
				184,
				18)
		};

		/// <summary>
		/// True for the same twenty types that GetObjectTypeName can spell.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsKnownObjectType(ObjectType objectType) => objectType switch
		{
			ObjectType.Table or ObjectType.TableExtension or ObjectType.Page or ObjectType.PageExtension
				or ObjectType.Report or ObjectType.ReportExtension or ObjectType.Codeunit or ObjectType.XmlPort
				or ObjectType.Query or ObjectType.ControlAddIn or ObjectType.Enum or ObjectType.EnumExtension
				or ObjectType.PageCustomization or ObjectType.Profile or ObjectType.ProfileExtension or ObjectType.DotNet
				or ObjectType.Interface or ObjectType.PermissionSet or ObjectType.PermissionSetExtension
				or ObjectType.Entitlement => true,
			_ => throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Syntax\\Al.ObjectReference.fs",
				223,
				18)
		};

		/// <summary>
		/// True for the eleven types listed, and false through the discard arm for every other
		/// value, so this predicate never throws.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsClassicObject(ObjectType objectType) => objectType switch
		{
			ObjectType.Table or ObjectType.TableExtension or ObjectType.Page or ObjectType.PageExtension
				or ObjectType.Report or ObjectType.ReportExtension or ObjectType.Codeunit or ObjectType.XmlPort
				or ObjectType.Query or ObjectType.ControlAddIn or ObjectType.Interface => true,
			_ => false
		};

		/// <summary>
		/// Each single-type predicate from here on is a plain equality test on the enum value and
		/// never throws.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsTableExtension(ObjectType objectType) => objectType == ObjectType.TableExtension;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsPageExtension(ObjectType objectType) => objectType == ObjectType.PageExtension;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsReportExtension(ObjectType objectType) => objectType == ObjectType.ReportExtension;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsEnumExtension(ObjectType objectType) => objectType == ObjectType.EnumExtension;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsPermissionSetExtension(ObjectType objectType) => objectType == ObjectType.PermissionSetExtension;

		/// <summary>
		/// Base-type tests. IsTable(ObjectType.TableExtension) is false; use IsExtension to test
		/// for the family.
		/// </summary>
		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsTable(ObjectType objectType) => objectType == ObjectType.Table;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsPage(ObjectType objectType) => objectType == ObjectType.Page;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsReport(ObjectType objectType) => objectType == ObjectType.Report;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsCodeunit(ObjectType objectType) => objectType == ObjectType.Codeunit;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsXmlPort(ObjectType objectType) => objectType == ObjectType.XmlPort;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsQuery(ObjectType objectType) => objectType == ObjectType.Query;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsControlAddIn(ObjectType objectType) => objectType == ObjectType.ControlAddIn;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsEnum(ObjectType objectType) => objectType == ObjectType.Enum;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsPageCustomization(ObjectType objectType) => objectType == ObjectType.PageCustomization;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsProfile(ObjectType objectType) => objectType == ObjectType.Profile;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsPermissionSet(ObjectType objectType) => objectType == ObjectType.PermissionSet;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsEntitlement(ObjectType objectType) => objectType == ObjectType.Entitlement;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsDotNet(ObjectType objectType) => objectType == ObjectType.DotNet;

		[CompilationArgumentCounts(new[] { 1, 0 })]
		public static bool IsInterface(ObjectType objectType) => objectType == ObjectType.Interface;
	}
}

namespace Vallavan.Syntax.StartupCode
{
	/// <summary>
	/// Holds ObjectType values ordered by GetSortOrder, computed once when the class is first
	/// touched.
	/// </summary>
	internal static class ObjectReference
	{
		/// <summary>
		/// Deferred holder for the sorted array. The static constructor forces it at once, so its
		/// Value always matches Sorted.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly Lazy<ImmutableArray<Vallavan.Syntax.ObjectType>> LazySorted;

		/// <summary>
		/// Every ObjectType value in GetSortOrder order. It begins Table, TableExtension, Page,
		/// PageExtension, PageCustomization, ControlAddIn, Report.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly ImmutableArray<Vallavan.Syntax.ObjectType> Sorted;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int LoadState;

		/// <summary>
		/// Collects every declared ObjectType value and sorts it by OrderKeySelector, that is by
		/// GetSortOrder, into an ImmutableArray.
		/// </summary>
		internal static ImmutableArray<Vallavan.Syntax.ObjectType> BuildSorted()
		{
			// Enum.GetValues returns one entry per declared name, so the sort sees every member,
			// including Form and the other types that GetObjectTypeName rejects.
			Vallavan.Syntax.ObjectType[] allObjectTypes = System.Enum.GetValues<Vallavan.Syntax.ObjectType>();

			// Because every rank is distinct, the result does not depend on whether the sort is
			// stable.
			return ImmutableArray.CreateRange<Vallavan.Syntax.ObjectType>(SeqModule.SortBy<Vallavan.Syntax.ObjectType, int>(
				OrderKeySelector.Instance, (IEnumerable<Vallavan.Syntax.ObjectType>)allObjectTypes));
		}

		/// <summary>
		/// Exposes the Lazy wrapper, so callers can share the instance the static constructor
		/// filled.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Value)]
		internal static Lazy<ImmutableArray<Vallavan.Syntax.ObjectType>> SortedLazy
		{
			get { return LazySorted; }
		}

		/// <summary>
		/// The order matters here. LazySorted must be assigned before SortedLazy.Value is read, or
		/// the getter would return a null Lazy.
		/// </summary>
		static ObjectReference()
		{
			LazySorted = Microsoft.FSharp.Control.LazyExtensions.Create<ImmutableArray<Vallavan.Syntax.ObjectType>>(
				SortedObjectTypesFactory.Instance);
			// Reading Value runs BuildSorted now, so a type missing from GetSortOrder surfaces as
			// a TypeInitializationException on first use of this class.
			Sorted = SortedLazy.Value;
		}

		/// <summary>
		/// A function object of type ObjectType -&gt; int, used as the sort key. It holds no state,
		/// so one shared Instance serves every call.
		/// </summary>
		[Serializable]
		internal sealed class OrderKeySelector : FSharpFunc<Vallavan.Syntax.ObjectType, int>
		{
			[DebuggerNonUserCode]
			internal OrderKeySelector()
			{
			}

			/// <summary>
			/// Returns GetSortOrder's rank. For example, Interface gives 10, which places it after
			/// Codeunit at 9.
			/// </summary>
			public override int Invoke(Vallavan.Syntax.ObjectType x)
			{
				return Vallavan.Syntax.ObjectTypeExtensions.GetSortOrder(x);
			}

			/// <summary>
			/// A singleton that SeqModule.SortBy receives in BuildSorted.
			/// </summary>
			internal static readonly OrderKeySelector Instance = new OrderKeySelector();
		}

		/// <summary>
		/// A unit -&gt; array function used to create LazySorted. Each Invoke rebuilds the array
		/// from scratch, so the Lazy is what keeps it to one build.
		/// </summary>
		[Serializable]
		internal sealed class SortedObjectTypesFactory : FSharpFunc<Unit, ImmutableArray<Vallavan.Syntax.ObjectType>>
		{
			[DebuggerNonUserCode]
			internal SortedObjectTypesFactory()
			{
			}

			public override ImmutableArray<Vallavan.Syntax.ObjectType> Invoke(Unit a)
			{
				return BuildSorted();
			}

			internal static readonly SortedObjectTypesFactory Instance = new SortedObjectTypesFactory();
		}
	}
}

namespace Vallavan.Syntax.StartupCode
{
	/// <summary>
	/// The static constructor creates the single IdentifierNameEqualityComparer and marks it ready.
	/// </summary>
	internal static class QualifiedName
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int InitOrder;

		static QualifiedName()
		{
			// The instance is stored before the flag is raised, so code that sees initialized
			// equal to 1 finds instance already set.
			Vallavan.Syntax.IdentifierNameEqualityComparer.instance = new Vallavan.Syntax.IdentifierNameEqualityComparer();
			Vallavan.Syntax.IdentifierNameEqualityComparer.initialized = 1;
		}

		/// <summary>
		/// A function that ends in an exception instead of producing a QualifiedName, for use where
		/// no qualifier exists.
		/// </summary>
		[Serializable]
		internal sealed class NoQualifierFactory : FSharpFunc<Unit, Vallavan.Syntax.QualifiedName>
		{
			[DebuggerNonUserCode]
			internal NoQualifierFactory()
			{
			}

			/// <summary>
			/// Never returns. Operators.Failure builds an Exception with the given message, and
			/// this line throws it.
			/// </summary>
			public override Vallavan.Syntax.QualifiedName Invoke(Unit unit)
			{
				throw Operators.Failure("No qualifiers available");
			}

			internal static readonly NoQualifierFactory Instance = new NoQualifierFactory();
		}
	}
}

namespace Vallavan.Syntax
{
	/// <summary>
	/// AL Quoting rules
	/// https://learn.microsoft.com/en-us/dynamics365/business-central/dev-itpro/developer/devenv-al-quoted-identifiers?toc=%2Fdynamics365%2Fbusiness-central%2Ftoc.json
	/// </summary>
	[RequireQualifiedAccess]
	[CompilationMapping(SourceConstructFlags.Module)]
	public static partial class AlQuoting
	{
		/// <summary>
		/// The quote character AL uses for identifiers; the *With methods take the character as a
		/// parameter instead.
		/// </summary>
		[Literal]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public const char QuoteChar = '"';

		/// <summary>
		/// Accepts any Unicode letter or '_', but not a digit, unlike IsLetterOrDigitOrUnderscore.
		/// </summary>
		internal static bool IsLetterOrUnderscore(char ch)
		{
			if (Char.IsLetter(ch))
				return true;
			return ch == '_';
		}

		/// <summary>
		/// Accepts Unicode letters, Unicode digits and '_'.
		/// </summary>
		internal static bool IsLetterOrDigitOrUnderscore(char ch)
		{
			if (Char.IsLetterOrDigit(ch))
				return true;
			return ch == '_';
		}

		/// <summary>
		/// Always wraps the name in quoteChar and doubles each quoteChar already inside it. With
		/// '"', the name a"b becomes "a""b", and a plain abc becomes "abc".
		/// </summary>
		public static string QuotedWith(string name, char quoteChar)
		{
			// A null name is treated as empty, and the result is just two quote characters.
			if (name is null)
				return
					Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new
						PrintfFormat<string, Unit, string, string, Tuple<char, char>>("%P()%P()",
							new object[]
							{
								quoteChar,
								quoteChar
							}, null));

			// The doubling pass runs only when the quote actually occurs, so most names skip the
			// Replace.
			if (name.Contains(quoteChar))
			{
				// The %P() placeholders are filled in order from the object array, so this string
				// is quoteChar written twice.
				var quote =
					Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new
						PrintfFormat<string, Unit, string, string, Tuple<char, char>>("%P()%P()",
							new object[]
							{
								quoteChar,
								quoteChar
							}, null));

				// Replaces every occurrence, so a name made only of one quote, such as ", escapes
				// to "" and is then wrapped to """".
				var escaped = name.Replace(quoteChar.ToString(), quote);

				// Wraps the escaped text: quoteChar, then the escaped name, then quoteChar.
				return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new
					PrintfFormat<string, Unit, string, string, Tuple<char, string, char>>("%P()%P()%P()",
						new object[]
						{
							quoteChar,
							escaped,
							quoteChar
						}, null));
			}

			// A name without quotes is wrapped as is; no other characters are escaped.
			return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new
					PrintfFormat<string, Unit, string, string, Tuple<char, string, char>>("%P()%P()%P()",
						new object[]
						{
							quoteChar,
							name,
							quoteChar
						}, null))
				;
		}

		/// <summary>
		/// Leaves the name unchanged when IsQuotedWith accepts it, so calling this twice gives the
		/// same result as calling it once.
		/// </summary>
		public static string EnsureQuotedWith(string name, char quoteChar)
		{
			if (IsQuotedWith(name.AsSpan(), quoteChar))
				return name;

			// Otherwise it falls through to QuotedWith, which escapes and wraps the name.
			return QuotedWith(name, quoteChar);
		}

		/// <summary>
		/// Quotes only when needed. A name that passes IsSimpleName or IsQuotedWith comes back as
		/// it was, and any other name is escaped and wrapped.
		/// </summary>
		public static string QuotedWhenRequiredWith(string name, char quoteChar)
		{
			// Null and empty both become two quote characters, because an empty name cannot stand
			// as an identifier on its own.
			if (String.IsNullOrEmpty(name))
				return AlQuoting.QuotedWith("", quoteChar);

			if (IsSimpleName(name.AsSpan()) || IsQuotedWith(name.AsSpan(), quoteChar))
				return name;

			// Reached for names that neither check accepts, so any inner quotes are doubled here.
			return QuotedWith(name, quoteChar);
		}
	}
}

namespace Vallavan.Syntax
{
	/// <summary>
	/// AL Module
	/// </summary>
	[RequireQualifiedAccess]
	[CompilationMapping(SourceConstructFlags.Module)]
	public static class AlModule
	{
		/// <summary>
		/// Exposes the operator === for AL names, which ignore case.
		/// </summary>
		[CompilationArgumentCounts(new int[] { 1, 1 })]
		[SpecialName]
		public static bool op_EqualsEqualsEquals(string name1, string name2)
		{
			// The comparison ignores case but not culture. Two nulls are equal, while null and an
			// empty string are not.
			return String.Equals(name1, name2, StringComparison.OrdinalIgnoreCase);
		}
	}
}

namespace Vallavan.Syntax.StartupCode
{
	/// <summary>
	/// Name and order tables for AlProperty, built once when the class is first used.
	/// </summary>
	internal static class AlPropertyTables
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly FrozenDictionary<string, string> FrozenPropertiesByName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly Dictionary<string, string> PropertiesByName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly ImmutableArray<Vallavan.Syntax.AlProperty> ImmutableProperties;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly ImmutableArray<Vallavan.Syntax.AlProperty> SortedProperties;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static ImmutableArray<Vallavan.Syntax.AlProperty>.Enumerator PropertyEnumerator;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int PropertyIndex;

		/// <summary>
		/// Every AlProperty by its canonical spelling, looked up ignoring case.
		/// </summary>
		static AlPropertyTables()
		{
			// Enum.GetValues returns the values in numeric order, and that order is kept by
			// ImmutableProperties and PropertyEnumerator.
			var all = System.Enum.GetValues<Vallavan.Syntax.AlProperty>();
			// The case-insensitive comparer lets a lookup in any casing find the member's own
			// spelling as the stored value.
			PropertiesByName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (var p in all)
				PropertiesByName[p.ToString()] = p.ToString();
			// The frozen copy needs the comparer passed again; without it, lookups would become
			// case-sensitive.
			FrozenPropertiesByName = PropertiesByName.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);
			ImmutableProperties = ImmutableArray.Create(all);
			// Sorted by ordinal comparison of the names, so uppercase letters sort before
			// lowercase and the result does not depend on culture.
			SortedProperties = ImmutableProperties.Sort((a, b) => string.CompareOrdinal(a.ToString(), b.ToString()));
			// An ImmutableArray enumerator starts before the first element, so MoveNext must be
			// called before reading Current.
			PropertyEnumerator = ImmutableProperties.GetEnumerator();
		}
	}
}

namespace Vallavan.Syntax.StartupCode
{
	/// <summary>
	/// Maps AnnotationKind names to values, ignoring case, and keeps the full list and its count.
	/// </summary>
	internal static class AnnotationKindTables
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly FrozenDictionary<string, Vallavan.Syntax.AnnotationKind> KindsByName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly Dictionary<string, Vallavan.Syntax.AnnotationKind> KindsByNameMutable;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly Vallavan.Syntax.AnnotationKind[] Kinds;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int KindCount;

		/// <summary>
		/// Names are matched ignoring case, as AL attribute names are.
		/// </summary>
		static AnnotationKindTables()
		{
			// Kinds is a plain array and can be written by anyone inside the assembly; KindsByName
			// and KindCount were built from its initial contents.
			Kinds = Enum.GetValues<Vallavan.Syntax.AnnotationKind>();
			KindsByNameMutable = new Dictionary<string, Vallavan.Syntax.AnnotationKind>(StringComparer.OrdinalIgnoreCase);
			foreach (Vallavan.Syntax.AnnotationKind kind in Kinds)
			{
				// Using the indexer means a name that appears twice keeps the last value rather
				// than throwing.
				KindsByNameMutable[kind.ToString()] = kind;
			}
			// The comparer is passed again so the frozen lookup also ignores case; for example, a
			// lowercase attribute name finds the same kind.
			KindsByName = KindsByNameMutable.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);
			// Taken once, from the array's length at startup.
			KindCount = Kinds.Length;
		}
	}
}

namespace Vallavan.Syntax.StartupCode
{
	internal static class TypeIdTables
	{
		/// <summary>
		/// Maps TypeId names to values, ignoring case. Unlike the loops above, ToDictionary throws
		/// when a key repeats, so every TypeId value must render to a distinct name regardless of
		/// case, or this type's initialiser fails.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly FrozenDictionary<string, Vallavan.Syntax.TypeId> TypeIdsByName =
			System.Linq.Enumerable.ToDictionary(System.Enum.GetValues<Vallavan.Syntax.TypeId>(), t => t.ToString(), StringComparer.OrdinalIgnoreCase)
				.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int TypeIdCount;
	}
}
