/*
 * Wraps the parser's token and error callbacks as F# function objects, so that FSharp.Text.Parsing
 * can call them. Each class holds one shared static instance. The tag and data functions forward
 * each token to the parser's own lookups. The error handler forwards to an optional rich error
 * callback when one exists.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class Parser
{
	internal sealed partial class ParseActionTableProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>[]>
	{
		/// <summary>
		/// Single shared instance that supplies the action table, so callers need not allocate a
		/// new provider.
		/// </summary>
		internal static readonly Parser.ParseActionTableProvider ActionsInstance = new Parser.ParseActionTableProvider();
	}

	[global::System.Serializable]
	internal sealed class TokenTagFunction : global::Microsoft.FSharp.Core.FSharpFunc<Parser.token, int>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal TokenTagFunction()
		{
		}

		public override int Invoke(Parser.token t)
		{
			// The integer tag is what the parse tables are indexed by, not the token object.
			return Parser.tagOfToken(t);
		}

		internal static readonly Parser.TokenTagFunction TagInstance = new Parser.TokenTagFunction();
	}

	[global::System.Serializable]
	internal sealed class TokenDataFunction : global::Microsoft.FSharp.Core.FSharpFunc<Parser.token, object>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal TokenDataFunction()
		{
		}

		public override object Invoke(Parser.token t)
		{
			// Returns the value a token carries, boxed as object.
			return Parser._fsyacc_dataOfToken(t);
		}

		internal static readonly Parser.TokenDataFunction DataInstance = new Parser.TokenDataFunction();
	}

	[global::System.Serializable]
	internal sealed class ParseErrorHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.ParseErrorContext<Parser.token>, global::Microsoft.FSharp.Core.Unit>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ParseErrorHandler()
		{
		}

		public override global::Microsoft.FSharp.Core.Unit Invoke(global::FSharp.Text.Parsing.ParseErrorContext<Parser.token> ctxt)
		{
			global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.ParseErrorContext<Parser.token>, global::Microsoft.FSharp.Core.Unit>> tupledArg;
			// F# represents None as null, so with no rich handler the error context is dropped and
			// unit (null) is returned.
			if ((object)Parser.parse_error_rich<Parser.token, global::Microsoft.FSharp.Core.Unit>() == null)
			{
				return null;
			}

			tupledArg = Parser.parse_error_rich<Parser.token, global::Microsoft.FSharp.Core.Unit>();
			// Runs the configured handler on the error context and passes its unit result through.
			return tupledArg.Value.Invoke(ctxt);
		}

		internal static readonly Parser.ParseErrorHandler ErrorInstance = new Parser.ParseErrorHandler();
	}
}
