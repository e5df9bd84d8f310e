/*
 * Represents a release status as a five-case union: UpToDate carries an optional PublishedRelease,
 * StableUpdateAvailable and PreRelease carry nothing, and PreviewUpdateAvailable and LatestPreview
 * each carry one PublishedRelease. Callers build values through the New* factories or the two
 * static singleton properties. They tell the cases apart through the Is* properties or by
 * switching Tag against the Tags constants. Each subclass and singleton fixes its tag in the base
 * constructor. Equality, ordering and hashing all branch first on that tag and then, for the three
 * cases with data, on the carried value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Reflection;
using Serilog;

namespace Vallavan.License
{
	/// <summary>
	/// Base type of the union; the three cases with data are nested subclasses, and the two cases
	/// without data are plain instances of this class.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
	[CompilationMapping(SourceConstructFlags.SumType)]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class ReleaseState: IEquatable<ReleaseState>, IStructuralEquatable, IComparable<ReleaseState>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Case number from 0 to 4, set once at construction; every comparison and Is* test reads
		/// it, so it must match the Tags constants.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int _tag;
		/// <summary>
		/// Internal so that only the factories, the subclasses and the singleton fields pick a tag;
		/// a tag outside 0 to 4 would fall into the default branches below.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
		[DebuggerNonUserCode]
		internal ReleaseState(int _tag) { this._tag = _tag;  }
		/// <summary>
		/// Target of the DebuggerDisplay attribute; it formats the value with F# structural
		/// %A-style printing, the same way as ToString.
		/// </summary>
		[SpecialName]
		[DebuggerNonUserCode]
		internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReleaseState, string>>(new PrintfFormat<FSharpFunc<ReleaseState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }
		/// <summary>
		/// Prints the case name and any carried value through F# structural formatting rather than
		/// the default type name.
		/// </summary>
		public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReleaseState, string>>(new PrintfFormat<FSharpFunc<ReleaseState, string>, Unit, string, string, ReleaseState>("%+A")).Invoke(this); }

		/// <summary>
		/// Each call makes a new UpToDate instance, so two calls with equal options give distinct
		/// objects that still compare equal.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		public static ReleaseState NewUpToDate(FSharpOption<PublishedRelease> _previewOffer) { return new ReleaseState.UpToDate(_previewOffer); }
		/// <summary>
		/// Tag test only; to read previewOffer the value must still be cast to
		/// ReleaseState.UpToDate.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsUpToDate { [DebuggerNonUserCode] get { return this._tag == 0; } }

		/// <summary>
		/// Shared instance for the case without data; all StableUpdateAvailable values can be this
		/// one object, but equality still goes by tag, not by reference.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly ReleaseState _unique_StableUpdateAvailable = new ReleaseState(1);
		/// <summary>
		/// Returns the shared singleton instead of allocating, because this case carries nothing
		/// that could differ between instances.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public static ReleaseState StableUpdateAvailable { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] [DebuggerNonUserCode] get { return ReleaseState._unique_StableUpdateAvailable; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsStableUpdateAvailable { [DebuggerNonUserCode] get { return this._tag == 1; } }

		/// <summary>
		/// Wraps the given release in a new PreviewUpdateAvailable with tag 2.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		[DebuggerNonUserCode]
		public static ReleaseState NewPreviewUpdateAvailable(PublishedRelease _preview) { return new ReleaseState.PreviewUpdateAvailable(_preview); }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsPreviewUpdateAvailable { [DebuggerNonUserCode] get { return this._tag == 2; } }

		/// <summary>
		/// Same shape as NewPreviewUpdateAvailable, but with tag 3, so the two cases never compare
		/// equal even when they hold equal releases.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
		[DebuggerNonUserCode]
		public static ReleaseState NewLatestPreview(PublishedRelease _preview) { return new ReleaseState.LatestPreview(_preview); }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLatestPreview { [DebuggerNonUserCode] get { return this._tag == 3; } }

		/// <summary>
		/// Shared instance for the PreRelease case, tag 4, handled like StableUpdateAvailable.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly ReleaseState _unique_PreRelease = new ReleaseState(4);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public static ReleaseState PreRelease { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] [DebuggerNonUserCode] get { return ReleaseState._unique_PreRelease; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsPreRelease { [DebuggerNonUserCode] get { return this._tag == 4; } }

		/// <summary>
		/// Public view of _tag, used by the switch statements below and by callers matching on the
		/// Tags constants.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public int Tag { [DebuggerNonUserCode] get { return this._tag; } }

		/// <summary>
		/// Case 0; its payload is an option, so it can be None and still be a valid UpToDate.
		/// </summary>
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ReleaseState.UpToDateProxy))]
		[Serializable]
		[SpecialName]
		public class UpToDate: ReleaseState
		{
			/// <summary>
			/// Stored as given; comparison and hashing hand it to the generic F# helpers, which
			/// deal with the None case.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<PublishedRelease> _previewOffer;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
			[DebuggerNonUserCode]
			internal UpToDate(FSharpOption<PublishedRelease> _previewOffer) : base(0) { this._previewOffer = _previewOffer; }

			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			[DebuggerNonUserCode]
			public FSharpOption<PublishedRelease> previewOffer { [DebuggerNonUserCode] get { return this._previewOffer; } }
		}
		/// <summary>
		/// Case 2; holds a single release that equality, ordering and hashing pass on to
		/// PublishedRelease's own methods.
		/// </summary>
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ReleaseState.PreviewUpdateAvailableProxy))]
		[Serializable]
		[SpecialName]
		public class PreviewUpdateAvailable: ReleaseState
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly PublishedRelease _preview;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
			[DebuggerNonUserCode]
			internal PreviewUpdateAvailable(PublishedRelease _preview) : base(2) { this._preview = _preview; }

			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			[DebuggerNonUserCode]
			public PublishedRelease preview { [DebuggerNonUserCode] get { return this._preview; } }
		}
		/// <summary>
		/// Case 3; same layout as PreviewUpdateAvailable, told apart only by its tag.
		/// </summary>
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ReleaseState.LatestPreviewProxy))]
		[Serializable]
		[SpecialName]
		public class LatestPreview: ReleaseState
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly PublishedRelease _preview;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
			[DebuggerNonUserCode]
			internal LatestPreview(PublishedRelease _preview) : base(3) { this._preview = _preview; }

			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			[DebuggerNonUserCode]
			public PublishedRelease preview { [DebuggerNonUserCode] get { return this._preview; } }
		}
		/// <summary>
		/// Integer tag of each case, fixed at compile time, so callers can switch on Tag; the
		/// values also set the order used by CompareTo.
		/// </summary>
		[SpecialName]
		public static class Tags
		{
			[Literal]
			public const int UpToDate = 0;
			[Literal]
			public const int StableUpdateAvailable = 1;
			[Literal]
			public const int PreviewUpdateAvailable = 2;
			[Literal]
			public const int LatestPreview = 3;
			[Literal]
			public const int PreRelease = 4;
		}
		/// <summary>
		/// Debugger-only view that shows the case's field under its public name in place of the
		/// hidden backing field; the other two proxies work the same way.
		/// </summary>
		[SpecialName]
		internal class UpToDateProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal UpToDate _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
			[DebuggerNonUserCode]
			public UpToDateProxy(UpToDate obj) { _obj = obj; }

			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			[DebuggerNonUserCode]
			public FSharpOption<PublishedRelease> previewOffer { [DebuggerNonUserCode] get { return _obj._previewOffer; } }
		}
		[SpecialName]
		internal class PreviewUpdateAvailableProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal PreviewUpdateAvailable _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
			[DebuggerNonUserCode]
			public PreviewUpdateAvailableProxy(PreviewUpdateAvailable obj) { _obj = obj; }

			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			[DebuggerNonUserCode]
			public PublishedRelease preview { [DebuggerNonUserCode] get { return _obj._preview; } }
		}
		[SpecialName]
		internal class LatestPreviewProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal LatestPreview _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReleaseState))]
			[DebuggerNonUserCode]
			public LatestPreviewProxy(LatestPreview obj) { _obj = obj; }

			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			[DebuggerNonUserCode]
			public PublishedRelease preview { [DebuggerNonUserCode] get { return _obj._preview; } }
		}
		/// <summary>
		/// Orders values first by tag and then, within the same case, by the carried value using
		/// the generic F# comparer.
		/// </summary>
		public int CompareTo(ReleaseState obj)
		{
			// Null on either side is ordered before any non-null value, and two nulls compare as
			// equal.
			if(this == null) 
			{
				if(obj == null) return 0;
				else return -1;
			} 
			else 
			{
				if(obj == null) return 1;
				else 
				{
                    int tag1 = this._tag;
                    int tag2 = obj._tag;
                    if(tag1 != tag2) 
					{
						// The tag difference sets the order, e.g. StableUpdateAvailable (1)
						// against LatestPreview (3) gives -2, so ordering follows the Tags
						// numbers; tags stay in 0 to 4, so this cannot overflow.
						return tag1 - tag2;
                    }
                    else 
					{
						var selfTag = this.Tag;
						// Tags are equal here, so casting both sides to the same subclass is
						// valid.
						switch(selfTag) 
						{
						    case ReleaseState.Tags.UpToDate:
						    {
						        var x = (ReleaseState.UpToDate) this;
						        var y = (ReleaseState.UpToDate) obj;
								// Generic comparison of the options, where None sorts before Some.
								return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PublishedRelease>>(LanguagePrimitives.GenericComparer, x._previewOffer, y._previewOffer);
                            }
						    case ReleaseState.Tags.PreviewUpdateAvailable:
						    {
						        var x = (ReleaseState.PreviewUpdateAvailable) this;
						        var y = (ReleaseState.PreviewUpdateAvailable) obj;
								return x._preview.CompareTo(y._preview, LanguagePrimitives.GenericComparer);
                            }
						    case ReleaseState.Tags.LatestPreview:
						    {
						        var x = (ReleaseState.LatestPreview) this;
						        var y = (ReleaseState.LatestPreview) obj;
								return x._preview.CompareTo(y._preview, LanguagePrimitives.GenericComparer);
                            }
						    // StableUpdateAvailable and PreRelease carry nothing, so two values
						    // with the same tag are equal in order.
						    default:
						    	return 0;
						 }
                    }
                }
            }
        }
		/// <summary>
		/// Throws InvalidCastException when obj is not a ReleaseState; a null argument casts to
		/// null and sorts first.
		/// </summary>
		public int CompareTo(object obj) { return this.CompareTo((ReleaseState) obj); }
		/// <summary>
		/// Same algorithm as the typed CompareTo, but the caller's comparer is passed down to the
		/// payload comparisons in place of the default generic comparer.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			var obj1 = (ReleaseState) obj;
			if(this == null) 
			{
				if(obj1 == null) return 0;
				else return -1;
			} 
			else 
			{
				if(obj1 == null) return 1;
				else 
				{
                    int tag1 = this._tag;
                    int tag2 = obj1._tag;
                    if(tag1 != tag2) 
					{
						return tag1 - tag2;
                    }
                    else 
					{
						var selfTag = this.Tag;
						switch(selfTag) 
						{
						    case ReleaseState.Tags.UpToDate:
						    {
						        var x = (ReleaseState.UpToDate) this;
						        var y = (ReleaseState.UpToDate) obj1;
								// Uses the supplied comparer, so structural comparisons stay
								// consistent with the comparer the caller chose.
								return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PublishedRelease>>(comp, x._previewOffer, y._previewOffer);
                            }
						    case ReleaseState.Tags.PreviewUpdateAvailable:
						    {
						        var x = (ReleaseState.PreviewUpdateAvailable) this;
						        var y = (ReleaseState.PreviewUpdateAvailable) obj1;
								return x._preview.CompareTo(y._preview, comp);
                            }
						    case ReleaseState.Tags.LatestPreview:
						    {
						        var x = (ReleaseState.LatestPreview) this;
						        var y = (ReleaseState.LatestPreview) obj1;
								return x._preview.CompareTo(y._preview, comp);
                            }
						    default:
						    	return 0;
						 }
                    }
                }
            }
        }
		/// <summary>
		/// Mixes a per-case seed with the payload hash, so equal payloads in different cases
		/// usually hash apart.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if(this == null) 
			{
				return 0;
			} 
			else {
				var selfTag = this.Tag;
				var i = 0;
				switch(selfTag) 
				{
				    case ReleaseState.Tags.UpToDate:
				    {
				        var x = (ReleaseState.UpToDate) this;
						i = 0;
						// With i = 0, the shift term (i << 6) + (i >> 2) is 0, so the result is
						// the constant plus the option's hash.
						i = ((-1640531527) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<PublishedRelease>>(comp, x._previewOffer)) + ((i << 6) + (i >> 2));
						return i;
                    }
				    case ReleaseState.Tags.PreviewUpdateAvailable:
				    {
				        var x = (ReleaseState.PreviewUpdateAvailable) this;
						i = 2;
						// With i = 2, the shift term is 128 + 0 = 128; LatestPreview below uses i
						// = 3, which gives 192. This keeps the two cases apart for the same
						// release.
						i = ((-1640531527) + x._preview.GetHashCode(comp)) + ((i << 6) + (i >> 2));
						return i;
                    }
				    case ReleaseState.Tags.LatestPreview:
				    {
				        var x = (ReleaseState.LatestPreview) this;
						i = 3;
						i = ((-1640531527) + x._preview.GetHashCode(comp)) + ((i << 6) + (i >> 2));
						return i;
                    }
				    // Cases without data hash to their tag alone, 1 or 4, matching the default
				    // branch of Equals, which returns true.
				    default:
				    	return this._tag;
				 }
            }
        }
		/// <summary>
		/// Uses the F# generic equality comparer, so this hash agrees with Equals(object), which
		/// decides by the same tag and payload rules.
		/// </summary>
		public sealed override int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
		/// <summary>
		/// Structural equality: the tags must match, and for the three cases with data the payloads
		/// must be equal under the given comparer.
		/// </summary>
		public bool Equals(ReleaseState obj, IEqualityComparer comp)
		{
			if(this == null) 
			{
				return obj == null;
			} 
			else 
			{
				if(obj == null) return false;
				else 
				{
                    int tag1 = this._tag;
                    int tag2 = obj._tag;
                    // Different cases are never equal, even when they carry equal releases, e.g.
                    // PreviewUpdateAvailable and LatestPreview.
                    if(tag1 != tag2) 
					{
						return false;
                    }
                    else 
					{
						var selfTag = this.Tag;
						switch(selfTag) 
						{
						    case ReleaseState.Tags.UpToDate:
						    {
						        var x = (ReleaseState.UpToDate) this;
						        var y = (ReleaseState.UpToDate) obj;
								return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<PublishedRelease>>(comp, x._previewOffer, y._previewOffer);
                            }
						    case ReleaseState.Tags.PreviewUpdateAvailable:
						    {
						        var x = (ReleaseState.PreviewUpdateAvailable) this;
						        var y = (ReleaseState.PreviewUpdateAvailable) obj;
								return x._preview.Equals(y._preview, comp);
                            }
						    case ReleaseState.Tags.LatestPreview:
						    {
						        var x = (ReleaseState.LatestPreview) this;
						        var y = (ReleaseState.LatestPreview) obj;
								return x._preview.Equals(y._preview, comp);
                            }
						    // StableUpdateAvailable and PreRelease have no fields, so a matching
						    // tag is enough.
						    default:
						    	return true;
						 }
                    }
                }
            }
        }
		/// <summary>
		/// Returns false for null or for any object that is not a ReleaseState, instead of throwing
		/// as CompareTo(object) does.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			var objTemp = obj as ReleaseState;
			if(objTemp != null) 
			{
			    return this.Equals(objTemp, comp);
			} 
			else 
			{
			    return false;
			}
        }
		/// <summary>
		/// Used by IEquatable and Equals(object); it follows the same tag-then-payload steps but
		/// without an explicit comparer.
		/// </summary>
		public bool Equals(ReleaseState obj)
		{
			if(this == null) 
			{
				return obj == null;
			} 
			else 
			{
				if(obj == null) return false;
				else 
				{
                    int tag1 = this._tag;
                    int tag2 = obj._tag;
                    if(tag1 != tag2) 
					{
						return false;
                    }
                    else 
					{
						var selfTag = this.Tag;
						switch(selfTag) 
						{
						    case ReleaseState.Tags.UpToDate:
						    {
						        var x = (ReleaseState.UpToDate) this;
						        var y = (ReleaseState.UpToDate) obj;
								// F# equality on the options: None equals None, and Some values
								// are compared by their contents.
								return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<PublishedRelease>>(x._previewOffer, y._previewOffer);
                            }
						    case ReleaseState.Tags.PreviewUpdateAvailable:
						    {
						        var x = (ReleaseState.PreviewUpdateAvailable) this;
						        var y = (ReleaseState.PreviewUpdateAvailable) obj;
								// Same instance, or both null, counts as equal; otherwise a null
								// left payload is unequal, and a non-null one decides through
								// PublishedRelease.Equals.
								return ReferenceEquals(x._preview, y._preview) || (x._preview != null && x._preview.Equals(y._preview));
                            }
						    case ReleaseState.Tags.LatestPreview:
						    {
						        var x = (ReleaseState.LatestPreview) this;
						        var y = (ReleaseState.LatestPreview) obj;
								return ReferenceEquals(x._preview, y._preview) || (x._preview != null && x._preview.Equals(y._preview));
                            }
						    default:
						    	return true;
						 }
                    }
                }
            }
        }
		/// <summary>
		/// Sealed together with GetHashCode so that no case subclass can change the pair and break
		/// the link between the hash and equality.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			var objTemp = obj as ReleaseState;
			if(objTemp != null) 
			{
			    return this.Equals(objTemp);
			} 
			else 
			{
			    return false;
			}
        }
	}
}
