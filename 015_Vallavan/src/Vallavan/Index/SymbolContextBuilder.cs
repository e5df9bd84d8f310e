/*
 * Exposes the SyntaxFolder instances for SymbolContext, and a folding step that starts a new
 * object context.
 */
using Microsoft.FSharp.Core;
using static Vallavan.Folder.ContextBuilder;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index {
    public static class SymbolContextBuilder {
        public static SyntaxFolder<SymbolContext> DefaultBuilder =>
            DependencyClosures.SymbolContextBuilderValues.ObjectContextBuilder;

        internal static SyntaxFolder<SymbolContext> InternalBuilder =>
            DependencyClosures.SymbolContextBuilderValues.IdentityBuilder;

        internal sealed class NewObjectBuilder : OptimizedClosures.FSharpFunc<AlObject, SymbolContext, SymbolContext> {
            internal NewObjectBuilder () {
            }

            /// <summary>
            /// Only ctx.ModuleId is read from the incoming context; the new context pairs that
            /// module id with the object's NameReference, and nothing else from ctx is passed on.
            /// </summary>
            public override SymbolContext Invoke (AlObject no, SymbolContext ctx) =>
                SymbolContext.NewObject(new QualifiedObjectReference(ctx.ModuleId, no.NameReference));

            internal static readonly NewObjectBuilder Instance = new NewObjectBuilder();
        }
    }
}
