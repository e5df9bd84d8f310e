/*
 * Streams the declaration usages report through an IUsageWriter as one F# async workflow. After a
 * license check and a first wait on the suspend/resume workflow, it writes the header. It then
 * loads each indexed object, collects its declaration references and writes every usage found for
 * each resolvable one, finishing with the trailer. Writer calls nest strictly: header, then per
 * object a start, per declaration a site start, its source sites and a site stop, then an object
 * stop, and finally the trailer.
 */
namespace IxdaRio.Reporting {
#nullable enable

using System;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.License;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

public static partial class DeclarationUsagesReport {
    /// <summary>
    /// Delay defers everything, including the license check, until the returned workflow is
    /// started; calling SaveAsync alone does nothing.
    /// </summary>
    public static FSharpAsync<Unit> SaveAsync(Options options) => async.Delay(AsyncStep<Unit>(_ => {
        LicenseManager.Instance.Assert(PrismFeature.DeclarationUsagesReport);

        return async.Bind(
            options.suspendResume,
            AsyncStep<Unit>(_ => {
                var progress = new ObservableProgressInfo { Progress = options.Progress };
                var objectReferences = options.Symbols.ObjectReferences;
                // The total equals the object count, matching the single Increment after each
                // object; Length enumerates the references once and For enumerates them again.
                progress.SetTotal((uint) SeqModule.Length(objectReferences));


                options.Writer.WriteHeader(options.Header);


                // Each object, and each declaration below, first awaits suspendResume, so nothing
                // is written for an item until that completes.
                return async.Combine(
                    async.For(
                        objectReferences,
                        AsyncStep<QualifiedObjectReference>(qoref => async.Bind(
                                options.suspendResume,
                                AsyncStep<Unit>(_ => {

                            progress.Title = $"{Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(qoref.Object)} {ReferenceExtensions.Value(qoref.Object.Reference)}";

                            options.Writer.WriteTargetObjectStart(qoref);

                            // Blocks this step until the workspace lookup finishes, then takes the
                            // object from its result.
                            var no = FSharpAsync.RunSynchronously(options.Symbols.Workspace.LookupObject(qoref, options.Symbols.ObjectLookupAction(qoref)), null, null).Item;
                            var objectSymbol = options.Symbols.Symbol(qoref).Symbol;

                            return async.Combine(
                                async.For(
                                    FindObjectDeclarationReferences(qoref.Module, no, options.Symbols),
                                    AsyncStep<DeclarationReference>(declRef => async.Bind(
                                            options.suspendResume,
                                            AsyncStep<Unit>(_ => {
                                                // Only the globalized form, tied to this module and
                                                // object, reaches the writer and the search;
                                                // unresolvable references write nothing, not even a
                                                // site start or stop.
                                                var declRefGlobalized = declRef.Globalize(qoref.Module, qoref.Object);
                                                if (declRef.IsResolvable) {
                                                    options.Writer.WriteTargetSiteStart(declRefGlobalized);
                                                    var action = new FindUsages.FindUsageOptions(
                                                        targetObject: default,
                                                        targetDeclarationReferences: DeclarationSearch.NewSingle(declRefGlobalized),
                                                        sourceObject: no,
                                                        sourceObjectSymbol: objectSymbol,
                                                        sourceModuleId: qoref.Module,
                                                        symbols: options.Symbols);

                                                    // Wrapping WriteTargetSiteStop in Delay keeps it
                                                    // from running while the expression is built, so it
                                                    // follows the last usage link.
                                                    return async.Combine(
                                                            async.For(
                                                                FindUsages.FindUsagesList(action),
                                                                AsyncStep<Link>(usageLink => {
                                                                    options.Writer.WriteSourceSite(usageLink);
                                                                    return async.Zero();
                                                                })),
                                                            async.Delay(AsyncStep<Unit>(_ => { options.Writer.WriteTargetSiteStop(); return async.Zero(); })));
                                                } else {
                                                    return async.Zero();
                                                }
                                            })))),
                                async.Delay(AsyncStep<Unit>(_ => {
                                    options.Writer.WriteTargetObjectStop();
                                    // Progress advances only after the object stop is written, so
                                    // the count reflects fully written objects.
                                    return async.Bind(
                                        async.Delay(AsyncStep<Unit>(_ => async.Zero())),
                                        AsyncStep<Unit>(_ => {
                                            progress.Increment();
                                            return async.Zero();
                                        }));
                                })));
                                })))),
                    async.Delay(AsyncStep<Unit>(_ => {
                        options.Writer.WriteTrailer();
                        return async.Zero();
                    })));
            }));
    }));
}
}
