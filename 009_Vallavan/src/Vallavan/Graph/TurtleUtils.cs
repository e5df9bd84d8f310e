/*
 * Supplies the field logic behind the hashing and equality of Options. ComputeHash folds a combine
 * step over the fields from logger back to detailingOptions, while AreEqual and
 * AreEqualWithComparer compare the fields from outputPath (or just after it) onward and are called
 * by Options' Equals overloads once those have checked the leading fields. The Unit parameters are
 * not read.
 */
using System.Collections;
using Microsoft.FSharp.Core;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Vallavan.Graph
{
	public static partial class TurtleUtils
	{
		internal static int ComputeHash(IEqualityComparer comp, Options options, Unit unitVar)
		{
			// Each step shifts the running hash left 6 and right 2 (sign-preserving), then adds
			// the value and a fixed constant; e.g. Combine(0, 1) = -1640531527 + 1 = -1640531526.
			// Field order matters: swapping two fields changes the result.
			static int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

			var hash = 0;
			hash = Combine(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, options.logger));
			hash = Combine(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, options.cancellationToken));
			hash = Combine(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, options.progress));
			hash = Combine(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, options.superEdgeMaterialization));
			// Booleans contribute 1 or 0.
			hash = Combine(hash, options.saveMetricsToOutputPath ? 1 : 0);
			// The unchecked cast reinterprets the bits, so uint.MaxValue contributes -1 instead of
			// throwing.
			hash = Combine(hash, unchecked((int)options.maxDegreeOfTranslateParallelism));
			hash = Combine(hash, unchecked((int)options.maxDegreeOfLoadParallelism));
			hash = Combine(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, options.counter));
			hash = Combine(hash, options.isStreamAsync ? 1 : 0);
			// A null path contributes 0; otherwise string's ordinal hash is used, matching the
			// ordinal string.Equals in both equality paths.
			hash = Combine(hash, options.outputPath == null ? 0 : options.outputPath.GetHashCode());
			hash = Combine(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, options.symbolIndex));
			// Hashed last with its own comparer-aware GetHashCode, while both Equals overloads
			// check it first.
			hash = Combine(hash, options.detailingOptions.GetHashCode(comp));
			return hash;
		}

		/// <summary>
		/// Used by the comparer-free Equals(Options); compares outputPath and the nine later
		/// fields, stopping at the first mismatch.
		/// </summary>
		internal static bool AreEqual(Options left, Options right, Unit unitVar)
		{
			return string.Equals(left.outputPath, right.outputPath)
				&& left.isStreamAsync == right.isStreamAsync
				&& HashCompare.GenericEqualityERIntrinsic(left.counter, right.counter)
				&& left.maxDegreeOfLoadParallelism == right.maxDegreeOfLoadParallelism
				&& left.maxDegreeOfTranslateParallelism == right.maxDegreeOfTranslateParallelism
				&& left.saveMetricsToOutputPath == right.saveMetricsToOutputPath
				&& HashCompare.GenericEqualityERIntrinsic(left.superEdgeMaterialization, right.superEdgeMaterialization)
				&& HashCompare.GenericEqualityERIntrinsic(left.progress, right.progress)
				&& HashCompare.GenericEqualityERIntrinsic(left.cancellationToken, right.cancellationToken)
				&& HashCompare.GenericEqualityERIntrinsic(left.logger, right.logger);
		}

		/// <summary>
		/// The fields after outputPath, compared with the given comparer.
		/// </summary>
		internal static bool AreEqualWithComparer(Options left, Options right, IEqualityComparer comp, Unit unitVar)
		{
			// Same order as AreEqual minus outputPath, which the caller already compared;
			// reference-typed fields go through comp.
			return left.isStreamAsync == right.isStreamAsync
				&& HashCompare.GenericEqualityWithComparerIntrinsic(comp, left.counter, right.counter)
				&& left.maxDegreeOfLoadParallelism == right.maxDegreeOfLoadParallelism
				&& left.maxDegreeOfTranslateParallelism == right.maxDegreeOfTranslateParallelism
				&& left.saveMetricsToOutputPath == right.saveMetricsToOutputPath
				&& HashCompare.GenericEqualityWithComparerIntrinsic(comp, left.superEdgeMaterialization, right.superEdgeMaterialization)
				&& HashCompare.GenericEqualityWithComparerIntrinsic(comp, left.progress, right.progress)
				&& HashCompare.GenericEqualityWithComparerIntrinsic(comp, left.cancellationToken, right.cancellationToken)
				&& HashCompare.GenericEqualityWithComparerIntrinsic(comp, left.logger, right.logger);
		}
	}
}
