/*
 * Defines three immutable, record-shaped types for workspace modules. ModuleDependency holds an
 * identity, a name, a publisher, version bounds, a compatibility key and an optional
 * DependencyMagic. ModuleVisibility holds only the identity, name and publisher. IdRange is a pair
 * of integers. Each type supplies F#-style structural equality, ordering and hashing, and ToString
 * renders it through the F# "%+A" formatter. The two classes order by Id first and then by Name,
 * and ModuleDependency hands its remaining comparison and all of its hashing to ModuleComparers.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using PackageCacheAsync;

namespace Vallavan.Workspace
{
	/// <summary>
	/// Values are set only by the constructor, and the internal fields are only read afterwards in
	/// this type. Equality checks all seven fields in declaration order and stops at the first
	/// mismatch.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class ModuleDependency
		: IEquatable<ModuleDependency>, IStructuralEquatable, IComparable<ModuleDependency>, IComparable, IStructuralComparable
	{
		internal Guid moduleId;
		internal string moduleName;
		internal string publisherName;
		internal string versionText;
		internal string minVersionText;
		internal string compatibilityKey;
		/// <summary>
		/// FSharpOption represents None as null, so this field can be null when no magic value is
		/// present; the F# generic equality used below handles that case.
		/// </summary>
		internal FSharpOption<DependencyMagic> magicOption;

		/// <summary>
		/// DynamicDependency keeps the fields and properties of this type from being trimmed away,
		/// which the reflection-driven "%+A" formatting in ToString relies on.
		/// </summary>
		[DynamicDependency(
			DynamicallyAccessedMemberTypes.PublicFields
				| DynamicallyAccessedMemberTypes.NonPublicFields
				| DynamicallyAccessedMemberTypes.PublicProperties
				| DynamicallyAccessedMemberTypes.NonPublicProperties,
			typeof(ModuleDependency)
		)]
		public ModuleDependency(
			Guid id,
			string name,
			string publisher,
			string version,
			string minVersion,
			string compatibilityId,
			FSharpOption<DependencyMagic> magic
		)
		{
			moduleId = id;
			moduleName = name;
			publisherName = publisher;
			versionText = version;
			minVersionText = minVersion;
			compatibilityKey = compatibilityId;
			magicOption = magic;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public Guid Id => moduleId;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public string Name => moduleName;
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public string Publisher => publisherName;
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		public string Version => versionText;
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		public string MinVersion => minVersionText;
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		public string CompatibilityId => compatibilityKey;
		[CompilationMapping(SourceConstructFlags.Field, 6)]
		public FSharpOption<DependencyMagic> Magic => magicOption;

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleDependency, string>>(
				new PrintfFormat<FSharpFunc<ModuleDependency, string>, Unit, string, string, ModuleDependency>("%+A")
			).Invoke(this);
		}

		/// <summary>
		/// A null argument makes this instance sort after it. Ordering is by Guid, then by ordinal
		/// Name, and ModuleComparers.CompareDependencies breaks any remaining tie. For example,
		/// "Alpha" sorts before "alpha" because 'A' (65) is less than 'a' (97).
		/// </summary>
		public int CompareTo(ModuleDependency obj)
		{
			if (obj == null)
			{
				return 1;
			}
			int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
				LanguagePrimitives.GenericComparer, moduleId, obj.moduleId);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(moduleName, obj.moduleName);
			if (result != 0)
			{
				return result;
			}
			return ModuleComparers.CompareDependencies(this, obj, null);
		}

		/// <summary>
		/// A null argument casts to null and yields 1, while an object of another type makes the
		/// cast throw InvalidCastException.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo((ModuleDependency)obj);
		}

		/// <summary>
		/// This uses the same key order as CompareTo(ModuleDependency), but the supplied comparer
		/// decides only the Guid step and is then passed on to ModuleComparers. The Name step stays
		/// ordinal whatever comparer is given.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			ModuleDependency other = (ModuleDependency)obj;
			if (other == null)
			{
				return 1;
			}
			int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
				comp, moduleId, other.moduleId);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(moduleName, other.moduleName);
			if (result != 0)
			{
				return result;
			}
			return ModuleComparers.CompareDependenciesWithComparer(comp, this, other, null);
		}

		/// <summary>
		/// Hashing is computed entirely by ModuleComparers.GetDependencyHashCode, and the
		/// parameterless override feeds it F#'s generic equality comparer.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			return ModuleComparers.GetDependencyHashCode(comp, this, null);
		}

		public override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(ModuleDependency obj, IEqualityComparer comp)
		{
			if (obj == null)
			{
				return false;
			}
			// The static string.Equals is ordinal and treats two null strings as equal, so missing
			// publisher or version text matches missing text. The comparer only affects the Guid
			// and option checks.
			return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleId, obj.moduleId)
				&& string.Equals(moduleName, obj.moduleName)
				&& string.Equals(publisherName, obj.publisherName)
				&& string.Equals(versionText, obj.versionText)
				&& string.Equals(minVersionText, obj.minVersionText)
				&& string.Equals(compatibilityKey, obj.compatibilityKey)
				&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, magicOption, obj.magicOption);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			return obj is ModuleDependency other && Equals(other, comp);
		}

		public bool Equals(ModuleDependency obj)
		{
			if (obj == null)
			{
				return false;
			}
			// This uses F# equivalence-relation equality for the Guid and option instead of a
			// caller-supplied comparer. The string fields are compared exactly as in the comparer
			// overload.
			return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleId, obj.moduleId)
				&& string.Equals(moduleName, obj.moduleName)
				&& string.Equals(publisherName, obj.publisherName)
				&& string.Equals(versionText, obj.versionText)
				&& string.Equals(minVersionText, obj.minVersionText)
				&& string.Equals(compatibilityKey, obj.compatibilityKey)
				&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(magicOption, obj.magicOption);
		}

		public override bool Equals(object obj)
		{
			// Unlike CompareTo(object), this returns false for null or for a different type
			// instead of throwing.
			return obj is ModuleDependency other && Equals(other);
		}
	}

	/// <summary>
	/// This follows the same record pattern with three fields, and every ordering step is decided
	/// here: Id, then ordinal Name, then ordinal Publisher.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class ModuleVisibility
		: IEquatable<ModuleVisibility>, IStructuralEquatable, IComparable<ModuleVisibility>, IComparable, IStructuralComparable
	{
		internal Guid moduleId;
		internal string moduleName;
		internal string publisherName;

		[DynamicDependency(
			DynamicallyAccessedMemberTypes.PublicFields
				| DynamicallyAccessedMemberTypes.NonPublicFields
				| DynamicallyAccessedMemberTypes.PublicProperties
				| DynamicallyAccessedMemberTypes.NonPublicProperties,
			typeof(ModuleVisibility)
		)]
		public ModuleVisibility(
			Guid id,
			string name,
			string publisher
		)
		{
			moduleId = id;
			moduleName = name;
			publisherName = publisher;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public Guid Id => moduleId;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public string Name => moduleName;
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public string Publisher => publisherName;

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleVisibility, string>>(
				new PrintfFormat<FSharpFunc<ModuleVisibility, string>, Unit, string, string, ModuleVisibility>("%+A")
			).Invoke(this);
		}

		public int CompareTo(ModuleVisibility obj)
		{
			if (obj == null)
			{
				return 1;
			}
			int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
				LanguagePrimitives.GenericComparer, moduleId, obj.moduleId);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(moduleName, obj.moduleName);
			if (result != 0)
			{
				return result;
			}
			return string.CompareOrdinal(publisherName, obj.publisherName);
		}

		public int CompareTo(object obj)
		{
			return CompareTo((ModuleVisibility)obj);
		}

		public int CompareTo(object obj, IComparer comp)
		{
			ModuleVisibility other = (ModuleVisibility)obj;
			if (other == null)
			{
				return 1;
			}
			int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
				comp, moduleId, other.moduleId);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(moduleName, other.moduleName);
			if (result != 0)
			{
				return result;
			}
			return string.CompareOrdinal(publisherName, other.publisherName);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			int hash = 0;
			// The fields are folded in reverse order: Publisher, then Name, then Id. On the first
			// step hash is 0, so the shift terms add nothing and the result is -1640531527 plus
			// the publisher's hash, with a null string contributing 0. Arithmetic wraps on
			// overflow. Because string.GetHashCode is randomized per process on .NET Core, these
			// values differ between runs and should not be persisted.
			hash = -1640531527 + ((publisherName == null ? 0 : publisherName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
			hash = -1640531527 + ((moduleName == null ? 0 : moduleName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
			hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, moduleId) + ((hash << 6) + (hash >> 2)));
			return hash;
		}

		public override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(ModuleVisibility obj, IEqualityComparer comp)
		{
			if (obj == null)
			{
				return false;
			}
			return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleId, obj.moduleId)
				&& string.Equals(moduleName, obj.moduleName)
				&& string.Equals(publisherName, obj.publisherName);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			return obj is ModuleVisibility other && Equals(other, comp);
		}

		public bool Equals(ModuleVisibility obj)
		{
			if (obj == null)
			{
				return false;
			}
			return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleId, obj.moduleId)
				&& string.Equals(moduleName, obj.moduleName)
				&& string.Equals(publisherName, obj.publisherName);
		}

		public override bool Equals(object obj)
		{
			return obj is ModuleVisibility other && Equals(other);
		}
	}

	/// <summary>
	/// The constructor does not require From to be at most To, so a range may be stored reversed.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public readonly struct IdRange
		: IEquatable<IdRange>, IStructuralEquatable, IComparable<IdRange>, IComparable, IStructuralComparable
	{
		internal readonly int startPosition;
		internal readonly int endPosition;

		[DynamicDependency(
			DynamicallyAccessedMemberTypes.PublicFields
				| DynamicallyAccessedMemberTypes.NonPublicFields
				| DynamicallyAccessedMemberTypes.PublicProperties
				| DynamicallyAccessedMemberTypes.NonPublicProperties,
			typeof(IdRange)
		)]
		public IdRange(int from, int to)
		{
			startPosition = from;
			endPosition = to;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public int From => startPosition;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public int To => endPosition;

		/// <summary>
		/// This takes the absolute difference, so IdRange(7, 3) and IdRange(3, 7) both have Length
		/// 4. If To - From wraps around to int.MinValue, Math.Abs throws OverflowException.
		/// </summary>
		public int Length => Math.Abs(To - From);

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IdRange, string>>(
				new PrintfFormat<FSharpFunc<IdRange, string>, Unit, string, string, IdRange>("%+A")
			).Invoke(this);
		}

		/// <summary>
		/// Ordering is by From first and then by To. For example, (1, 5) sorts before (2, 0)
		/// because From decides, and (1, 3) sorts before (1, 5).
		/// </summary>
		public int CompareTo(IdRange obj)
		{
			int result = startPosition.CompareTo(obj.startPosition);
			if (result != 0)
			{
				return result;
			}
			return endPosition.CompareTo(obj.endPosition);
		}

		public int CompareTo(object obj)
		{
			// Unboxing null to this struct throws NullReferenceException, and unboxing a different
			// type throws InvalidCastException.
			return CompareTo((IdRange)obj);
		}

		/// <summary>
		/// The comparer is ignored because both fields are plain ints compared directly.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			return CompareTo((IdRange)obj);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			int hash = 0;
			// End is folded in before Start, and each step mixes in the shifted previous hash. As
			// a result, (1, 2) and (2, 1) generally hash differently even though they contain the
			// same numbers.
			hash = -1640531527 + (endPosition + ((hash << 6) + (hash >> 2)));
			hash = -1640531527 + (startPosition + ((hash << 6) + (hash >> 2)));
			return hash;
		}

		public override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(IdRange obj, IEqualityComparer comp)
		{
			// The comparer plays no part here because integer equality needs no customization.
			return startPosition == obj.startPosition && endPosition == obj.endPosition;
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			return obj is IdRange other && Equals(other, comp);
		}

		public bool Equals(IdRange obj)
		{
			return startPosition == obj.startPosition && endPosition == obj.endPosition;
		}

		public override bool Equals(object obj)
		{
			// This is the boxed path used by non-generic collections, and it returns false for
			// null or for any other type.
			return obj is IdRange other && Equals(other);
		}
	}
}
