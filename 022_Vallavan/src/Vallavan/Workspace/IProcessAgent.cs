using System;
using System.Threading.Tasks;
using Vallavan.Basis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace Vallavan.Workspace
{
    /// <summary>
    /// End-to-end agent interface, controls lifecycle and exposes progress
    /// and completion information.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IProcessAgent<Result> : IDisposable
    {
        /// <summary>
        /// Identifies this agent.
        /// </summary>
        string Descriptor { get; }
        /// <summary>
        /// Completes with the agent's result once its work is done.
        /// </summary>
        Task<Result> Completion { get; }
        FSharpAsync<Unit> StartAsync();
        FSharpAsync<Unit> StopAsync();
        ProgressIndex Progress { get; }
    }
}
