/*
 * Throws an exception whose message shows the given declaration reference in F#'s structured %A
 * form.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;

namespace PositionalNodes
{
	internal static class DeclarationReferenceGuard
	{
		internal static int FailOnUnexpectedReference(SemanticAnalysis.DeclarationReference declRef, Unit unitVar0)
		{
			// It is declared as returning int but never returns normally, so it can stand in any
			// branch that expects an int.
			return Microsoft.FSharp.Core.PrintfModule
				.PrintFormatToStringThenFail<int, int>(
				new Microsoft.FSharp.Core.PrintfFormat<int, Unit, string, int, SemanticAnalysis.DeclarationReference>(
					"Unexpected discriminator: %A%P()", new object[] { declRef }, new Type[] { typeof(SemanticAnalysis.DeclarationReference) }));
		}
	}
}
