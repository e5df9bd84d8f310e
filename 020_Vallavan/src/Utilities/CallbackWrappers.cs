/*
 * Small function objects for callback plumbing. One runs a default handler and stores its result
 * in a shared ref cell, one rejects every exception, and one runs the action carried in a
 * (context, action) tuple. The two stateless ones are reached through one static Instance for each
 * type argument.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

#nullable enable
namespace Utilities;

internal static class CallbackWrappers
{
    [Serializable]
    internal sealed class DefaultHandlerAction<TResult> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public FSharpFunc<Microsoft.FSharp.Core.Unit, TResult> defaultHandler;

        public FSharpRef<TResult> result;

        [DebuggerNonUserCode]
        internal DefaultHandlerAction(FSharpFunc<Microsoft.FSharp.Core.Unit, TResult> defaultHandler, FSharpRef<TResult> result)
        {
            this.defaultHandler = defaultHandler;
            this.result = result;
        }

        /// <summary>
        /// Writes the handler's result into result.contents, so the caller reads it from the ref
        /// cell it passed in once this has run.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            this.result.contents = this.defaultHandler.Invoke((Microsoft.FSharp.Core.Unit)null);
            return (Microsoft.FSharp.Core.Unit)null;
        }
    }

    [Serializable]
    internal sealed class FalseExceptionFilter<ctx> : FSharpFunc<Tuple<ctx, Exception>, bool>
    {
        [DebuggerNonUserCode]
        internal FalseExceptionFilter()
        {
        }

        /// <summary>
        /// Returns false for every context and exception, whatever their values.
        /// </summary>
        public override bool Invoke(Tuple<ctx, Exception> _arg1)
        {
            return false;
        }

        internal static readonly FalseExceptionFilter<ctx> Instance = new FalseExceptionFilter<ctx>();
    }

    [Serializable]
    internal sealed class TupleActionInvoker<ctx> : 
        FSharpFunc<Tuple<ctx, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerNonUserCode]
        internal TupleActionInvoker()
        {
        }

        /// <summary>
        /// Ignores the context in Item1 and returns the handler's own unit result.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Tuple<ctx, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> tupledArg)
        {
            FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> handler = tupledArg.Item2;
            return handler.Invoke((Microsoft.FSharp.Core.Unit)null);
        }

        internal static readonly TupleActionInvoker<ctx> Instance = new TupleActionInvoker<ctx>();
    }
}
