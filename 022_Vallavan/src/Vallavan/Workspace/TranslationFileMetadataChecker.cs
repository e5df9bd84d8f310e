/*
 * Compares two TranslationFileMetadata values and yields one MetadataDifference per mismatch it
 * finds. Diff walks the metadata top-down: the top-level fields first, then the Xliff tree (source
 * document, mapped files, translation units, resource bundles and their entries), then the package
 * unit target paths. At each level a field pair that Unsafe.referenceEquals does not match is
 * reported, and the walk descends into a pair only when both sides are non-null. Map and list
 * entries go through ValueEquals first, and an entry that fails is reported whole instead of being
 * descended into. Each difference carries location strings built from nameof, not the compared
 * values.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Workspace;

public static partial class TranslationFileMetadataChecker
{
	/// <summary>
	/// One reported mismatch. Location names the compared member in a form such as "Xliff()", while
	/// Left and Right give the access path to it in a and in b, with map keys and list indices
	/// written in.
	/// </summary>
	[Serializable]
	public readonly struct MetadataDifference
	{
		/// <summary>
		/// Backing fields behind the read-only properties below; being internal, they can also be
		/// read directly by code in the same assembly.
		/// </summary>
		internal readonly string LocationValue;
		internal readonly string LeftValue;
		internal readonly string RightValue;

		public string Location => LocationValue;

		public string Left => LeftValue;

		public string Right => RightValue;

		public MetadataDifference(string location, string left, string right)
		{
			LocationValue = location;
			LeftValue = left;
			RightValue = right;
		}

		/// <summary>
		/// Worked example: new("Xliff()", "a.Xliff", "b.Xliff") prints as "Xliff(): a.Xliff
		/// &lt;&gt; b.Xliff".
		/// </summary>
		public override string ToString() => $"{LocationValue}: {LeftValue} <> {RightValue}";
	}

	/// <summary>
	/// Written as an iterator, so no comparison runs until the result is enumerated, and a caller
	/// that stops early skips the rest of the walk. pathEq compares map keys and the AppTarget
	/// paths; other fields go through Unsafe.referenceEquals, ValueEquals or the default
	/// SequenceEqual comparer.
	/// </summary>
	public static IEnumerable<MetadataDifference> Diff(TranslationFileMetadata a, TranslationFileMetadata b, IEqualityComparer<FilePath> pathEq)
	{
		// These four top-level checks run unconditionally, and each reports only that the field
		// differs; the deeper checks further down add detail for the fields they descend into.
		if (!Unsafe.referenceEquals(a.PackageToUnitLanguage, b.PackageToUnitLanguage))
		{
			yield return new($"{nameof(TranslationFileMetadata.PackageToUnitLanguage)}()", $"{nameof(a)}.PackageToUnitLanguage", $"{nameof(b)}.PackageToUnitLanguage");
		}

		if (!Unsafe.referenceEquals(a.TargetAssemblyToPackageUnitToVersion, b.TargetAssemblyToPackageUnitToVersion))
		{
			yield return new($"{nameof(TranslationFileMetadata.TargetAssemblyToPackageUnitToVersion)}()", $"{nameof(a)}.TargetAssemblyToPackageUnitToVersion", $"{nameof(b)}.TargetAssemblyToPackageUnitToVersion");
		}

		if (!Unsafe.referenceEquals(a.PackageUnitTargetPaths, b.PackageUnitTargetPaths))
		{
			yield return new($"{nameof(TranslationFileMetadata.PackageUnitTargetPaths)}()", $"{nameof(a)}.PackageUnitTargetPaths", $"{nameof(b)}.PackageUnitTargetPaths");
		}

		if (!Unsafe.referenceEquals(a.Xliff, b.Xliff))
		{
			yield return new($"{nameof(TranslationFileMetadata.Xliff)}()", $"{nameof(a)}.Xliff", $"{nameof(b)}.Xliff");
		}

		// If only one side has an Xliff value, the difference reported just above is all that is
		// said about it; the tree below is walked only when both sides are non-null.
		if (!Unsafe.referenceEquals(a.Xliff, null) && !Unsafe.referenceEquals(b.Xliff, null))
		{
			var mda = a.Xliff.Value;
			var mdb = b.Xliff.Value;
			// ctx0 and ctx1 are path prefixes for the Left and Right strings. nameof yields only
			// the final member name, so ctx1 reads "b.Xliff.Value" even though it names its
			// members through a.
			var ctx0 = $"{nameof(a)}.{nameof(a.Xliff)}.{nameof(a.Xliff.Value)}";
			var ctx1 = $"{nameof(b)}.{nameof(a.Xliff)}.{nameof(a.Xliff.Value)}";

			if (!Unsafe.referenceEquals(mda.Source, mdb.Source))
			{
				yield return new($"{nameof(XliffDocument.Source)}()", $"{ctx0}.{nameof(XliffDocument.Source)}", $"{ctx1}.{nameof(XliffDocument.Source)}");
			}

			if (!Unsafe.referenceEquals(mda.Target, mdb.Target))
			{
				yield return new($"{nameof(XliffDocument.Target)}()", $"{ctx0}.{nameof(XliffDocument.Target)}", $"{ctx1}.{nameof(XliffDocument.Target)}");
			}

			// Target is only compared at this level; Source alone is descended into, through its
			// NavXliffDocument.
			if (!Unsafe.referenceEquals(mda.Source, null) && !Unsafe.referenceEquals(mdb.Source, null))
			{
				var mda0 = mda.Source.Value.NavXliffDocument;
				var mdb0 = mdb.Source.Value.NavXliffDocument;
				var ctx2 = $"{ctx0}.{nameof(XliffDocument.Source)}.{nameof(XliffDocument.Source.Value)}";
				var ctx3 = $"{ctx1}.{nameof(XliffDocument.Source)}.{nameof(XliffDocument.Source.Value)}";

				if (!Unsafe.referenceEquals(mda0.PrefixWhenDistinctSourceUpdated, mdb0.PrefixWhenDistinctSourceUpdated))
				{
					yield return new($"{nameof(NavXliffDocument.PrefixWhenDistinctSourceUpdated)}()", $"{ctx2}.{nameof(NavXliffDocument.PrefixWhenDistinctSourceUpdated)}", $"{ctx3}.{nameof(NavXliffDocument.PrefixWhenDistinctSourceUpdated)}");
				}

				if (!Unsafe.referenceEquals(mda0.MappedFiles, mdb0.MappedFiles))
				{
					yield return new($"{nameof(NavXliffDocument.MappedFiles)}()", $"{ctx2}.{nameof(NavXliffDocument.MappedFiles)}", $"{ctx3}.{nameof(NavXliffDocument.MappedFiles)}");
				}

				if (!Unsafe.referenceEquals(mda0.UnmappedFiles, mdb0.UnmappedFiles))
				{
					yield return new($"{nameof(NavXliffDocument.UnmappedFiles)}()", $"{ctx2}.{nameof(NavXliffDocument.UnmappedFiles)}", $"{ctx3}.{nameof(NavXliffDocument.UnmappedFiles)}");
				}

				// As with Target, UnmappedFiles is only compared; MappedFiles is the map that is
				// walked entry by entry.
				if (!Unsafe.referenceEquals(mda0.MappedFiles, null) && !Unsafe.referenceEquals(mdb0.MappedFiles, null))
				{
					// SequenceEqual compares the keys in enumeration order under pathEq, so the
					// same keys in a different order still count as a mismatch, and the per-key
					// loop below then runs for every key found in both maps.
					if (!mda0.MappedFiles.Value.Keys.SequenceEqual(mdb0.MappedFiles.Value.Keys, pathEq))
					{
						yield return new($"{nameof(NavXliffDocument.MappedFiles)}().{nameof(NavXliffDocument.MappedFiles.Value.Keys)}()", $"{ctx2}.{nameof(NavXliffDocument.MappedFiles)}.{nameof(NavXliffDocument.MappedFiles.Value)}.{nameof(NavXliffDocument.MappedFiles.Value.Keys)}", $"{ctx3}.{nameof(NavXliffDocument.MappedFiles)}.{nameof(NavXliffDocument.MappedFiles.Value)}.{nameof(NavXliffDocument.MappedFiles.Value.Keys)}");
					}

					// Looks up every key of a in b's map. A key present in a but absent from b
					// is skipped, since the key mismatch was already reported just above.
					foreach (var (key, value) in mda0.MappedFiles.Value)
					{
						if (!mdb0.MappedFiles.Value.ContainsKey(key)) continue;
						// Entries that Unsafe.referenceEquals matches are skipped with no deeper
						// check.
						if (Unsafe.referenceEquals(value, mdb0.MappedFiles.Value[key]))
						{
							continue;
						}

						var ctx4 = $"{ctx2}.{nameof(NavXliffDocument.MappedFiles)}.{nameof(NavXliffDocument.MappedFiles.Value)}[{key}]";
						var ctx5 = $"{ctx3}.{nameof(NavXliffDocument.MappedFiles)}.{nameof(NavXliffDocument.MappedFiles.Value)}[{key}]";

						// When ValueEquals returns false, the whole entry is reported under
						// MappedFiles() and its fields are not visited. Otherwise its out value is
						// checked for null below, and the field checks follow.
						if (!ValueEquals(value, mdb0.MappedFiles.Value[key], out var b0))
						{
							yield return new($"{nameof(NavXliffDocument.MappedFiles)}()", $"{ctx4}", $"{ctx5}");
							continue;
						}

						// A null entry on either side has no fields to compare, so checking moves
						// on to the next key.
						if (Unsafe.referenceEquals(value, null)) continue;
						if (Unsafe.referenceEquals(b0, null)) continue;

						if (!Unsafe.referenceEquals(value.Value.TargetCompilerClasses, mdb0.MappedFiles.Value[key].Value.TargetCompilerClasses))
						{
							yield return new($"{nameof(XliffFile.TargetCompilerClasses)}()", $"{ctx4}.{nameof(XliffFile.TargetCompilerClasses)}", $"{ctx5}.{nameof(XliffFile.TargetCompilerClasses)}");
						}

						if (!Unsafe.referenceEquals(value.Value.TranslationUnits, mdb0.MappedFiles.Value[key].Value.TranslationUnits))
						{
							yield return new($"{nameof(XliffFile.TranslationUnits)}()", $"{ctx4}.{nameof(XliffFile.TranslationUnits)}", $"{ctx5}.{nameof(XliffFile.TranslationUnits)}");
						}

						// Same pattern one level down: the TranslationUnits maps are walked only
						// when both are non-null, keys first, then each key present in both.
						if (!Unsafe.referenceEquals(value.Value.TranslationUnits, null) && !Unsafe.referenceEquals(mdb0.MappedFiles.Value[key].Value.TranslationUnits, null))
						{
							if (!value.Value.TranslationUnits.Value.Keys.SequenceEqual(mdb0.MappedFiles.Value[key].Value.TranslationUnits.Value.Keys, pathEq))
							{
								yield return new($"{nameof(XliffFile.TranslationUnits)}().{nameof(XliffFile.TranslationUnits.Value.Keys)}()", $"{ctx4}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}.{nameof(XliffFile.TranslationUnits.Value.Keys)}", $"{ctx5}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}.{nameof(XliffFile.TranslationUnits.Value.Keys)}");
							}

							foreach (var (file, d) in value.Value.TranslationUnits.Value)
							{
								if (!mdb0.MappedFiles.Value[key].Value.TranslationUnits.Value.ContainsKey(file)) continue;
								if (Unsafe.referenceEquals(d, mdb0.MappedFiles.Value[key].Value.TranslationUnits.Value[file]))
								{
									continue;
								}

								if (!ValueEquals(d, mdb0.MappedFiles.Value[key].Value.TranslationUnits.Value[file], out var c0))
								{
									yield return new($"{nameof(XliffFile.TranslationUnits)}().{nameof(XliffFile.TranslationUnits.Value)}()", $"{ctx4}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}]", $"{ctx5}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}]");
									continue;
								}

								if (Unsafe.referenceEquals(d, null)) continue;
								if (Unsafe.referenceEquals(c0, null)) continue;

								// AppTarget is the one field here compared through pathEq instead
								// of Unsafe.referenceEquals.
								if (!pathEq.Equals(d.Value.AppTarget, c0.Value.AppTarget))
								{
									yield return new($"{nameof(TranslationUnit.AppTarget)}()", $"{ctx4}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}].{nameof(TranslationUnit.AppTarget)}", $"{ctx5}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}].{nameof(TranslationUnit.AppTarget)}");
								}

								if (!Unsafe.referenceEquals(d.Value.Segments, c0.Value.Segments))
								{
									yield return new($"{nameof(TranslationUnit.Segments)}()", $"{ctx4}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}].{nameof(TranslationUnit.Segments)}", $"{ctx5}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}].{nameof(TranslationUnit.Segments)}");
								}

								// A null Segments on either side skips only the element-wise
								// check, which is the last step for this unit.
								if (Unsafe.referenceEquals(d.Value.Segments, null)) continue;
								if (Unsafe.referenceEquals(c0.Value.Segments, null)) continue;

								// Segments are compared element by element, in order, with the
								// default equality comparer.
								if (!d.Value.Segments.Value.SequenceEqual(c0.Value.Segments.Value))
								{
									yield return new($"{nameof(TranslationUnit.Segments)}().{nameof(TranslationUnit.Segments.Value)}()", $"{ctx4}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}].{nameof(TranslationUnit.Segments)}.{nameof(TranslationUnit.Segments.Value)}", $"{ctx5}.{nameof(XliffFile.TranslationUnits)}.{nameof(XliffFile.TranslationUnits.Value)}[{file}].{nameof(TranslationUnit.Segments)}.{nameof(TranslationUnit.Segments.Value)}");
								}
							}
						}

						// A count mismatch is reported, but the loop below still indexes b by a's
						// positions. If b has fewer bundles, positions past b's end are skipped; if
						// b has more, the extra ones are never visited.
						if (value.Value.ResourceBundles.Count != mdb0.MappedFiles.Value[key].Value.ResourceBundles.Count)
						{
							yield return new($"{nameof(XliffFile.ResourceBundles)}().{nameof(XliffFile.ResourceBundles.Count)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}.{nameof(XliffFile.ResourceBundles.Count)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}.{nameof(XliffFile.ResourceBundles.Count)}");
						}

						// Dict() pairs each bundle with its position i, which indexes b's bundles
						// and is written into the location strings as "[int i]".
						foreach (var (i, d) in value.Value.ResourceBundles.Dict())
						{
							if (i >= mdb0.MappedFiles.Value[key].Value.ResourceBundles.Count) continue;
							if (Unsafe.referenceEquals(d, mdb0.MappedFiles.Value[key].Value.ResourceBundles[i]))
							{
								continue;
							}

							if (!ValueEquals(d, mdb0.MappedFiles.Value[key].Value.ResourceBundles[i], out var c0))
							{
								yield return new($"{nameof(XliffFile.ResourceBundles)}().Item(int)", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}]", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}]");
								continue;
							}

							// Either bundle being null ends this bundle's checks, since its
							// Language and Resources cannot be read.
							if (Unsafe.referenceEquals(d, null)) continue;
							if (Unsafe.referenceEquals(c0, null)) continue;

							// From here on the b-side bundle is read through e, the value of the
							// out argument from ValueEquals, rather than by indexing b again.
							var e = c0.Value;

							if (!Unsafe.referenceEquals(d.Value.Language, e.Language))
							{
								yield return new($"{nameof(ResourceBundle.Language)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Language)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Language)}");
							}

							if (!Unsafe.referenceEquals(d.Value.Resources, e.Resources))
							{
								yield return new($"{nameof(ResourceBundle.Resources)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}");
							}

							// Null Resources on either side skips the count check and the
							// per-entry checks for this bundle.
							if (Unsafe.referenceEquals(d.Value.Resources, null)) continue;
							if (Unsafe.referenceEquals(e.Resources, null)) continue;

							// Resources follow the same positional rule as the bundles: a count
							// mismatch is reported, and only the shared positions are compared.
							if (d.Value.Resources.Count != e.Resources.Count)
							{
								yield return new($"{nameof(ResourceBundle.Resources)}().{nameof(ResourceBundle.Resources.Count)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}.{nameof(ResourceBundle.Resources.Count)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}.{nameof(ResourceBundle.Resources.Count)}");
							}

							foreach (var (n, f) in d.Value.Resources.Dict())
							{
								if (n >= e.Resources.Count) continue;
								if (Unsafe.referenceEquals(f, e.Resources[n]))
								{
									continue;
								}

								if (!ValueEquals(f, e.Resources[n], out var l0))
								{
									yield return new($"{nameof(ResourceBundle.Resources)}().Item(int)", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}]", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}]");
									continue;
								}

								if (Unsafe.referenceEquals(f, null)) continue;
								if (Unsafe.referenceEquals(l0, null)) continue;
								// Name, Description and Value of an entry are each reported
								// separately, so one entry can yield up to three differences.
								if (!Unsafe.referenceEquals(f.Value.Name, l0.Value.Name))
								{
									yield return new($"{nameof(ResourceBundleEntry.Name)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}].{nameof(ResourceBundleEntry.Name)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}].{nameof(ResourceBundleEntry.Name)}");
								}

								if (!Unsafe.referenceEquals(f.Value.Description, l0.Value.Description))
								{
									yield return new($"{nameof(ResourceBundleEntry.Description)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}].{nameof(ResourceBundleEntry.Description)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}].{nameof(ResourceBundleEntry.Description)}");
								}

								if (!Unsafe.referenceEquals(f.Value.Value, l0.Value.Value))
								{
									yield return new($"{nameof(ResourceBundleEntry.Value)}()", $"{ctx4}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}].{nameof(ResourceBundleEntry.Value)}", $"{ctx5}.{nameof(XliffFile.ResourceBundles)}[int {i}].{nameof(ResourceBundle.Resources)}[int {n}].{nameof(ResourceBundleEntry.Value)}");
								}
							}
						}
					}
				}
			}
		}

		// yield break ends the whole enumeration, which is harmless only because this is the last
		// section; a check added after this point would be skipped whenever either side's
		// PackageUnitTargetPaths is null.
		if (Unsafe.referenceEquals(a.PackageUnitTargetPaths, null)) yield break;
		if (Unsafe.referenceEquals(b.PackageUnitTargetPaths, null)) yield break;
		// Key order matters here too, since SequenceEqual compares under pathEq in enumeration
		// order.
		if (!a.PackageUnitTargetPaths.Value.Keys.SequenceEqual(b.PackageUnitTargetPaths.Value.Keys, pathEq))
		{
			yield return new($"{nameof(TranslationFileMetadata.PackageUnitTargetPaths)}().{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value.Keys)}()", $"{nameof(a)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value.Keys)}", $"{nameof(b)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value.Keys)}");
		}

		// Each package unit of a is looked up in b; a unit missing from b is skipped, as the key
		// mismatch was already reported.
		foreach (var (pkgUnit, a0) in a.PackageUnitTargetPaths.Value)
		{
			if (!b.PackageUnitTargetPaths.Value.ContainsKey(pkgUnit)) continue;
			// Unlike the loops above, units that Unsafe.referenceEquals matches are skipped by
			// this enclosing check rather than by continue.
			if (!Unsafe.referenceEquals(a0, b.PackageUnitTargetPaths.Value[pkgUnit]))
			{
				// A unit that fails ValueEquals is reported whole as Item(PackageUnitTranslation)
				// and not descended into; otherwise b0 serves as b's side for the two path checks.
				if (!ValueEquals(a0, b.PackageUnitTargetPaths.Value[pkgUnit], out var b0))
				{
					yield return new($"{nameof(TranslationFileMetadata.PackageUnitTargetPaths)}().Item(PackageUnitTranslation)", $"{nameof(a)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}[PackageUnitTranslation {pkgUnit}]", $"{nameof(b)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}[PackageUnitTranslation {pkgUnit}]");
					continue;
				}

				if (Unsafe.referenceEquals(a0, null)) continue;
				if (Unsafe.referenceEquals(b0, null)) continue;

				// Both path fields are only compared at this level; their contents are not walked.
				if (!Unsafe.referenceEquals(a0.Value.TargetAppPaths, b0.Value.TargetAppPaths))
				{
					yield return new($"{nameof(PackageUnitTranslation.TargetAppPaths)}()", $"{nameof(a)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}[PackageUnitTranslation {pkgUnit}].{nameof(PackageUnitTranslation.TargetAppPaths)}", $"{nameof(b)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}[PackageUnitTranslation {pkgUnit}].{nameof(PackageUnitTranslation.TargetAppPaths)}");
				}

				if (!Unsafe.referenceEquals(a0.Value.TargetRuntimePaths, b0.Value.TargetRuntimePaths))
				{
					yield return new($"{nameof(PackageUnitTranslation.TargetRuntimePaths)}()", $"{nameof(a)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}[PackageUnitTranslation {pkgUnit}].{nameof(PackageUnitTranslation.TargetRuntimePaths)}", $"{nameof(b)}.PackageUnitTargetPaths.{nameof(TranslationFileMetadata.PackageUnitTargetPaths.Value)}[PackageUnitTranslation {pkgUnit}].{nameof(PackageUnitTranslation.TargetRuntimePaths)}");
				}
			}
		}
	}
}
