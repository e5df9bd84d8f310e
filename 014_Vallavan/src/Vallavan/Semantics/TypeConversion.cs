/*
 * Wraps the negation of OptionalIdentifiersMatch as an F# function value that takes a tuple of two
 * optional identifiers, so it can be passed where F# code expects a predicate.
 */
namespace Vallavan.Semantics;

using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

public static partial class TypeConversion {
    [Serializable]
    internal sealed class IdentifierPairNotEqual : FSharpFunc<Tuple<FSharpOption<Identifier>, FSharpOption<Identifier>>, bool> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifierPairNotEqual() {
        }

        public override bool Invoke(System.Tuple<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>> tupledArg) {
            FSharpOption<Identifier> a = tupledArg.Item1;
            FSharpOption<Identifier> c = tupledArg.Item2;
            // Returns true exactly when OptionalIdentifiersMatch returns false for Item1 and
            // Item2, passed in that order.
            return !OptionalIdentifiersMatch(a, c);
        }
        /// <summary>
        /// The class holds no fields, so one shared instance serves every caller.
        /// </summary>
        internal static readonly IdentifierPairNotEqual Instance = new IdentifierPairNotEqual();
    }
}
