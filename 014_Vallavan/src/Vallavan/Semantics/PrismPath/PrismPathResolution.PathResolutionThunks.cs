/*
 * Builds the F# async computations that turn a prism path, or a link given as a Uri or string,
 * into an optional NodePath or a PrismPathResolutionError. PathResolutionThunk checks the path,
 * resolves its first step to an object symbol, and passes the rest of the steps to
 * LocalObjectPathResolver. The two link entry points share one pattern. A fresh isParsing flag
 * starts true and is passed to both the delayed parse-and-resolve thunk and the exception handler.
 * The thunk clears the flag once parsing returns, so the handler can tell whether an exception
 * came from parsing or from the later resolution.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics.PrismPath;

public static partial class PrismPathResolution
{
    internal sealed partial class PathResolutionThunk : FSharpFunc<Unit, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>
    {
        /// <summary>
        /// Returns Ok(None) both for a path with no steps and for a first step that names no known
        /// object, so callers can tell "not found" apart from the two errors: Error(Ambiguous) and
        /// Error(ValidationError).
        /// </summary>
        public override FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> Invoke(Unit unitVar)
        {
            // Validation yields a list of problems, and an empty list means the path is valid.
            // Resolution only runs when that list is empty.
            var validation = Vallavan.Syntax.AlPrismPath.PrismPathModule.ValidateGlobal(path);
            FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError> resultValue;
            // For an F# list, a null TailOrNull means the empty list, so this branch is the case
            // with no validation problems.
            if (validation.TailOrNull is null)
            {
                var steps = path.Steps;
                // An empty step list has nothing to look up. It gives Ok(None) right away, without
                // asking the workspace.
                if (steps.TailOrNull is null)
                {
                    resultValue = FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewOk(null);
                    return AsyncPrimitives.MakeAsync(new SuccessActivationFunc(resultValue));
                }

                var stepSeq = steps;
                var tail = stepSeq.TailOrNull;
                var firstStep = stepSeq.HeadOrDefault;
                // Only the first step is resolved here, as a context-free object symbol. The
                // remaining steps in tail are resolved later, against the object that was found.
                var objectReference = firstStep.TryObjectReference.Value;
                Vallavan.Basis.Ambiguity<int> resolved =
                    symbols.TryContextFreeObjectSymbol(objectReference);
                // Ambiguity is checked before the zero case, so a reference that matches several
                // symbols is reported as an error and not treated as "not found".
                if (resolved.IsAmbiguous)
                {
                    resultValue = FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewError(
                        PrismPathResolutionError.Ambiguous);
                    return AsyncPrimitives.MakeAsync(new SuccessActivationFunc(resultValue));
                }

                // A reference that matches no symbol is not an error. It gives Ok(None), the same
                // as an empty path.
                if (resolved.IsZero)
                {
                    resultValue = FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewOk(null);
                    return AsyncPrimitives.MakeAsync(new SuccessActivationFunc(resultValue));
                }

                var sym = resolved.Item;
                var qualifiedRef =
                    symbols.Object(sym).QualifiedNameReference;
                var lookupAction =
                    Index.ObjectLookupActionExtensions.ResolveObjectLookupAction(symbols, qualifiedRef);
                // The symbol's qualified name and lookup action feed a workspace query, which
                // returns an async sequence of module items. tryFirst keeps only the first item,
                // or None if the sequence is empty.
                var objAsync =
                    FSharp.Control.AsyncSeq.tryFirst(
                        Workspace.IWorkspaceAgentExtensions.__nc39b7ecd47ee47db40034798(
                            symbols.Workspace,
                            qualifiedRef,
                            lookupAction));
                // The continuation gets that optional module item, together with the remaining
                // steps and the resolved symbol, and produces the final result.
                FSharpFunc<FSharpOption<Vallavan.Workspace.ModuleItem<Vallavan.Syntax.AlObject>>, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>> onGetObject =
                    new LocalObjectPathResolver(symbols, tail, sym);
                // Binds the object lookup to the continuation, so the rest of the path is resolved
                // only after the workspace query finishes.
                return AsyncPrimitives.MakeAsync(new AsyncBindContinuation(objAsync, onGetObject));
            }

            // Validation failed. The whole list of problems is wrapped in the error, so none of
            // them are dropped.
            resultValue = FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewError(
                PrismPathResolutionError.NewValidationError(validation));
            return AsyncPrimitives.MakeAsync(new SuccessActivationFunc(resultValue));
        }
    }

    /// <summary>
    /// The delayed body for a Uri link. It parses the link and then hands the parsed path to
    /// ResolveAsync.
    /// </summary>
    internal sealed class ParseUriResolution : FSharpFunc<Unit, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>
    {
        public Uri link;
        public Vallavan.Index.WorkspaceSymbolIndex symbols;
        public FSharpRef<bool> isParsing;

        internal ParseUriResolution(Uri link, Vallavan.Index.WorkspaceSymbolIndex symbols, FSharpRef<bool> isParsing)
        {
            this.link = link;
            this.symbols = symbols;
            this.isParsing = isParsing;
        }

        public override FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> Invoke(Unit unitVar)
        {
            var uri = Vallavan.Syntax.AlPrismPath.PrismPathModule.ParseUri(link, false);
            // Clearing the flag between parsing and resolution lets ParsingFailureHandler see
            // whether the exception came from ParseUri (flag still true) or from ResolveAsync
            // (flag false).
            isParsing.contents = false;
            return PrismPathResolution.ResolveAsync(uri, symbols);
        }
    }

    internal sealed partial class SuccessActivationFunc : FSharpFunc<AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>, AsyncReturn>
    {
        /// <summary>
        /// The finished result, set at construction.
        /// </summary>
        public FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError> value;

        internal SuccessActivationFunc(FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError> value)
        {
            this.value = value;
        }
    }

    internal sealed class ParsingFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>>
    {
        public FSharpRef<bool> isParsing;

        internal ParsingFailureHandler(FSharpRef<bool> isParsing)
        {
            this.isParsing = isParsing;
        }

        /// <summary>
        /// Always returns Some, so the TryWith below treats every exception as handled and
        /// continues with the async that cjn builds from the flag and the exception.
        /// </summary>
        public override FSharpOption<FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>> Invoke(Exception x)
        {
            return FSharpOption<FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>.Some(
                PrismPathResolution.cjn(isParsing, x));
        }
    }

    internal sealed class ParsingTryWithAsync : FSharpFunc<AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>, AsyncReturn>
    {
        public FSharpRef<bool> isParsing;
        public FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> computation;

        internal ParsingTryWithAsync(FSharpRef<bool> isParsing, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> computation)
        {
            this.isParsing = isParsing;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ctxt)
        {
            // Runs the delayed computation under TryWith, so an exception thrown while parsing or
            // resolving goes to ParsingFailureHandler instead of escaping the async.
            return AsyncPrimitives.TryWith(ctxt, computation, new ParsingFailureHandler(isParsing));
        }
    }

    /// <summary>
    /// Entry thunk for a Uri link. Each time it is invoked it creates new state, so separate runs
    /// never share a flag.
    /// </summary>
    internal sealed class UriResolutionAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>
    {
        public Uri link;
        public Vallavan.Index.WorkspaceSymbolIndex symbols;

        internal UriResolutionAsync(Uri link, Vallavan.Index.WorkspaceSymbolIndex symbols)
        {
            this.link = link;
            this.symbols = symbols;
        }

        public override FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> Invoke(Unit unitVar)
        {
            // Starts true because no parsing has been done yet. The flag is shared by reference
            // with both the body and the handler.
            var isParsing = new FSharpRef<bool>(true);
            // Delay defers ParseUri until the async starts. Any exception then happens inside the
            // TryWith, instead of when this thunk is invoked.
            var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                new ParseUriResolution(link, symbols, isParsing));
            // Wraps the delayed body and the flag in an activation that installs
            // ParsingFailureHandler around it.
            return AsyncPrimitives.MakeAsync(new ParsingTryWithAsync(isParsing, computation));
        }
    }

    /// <summary>
    /// Same as ParseUriResolution, but the link comes as a raw string and is parsed with
    /// ParseUriString.
    /// </summary>
    internal sealed class ParseUriStringResolution : FSharpFunc<Unit, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>
    {
        public string link;
        public Vallavan.Index.WorkspaceSymbolIndex symbols;
        public FSharpRef<bool> isParsing;

        internal ParseUriStringResolution(string link, Vallavan.Index.WorkspaceSymbolIndex symbols, FSharpRef<bool> isParsing)
        {
            this.link = link;
            this.symbols = symbols;
            this.isParsing = isParsing;
        }

        public override FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> Invoke(Unit unitVar)
        {
            var uri = Vallavan.Syntax.AlPrismPath.PrismPathModule.ParseUriString(link, false);
            // Flips the flag only after ParseUriString returns, so ParsingStringFailureHandler can
            // tell a parse exception from a resolution exception.
            isParsing.contents = false;
            return PrismPathResolution.ResolveAsync(uri, symbols);
        }
    }

    internal sealed partial class ValueActivationFunc : FSharpFunc<AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>, AsyncReturn>
    {
        /// <summary>
        /// The finished result, set at construction.
        /// </summary>
        public FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError> value;

        internal ValueActivationFunc(FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError> value)
        {
            this.value = value;
        }
    }

    internal sealed class ParsingStringFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>>
    {
        public FSharpRef<bool> isParsing;

        internal ParsingStringFailureHandler(FSharpRef<bool> isParsing)
        {
            this.isParsing = isParsing;
        }

        /// <summary>
        /// Always returns Some, so every exception from the string-based computation is handled by
        /// cjo.
        /// </summary>
        public override FSharpOption<FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>> Invoke(Exception x)
        {
            return FSharpOption<FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>.Some(
                PrismPathResolution.cjo(isParsing, x));
        }
    }

    internal sealed class ParsingStringTryWithAsync : FSharpFunc<AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>, AsyncReturn>
    {
        public FSharpRef<bool> isParsing;
        public FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> computation;

        internal ParsingStringTryWithAsync(FSharpRef<bool> isParsing, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> computation)
        {
            this.isParsing = isParsing;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ctxt)
        {
            // Same TryWith wrapping as ParsingTryWithAsync, but with the string failure handler.
            return AsyncPrimitives.TryWith(ctxt, computation, new ParsingStringFailureHandler(isParsing));
        }
    }

    /// <summary>
    /// Entry thunk for a string link. It has the same structure as UriResolutionAsync: a new flag,
    /// a delayed parse-and-resolve, and a TryWith.
    /// </summary>
    internal sealed class StringResolutionAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>
    {
        public string link;
        public Vallavan.Index.WorkspaceSymbolIndex symbols;

        internal StringResolutionAsync(string link, Vallavan.Index.WorkspaceSymbolIndex symbols)
        {
            this.link = link;
            this.symbols = symbols;
        }

        public override FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> Invoke(Unit unitVar)
        {
            // A new flag for each invocation, starting true until ParseUriString completes.
            var isParsing = new FSharpRef<bool>(true);
            var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                new ParseUriStringResolution(link, symbols, isParsing));
            return AsyncPrimitives.MakeAsync(new ParsingStringTryWithAsync(isParsing, computation));
        }
    }
}
