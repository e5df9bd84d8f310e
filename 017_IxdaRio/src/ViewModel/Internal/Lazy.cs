/*
 * Adapts a unit-to-object function into another function of the same shape: GeneratorInvoker holds
 * the wrapped generator and forwards each Invoke to it.
 */
using System;
using Microsoft.FSharp.Core;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace IxdaRio.ViewModel.Internal;

static class Lazy
{
    [Serializable]
    internal sealed class GeneratorInvoker : FSharpFunc<Microsoft.FSharp.Core.Unit, object>
    {
        public FSharpFunc<Microsoft.FSharp.Core.Unit, object> generator;
        [DebuggerNonUserCode]
        internal GeneratorInvoker(FSharpFunc<Microsoft.FSharp.Core.Unit, object> generator)
        {
            this.generator = generator;
        }
        /// <summary>
        /// Passes null, which is how F# represents the unit value, rather than the argument it was
        /// given.
        /// </summary>
        public override object Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return generator.Invoke((Microsoft.FSharp.Core.Unit)null);
        }
    }
}
