/*
 * F# function objects for text filtering: one builds a Like filter from trimmed input, one tests a
 * character and rejects only '|', and one asks whether a given filter accepts a fixed candidate
 * string.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using Vallavan.Basis;

namespace Closures;

internal static class TextFilters
{
    [Serializable]
    internal sealed class TrimmedLikeFilter : FSharpFunc<string, TextFilter>
    {
        [DebuggerNonUserCode]
        internal TrimmedLikeFilter()
        {
        }

        public override TextFilter Invoke(string s)
        {
            // Surrounding whitespace is removed first, so "  abc " yields a Like filter on "abc".
            return TextFilter.NewLike(s.Trim());
        }

        internal static readonly TrimmedLikeFilter Instance = new TrimmedLikeFilter();
    }

    [Serializable]
    internal sealed class NotPipeCharCheck : FSharpFunc<char, bool>
    {
        [DebuggerNonUserCode]
        internal NotPipeCharCheck()
        {
        }

        public override bool Invoke(char ch)
        {
            return !(ch == '|');
        }

        internal static readonly NotPipeCharCheck Instance = new NotPipeCharCheck();
    }

    [Serializable]
    internal sealed class CandidateAcceptor : FSharpFunc<TextFilter, bool>
    {
        public string candidate;

        [DebuggerNonUserCode]
        internal CandidateAcceptor(string candidate)
        {
            this.candidate = candidate;
        }

        /// <summary>
        /// The candidate is fixed at construction, so one acceptor can be tested against many
        /// filters in turn.
        /// </summary>
        public override bool Invoke(TextFilter s)
        {
            return s.Accepts(candidate);
        }
    }

}
