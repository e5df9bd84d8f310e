/*
 * Exception that carries a SourceLevels value: callers read it through the property, and code in
 * the same assembly assigns it through the internal field.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace IxdaRio {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class DatabindingEventException : Exception
    {
        public SourceLevels SourceLevels
        {
            get
            {
                return sourceLevels;
            }
        }

        internal SourceLevels sourceLevels;
    }
}
