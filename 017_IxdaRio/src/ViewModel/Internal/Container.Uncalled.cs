/*
 * Holds the FSharpFunc objects and small helpers that view models hand to commands, headers, event
 * handlers and async work. Most factories capture their view model, plus any extra values, into a
 * new function object on each call. guf, guh, gvi and gvu instead return a value kept in a static
 * field, and the IsUnresolved predicates each expose a static Instance. Several types share state
 * by reference: RefreshModuleRepositoriesAsync passes one dictionary to both of its steps, and the
 * UpdateDeclarations types and gvk share one FSharpRef<bool> flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Controls;
using Vallavan.Index;
using IxdaRio;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gtw<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bps<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtx<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bpt<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gua<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.brz<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> gub<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bse<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> guc<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.btb<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gud<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.btc<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gui<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.buj<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtq<c>(global::IxdaRio.ViewModel.ExploreOutlineViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bnw<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtr<c>(global::IxdaRio.ViewModel.ExploreOutlineViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bnx<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> guz<c>(global::IxdaRio.ViewModel.DeclarationViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bwt<c>(@this);
        }

        /// <summary>
        /// Captures globalDeclRef along with the view model, so the function object carries both.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gva<c>(global::IxdaRio.ViewModel.DeclarationViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bwu<c>(@this, globalDeclRef);
        }

        /// <summary>
        /// Passes the before cell itself, not its current value, so the function object and every
        /// other holder of the cell see the same flag.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.IEnumerable<c>, global::Microsoft.FSharp.Core.Unit> gvn<c>(global::IxdaRio.ViewModel.ObjectViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> before)
            where c : global::IxdaRio.ViewModel.DeclarationViewModel
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bxp<c>(@this, before);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> gvp<c>(global::IxdaRio.ViewModel.UsageGroupViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef, c sender)
        {
            var _that = @this;

            return new global::IxdaRio.ViewModel.Internal.Container.bxy(declRef, _that);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::System.Windows.Documents.Run> gvq(global::IxdaRio.ViewModel.UsageGroupViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef)
        {
            var _that = @this;

            // The two default arguments are passed as given to the byi sequence object along with
            // declRef and the view model.
            return new global::IxdaRio.ViewModel.Internal.Container.byi(declRef, _that, default, default);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gvs<c>(global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.byl<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gvt<c>(global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bym<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gvv<c>(global::IxdaRio.ViewModel.PackageCachePathSettingViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.byo<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gvw<c>(global::IxdaRio.ViewModel.UnresolvedModuleDependencyViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bzh<c>(@this);
        }

        /// <summary>
        /// The Unit parameter carries no data; it is how F# represents a function that takes no
        /// argument.
        /// </summary>
        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gvx(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Vallavan.Syntax.IFormattableObjectReference formattable, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.cac(@this, formattable, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gvy(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Vallavan.Syntax.IFormattableObjectReference formattable, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.cad(@this, formattable, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gvz(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, string str)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.cae(@this, str, default, default);
        }

        /// <summary>
        /// The sequence object receives the requireSep cell itself, so a change made through it is
        /// visible to the caller and to any other holder of that cell.
        /// </summary>
        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gwa(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> requireSep, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.caf(@this, requireSep, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gwb(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> requireSep, string name)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.cag(@this, requireSep, name, default, default, default);
        }
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gtu<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bpq<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtv<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.bpr<c>(@this);
        }

        /// <summary>
        /// gwc to gwo build routed-event handlers, command-status functions, actions and async
        /// functions over the ObjectReferenceViewModel, one fresh object per call.
        /// </summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> gwc<c>(ObjectReferenceViewModel @this, FSharpOption<Link> sourceLink, DeclarationReference declRef, c sender) => new cai(@this, sourceLink, declRef);

        internal static FSharpFunc<c,CommandArgumentStatus> gwd<c>(ObjectReferenceViewModel @this) => new cay<c>(@this);

        internal static FSharpFunc<c,Unit> gwe<c>(ObjectReferenceViewModel @this) => new caz<c>(@this);

        internal static FSharpFunc<c,CommandArgumentStatus> gwf<c>(ObjectReferenceViewModel @this) => new cbb<c>(@this);

        internal static FSharpFunc<c,FSharpAsync<Unit>> gwh<c>(ObjectReferenceViewModel @this) => new cbi<c>(@this);

        internal static FSharpFunc<c,CommandArgumentStatus> gwi<c>(ObjectReferenceViewModel @this) => new cbj<c>(@this);

        internal static FSharpFunc<c,FSharpAsync<Unit>> gwk<c>(ObjectReferenceViewModel @this) => new cbt<c>(@this);

        internal static FSharpFunc<c,CommandArgumentStatus> gwl<c>(ObjectReferenceViewModel @this) => new cbv<c>(@this);

        internal static FSharpFunc<c,Unit> gwm<c>(ObjectReferenceViewModel @this) => new cbw<c>(@this);

        internal static FSharpFunc<c,Unit> gwo<c>(ObjectReferenceViewModel @this) => new cby<c>(@this);

        internal static FSharpFunc<c,CommandArgumentStatus> gwp<c>(ObjectTriggerViewModel @this) => new cdp<c>(@this);

        /// <summary>
        /// Captures both the source and the target declaration references together with the page
        /// view model.
        /// </summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> gwt<c>(PageUserControlViewModel @this, DeclarationReference sourceDeclRef, DeclarationReference targetDeclRef, c sender) => new cey(sourceDeclRef, targetDeclRef, @this);

        /// <summary>
        /// gxw to gxz take the same arguments as DimensionedTypeContents, SignatureContents,
        /// ElidedLiteralContents and LegacyFilteringContents and build sequence objects from them,
        /// adding null and 0 arguments.
        /// </summary>
        internal static IEnumerable<TextContent> gxw(TypeDefinitionViewModel @this, string typeName, int dim) => new cia(@this, typeName, dim, null, 0, null);

        /// <summary>
        /// The module flag is settled here and the argument order differs from SignatureContents.
        /// The flag is true when the caller asks to omit module details or when the view settings
        /// turn off ShowInferredModuleMetadata. Example: omitModuleDetails false with
        /// ShowInferredModuleMetadata false gives true.
        /// </summary>
        internal static IEnumerable<TextContent> gxx(TypeDefinitionViewModel @this, bool omitModuleDetails, string rawTypeName, IEnumerable<TextContent> typeName, Vallavan.Syntax.TypeDefinition tydef) => new cib(rawTypeName, typeName, tydef, @this, omitModuleDetails || !@this.objectViewSettings.ShowInferredModuleMetadata, null, null, null, null, 0, null);

        internal static IEnumerable<TextContent> gxy(TypeDefinitionViewModel @this, string typeName, string literal) => new cic(@this, typeName, literal, null, 0, null);

        internal static IEnumerable<TextContent> gxz(TypeDefinitionViewModel @this, Vallavan.Syntax.SecurityFiltering sf) => new cie(@this, sf, null, null, 0, null);

        /// <summary>
        /// Unlike the factories above, these four return whatever a static field of a generic class
        /// holds, so no new object is made per call.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> guf<c>()
        {
            return global::IxdaRio.ViewModel.Internal.Container.bug<c>.gzn;
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> guh<c>()
        {
            return global::IxdaRio.ViewModel.Internal.Container.bui<c>.gzo;
        }

        /// <summary>
        /// The result is curried: given a string, it returns a predicate over c.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<c, bool>> gvi<c>()
        {
            return global::IxdaRio.ViewModel.Internal.Container.bxh<c>.hab;
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gvu<c>()
        {
            return global::IxdaRio.ViewModel.Internal.Container.byn<c>.hal;
        }

        /// <summary>
        /// Builds an async computation in two steps that share one dictionary: first a loop over
        /// every module agent in moduleSummaryArray, then a delayed second step.
        /// </summary>
        [Serializable]
        internal sealed class RefreshModuleRepositoriesAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Created on each Invoke, not on each run of the returned async, so running one
                // returned computation twice reuses this map. The loop body bus and the second
                // step bvd both receive this same instance, keyed by FilePath.
                var stale = new Dictionary<FilePath, RepositoryViewModel>();

                // For runs the bus body once per element of moduleSummaryArray, in array order.
                var computation1 =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.For<WorkspaceModuleAgentViewModel>(
                        @this.moduleSummaryArray,
                        new bus(@this, stale));

                // Delay defers building the second step until the bind reaches it, so bvd sees the
                // map as the loop left it.
                var computation2 =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new bvd(@this, stale));

                var part2 = new SecondComputation(computation2);

                // The bind in BindFirstThenSecond runs the module loop to completion before asking part2 for the
                // next step. That keeps the second step strictly after every module has been
                // visited.
                return AsyncPrimitives.MakeAsync<Unit>(
                    new BindFirstThenSecond(computation1, part2));
            }
        }

        /// <summary>
        /// gun to guw wrap the ObjectElementViewModel in the command-status, predicate and action
        /// types defined below.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::IxdaRio.CommandArgumentStatus> gun<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.CanGoToPosition<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gup<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.HasPositionPredicate<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gus<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.IsTranslationNodePredicate<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> guu<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.CanCopyTranslationKeyPath<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> guv<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.CopyTranslationKeyPathAction<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> guw<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.CanCopyTranslationKeyPath2<c>(@this);
        }

        /// <summary>
        /// Command status for going to the element's position: Enabled when HasPosition is true,
        /// otherwise a condition failure carrying the text "Unknown position".
        /// </summary>
        [Serializable]
        internal sealed class CanGoToPosition<c> : FSharpFunc<c, CommandArgumentStatus>
        {
            public override CommandArgumentStatus Invoke(c _arg21)
            {
                return this.@this.HasPosition
                    ? CommandArgumentStatus.Enabled
                    : CommandArgumentStatus.NewConditionFailure("Unknown position");
            }

            public ObjectElementViewModel @this;
            internal CanGoToPosition(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// The bool form of the same HasPosition test; the property is read on every call, not
        /// cached at construction.
        /// </summary>
        [Serializable]
        internal sealed class HasPositionPredicate<c> : FSharpFunc<c, bool>
        {
            public override bool Invoke(c _arg23)
            {
                return this.@this.HasPosition;
            }

            public ObjectElementViewModel @this;
            internal HasPositionPredicate(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Reads IsTranslationNode on each call, so the result follows later changes to the view
        /// model.
        /// </summary>
        [Serializable]
        internal sealed class IsTranslationNodePredicate<c> : FSharpFunc<c, bool>
        {
            public override bool Invoke(c _arg26)
            {
                return this.@this.IsTranslationNode;
            }

            public ObjectElementViewModel @this;
            internal IsTranslationNodePredicate(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Requires both conditions: for a node that is not a translation node it returns false
        /// without reading the application's HasDeveloperFeature.
        /// </summary>
        [Serializable]
        internal sealed class CanCopyTranslationKeyPath<c> : FSharpFunc<c, bool>
        {
            public override bool Invoke(c _arg28)
            {
                return this.@this.IsTranslationNode
                    ? this.@this.context.fgd.Application.HasDeveloperFeature
                    : false;
            }

            public ObjectElementViewModel @this;
            internal CanCopyTranslationKeyPath(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Copies the element's NodePathKey to the clipboard and reports it in a dialog. When the
        /// key is null, it shows a not-found dialog instead and leaves the clipboard as it was.
        /// </summary>
        [Serializable]
        internal sealed class CopyTranslationKeyPathAction<c> : FSharpFunc<c, Unit>
        {
            public override Unit Invoke(c _arg29)
            {
                var translation_key_path = this.@this.NodePathKey;

                if (translation_key_path == null)
                {
                    IDialogServiceExtensions.ica(this.@this.context.fgd.DialogService,
                        "Translation key not found",
                        "No translation key found for node.");

                    // null is the .NET value of F# unit, so returning it is the normal unit
                    // result, not a failure signal.
                    return null;
                }

                var translation_key_path1 = translation_key_path;

                // System.Windows.Clipboard works only on an STA thread, so this action has to run
                // on the WPF UI thread or another STA thread.
                System.Windows.Clipboard.SetText(translation_key_path1);

                IDialogServiceExtensions.ibx(this.@this.context.fgd.DialogService,
                    "Translation key copied to clipboard",
                    translation_key_path1);

                return null;
            }

            public ObjectElementViewModel @this;
            internal CopyTranslationKeyPathAction(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        [Serializable]
        internal sealed class CanCopyTranslationKeyPath2<c> : FSharpFunc<c, bool>
        {
            public override bool Invoke(c _arg30)
            {
                // Same gating as CanCopyTranslationKeyPath: a translation node and the developer feature are both
                // required.
                return this.@this.IsTranslationNode
                    ? this.@this.context.fgd.Application.HasDeveloperFeature
                    : false;
            }

            public ObjectElementViewModel @this;
            internal CanCopyTranslationKeyPath2(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

    /// <summary>
    /// Dereferences the owner's link with the applied source link when GetAppliedSourceLink returns
    /// one; otherwise it falls back to the captured sourceLink viewed as ExtendedObject.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DereferenceSourceLinkAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
    {
      public global::IxdaRio.ViewModel.DeclarationLinkableViewModel @this;
      
      public global::Vallavan.Semantics.SemanticAnalysis.Link sourceLink;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(object _arg89) {
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.Link> appliedLinkOption = this.@this.GetAppliedSourceLink();
        // A null FSharpOption is None; when an applied link is present, it takes priority over the
        // captured sourceLink.
        if (appliedLinkOption != null) {
        global::Vallavan.Semantics.SemanticAnalysis.Link appliedLink = appliedLinkOption.Value;
        this.@this.link.Dereference(FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.Link>.Some(appliedLink));
        return null;
        }
        else {
        global::Vallavan.Semantics.SemanticAnalysis.Link extendedLink = sourceLink.WithView(global::Vallavan.Semantics.SemanticAnalysis.LinkView.ExtendedObject);
        this.@this.link.Dereference(FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.Link>.Some(extendedLink));
        return null;
        }
      }
    }

    /// <summary>
    /// Passes GetAppliedSourceLink's option straight through, so Dereference receives None when
    /// there is no applied link, with no fallback. DereferenceAppliedLinkAction2 and
    /// DereferenceAppliedLinkAction3 below behave the same way.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DereferenceAppliedLinkAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
    {
      public global::IxdaRio.ViewModel.DeclarationLinkableViewModel @this;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(object _arg90) {
        this.@this.link.Dereference(this.@this.GetAppliedSourceLink());
        return null;
      }
    }

    /// <summary>
    /// Returns the navigation as an F# async, which does nothing until it is started. The options
    /// carry targetLink, the applied source link (possibly None), Load as reload policy and Dialog
    /// as error policy.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GoToTargetLinkAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      public global::IxdaRio.ViewModel.DeclarationLinkableViewModel @this;
      
      public global::Vallavan.Semantics.SemanticAnalysis.Link targetLink;
      
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(object _arg91) {
        return this.@this.context.fgd.Navigator.GoToAsync(new global::IxdaRio.NavigatorOptions(targetLink, this.@this.GetAppliedSourceLink(), global::IxdaRio.ReloadPolicy.Load, global::IxdaRio.NavigationErrorPolicy.Dialog));
      }
    }

    [global::System.Serializable]
    internal sealed class DereferenceAppliedLinkAction2 : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
    {
      public global::IxdaRio.ViewModel.DeclarationLinkableViewModel @this;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(object _arg92) {
        this.@this.link.Dereference(this.@this.GetAppliedSourceLink());
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class DereferenceAppliedLinkAction3 : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
    {
      public global::IxdaRio.ViewModel.DeclarationLinkableViewModel @this;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(object _arg93) {
        this.@this.link.Dereference(this.@this.GetAppliedSourceLink());
        return null;
      }
    }

    /// <summary>
    /// Forwards the tuple unchanged to gvm together with the shared before cell.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UpdateDeclarationsAction<c> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::System.Collections.Generic.IEnumerable<c>, bool, bool>, global::Microsoft.FSharp.Core.Unit> where c:IxdaRio.ViewModel.DeclarationViewModel
    {
      public global::IxdaRio.ViewModel.ObjectViewModel @this;
      
      public global::Microsoft.FSharp.Core.FSharpRef<bool> before;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<System.Collections.Generic.IEnumerable<c>, bool, bool> tupledArg) {
        global::IxdaRio.ViewModel.Internal.Container.gvm<c>(this.@this, before, tupledArg);
        return null;
      }
        internal UpdateDeclarationsAction(global::IxdaRio.ViewModel.ObjectViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> before)
        {
            this.@this = @this;
            this.before = before;
        }
    }

    /// <summary>
    /// Holds the view model and the before cell so that DirectInvoke can make an
    /// UpdateDeclarationsAction for any declaration type c; every action it makes shares this one
    /// cell.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class UpdateDeclarationsFactory
    {
      
      public global::IxdaRio.ViewModel.ObjectViewModel @this;
      
      public global::Microsoft.FSharp.Core.FSharpRef<bool> before;
      
      internal global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<System.Collections.Generic.IEnumerable<c>, bool, bool>, global::Microsoft.FSharp.Core.Unit> DirectInvoke<c>() where c:IxdaRio.ViewModel.DeclarationViewModel {
        return new global::IxdaRio.ViewModel.Internal.Container.UpdateDeclarationsAction<c>(this.@this, this.before);
      }
    }

    /// <summary>
    /// Works like UpdateDeclarationsAction but takes a bare sequence and calls gvm with both tuple
    /// flags set to true.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UpdateAllDeclarationsAction<c> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.IEnumerable<c>, global::Microsoft.FSharp.Core.Unit> where c:IxdaRio.ViewModel.DeclarationViewModel
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::IxdaRio.ViewModel.ObjectViewModel @this;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpRef<bool> before;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Generic.IEnumerable<c> items) {
        // Example: a sequence xs becomes the tuple (xs, true, true) before reaching gvm.
        global::IxdaRio.ViewModel.Internal.Container.gvm<c>(this.@this, this.before, global::System.Tuple.Create<global::System.Collections.Generic.IEnumerable<c>, bool, bool>(items, true, true));
        return null;
      }
    }

        /// <summary>
        /// A predicate over outbound dependencies that holds no state; the static Instance lets
        /// callers reuse one object instead of allocating one per use.
        /// </summary>
        [Serializable]
        internal sealed class IsUnresolvedWorkspaceDependency
            : FSharpFunc<OutboundModuleDependencyViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsUnresolvedWorkspaceDependency()
            {
            }
            public override bool Invoke(OutboundModuleDependencyViewModel x)
            {
                return x.IsUnresolvedWorkspaceDependency;
            }
            internal static readonly Container.IsUnresolvedWorkspaceDependency Instance = new Container.IsUnresolvedWorkspaceDependency();
        }

        [Serializable]
        internal sealed class IsUnresolvedNonWorkspaceDependency
            : FSharpFunc<OutboundModuleDependencyViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsUnresolvedNonWorkspaceDependency()
            {
            }
            public override bool Invoke(OutboundModuleDependencyViewModel x)
            {
                return x.IsUnresolvedNonWorkspaceDependency;
            }
            internal static readonly Container.IsUnresolvedNonWorkspaceDependency Instance = new Container.IsUnresolvedNonWorkspaceDependency();
        }

        /// <summary>
        /// Wraps the clipboard read in Delay, so the agent call happens only when the returned
        /// async runs, not when the command is invoked.
        /// </summary>
        [Serializable]
        internal sealed class ClipboardTextCommand : FSharpFunc<object, FSharpAsync<Unit>>
        {
            public WorkspaceModuleAgentViewModel @this;
            public override FSharpAsync<Unit> Invoke(object parameter)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new Container.ReadClipboardTextAsync(this.@this));
            }
        }

        [Serializable]
        internal sealed partial class ReadClipboardTextAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceModuleAgentViewModel @this;
            /// <summary>
            /// Asks the workspace agent for the clipboard text as an async option, then hands that
            /// async and the shared handler byw.hap to byx, which becomes the returned computation.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpOption<string>> tryGetClipboardText =
                    IWorkspaceAgentExtensions.__n5a50116c060e516af7642789(this.@this.agent);
                FSharpFunc<FSharpOption<string>, FSharpAsync<Unit>> handle = Container.byw.hap;
                return AsyncPrimitives.MakeAsync<Unit>(
                    new Container.byx(tryGetClipboardText, handle));
            }
            internal ReadClipboardTextAsync(WorkspaceModuleAgentViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Builds a header TextBlock holding one Run made by UIHelper.RunWith from the identifier's
        /// string and a cfo object that captures both the view model and the this0 cell.
        /// </summary>
        [System.Serializable]
        internal sealed class PageCustomActionHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.PageCustomActionViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.PageCustomActionViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.RunWith(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.identifier), new global::IxdaRio.ViewModel.Internal.Container.cfo(@this, this0)));
                return row;
            }
        }

    /// <summary>
    /// Builds the label header: the identifier as a Run, then, only when sourceText has a value, a
    /// semicolon separator followed by the formatted label.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportLabelViewModel @this;

      public FSharpRef<ReportLabelViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        CodeStyle codeStyle = @this.context.fgd.Application.CodeStyle;

        TextBlock textBlock = new TextBlock();
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.identifier)));
        FSharpValueOption<string> sourceText = @this.sourceText;
        // Tag 1 is ValueSome; when there is no source text, the header is just the identifier.
        if (sourceText.Tag == 1)
        {
          string text = sourceText.Item;
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
          // CheckThis throws when this0 still holds null, so this header cannot be built before
          // the cell is filled.
          bool isTranslating = LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).IsTranslating;
          ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>> translations;
          // Translations are looked up only while translating; otherwise an empty memory is
          // passed, so the formatter receives no matches.
          if (isTranslating)
          {
            translations = LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).Translate(text);
          }
          else
          {
            translations = ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>>.Empty;
          }
          // The separator above uses the fgo CodeStyle, while the formatter gets the application
          // CodeStyle read at the start of Invoke.
          UIElement labelElement = LabelFormatter.Format(new LabelFormatter.Options(@this.context.fgd, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).TranslationId, text, @this.attributes, isTranslating, translations, @this.context.fgd.TranslationSourceLanguage, @this.context.fgd.TranslationTargetLanguage, codeStyle, LabelFormatter.ShowText.All, true));
          textBlock.Inlines.Add(labelElement);
        }
        return textBlock;
      }
    }

        /// <summary>
        /// Builds the query filter header: the filter name with a context menu for finding its
        /// usages, a separator, then the field name adorned with the declaration resolved for it in
        /// its data item table.
        /// </summary>
        [System.Serializable]
        internal sealed class QueryFilterHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.QueryFilterViewModel @this;
            public Microsoft.FSharp.Core.FSharpRef<IxdaRio.ViewModel.QueryFilterViewModel> this0;
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                // The name and the context menu come from this0.contents, while globalDeclRef and
                // the field come from @this.
                System.Windows.Documents.Run run = new System.Windows.Documents.Run(this0.contents.Name);
                this0.contents.AddDeclarationReferenceContextMenu(Vallavan.License.PrismFeature.FindQueryFilterUsages, @this.globalDeclRef, run);
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)run);
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)IxdaRio.ViewModel.UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
                Vallavan.Semantics.SemanticAnalysis.NodePath fgi = @this.context.fgi;
                Vallavan.Syntax.Identifier field = @this.field;
                Vallavan.Syntax.ObjectReference dataItemTable = @this.dataItemTable;
                // Resolves the field within dataItemTable through the symbol index; the resulting
                // reference goes to DeclarationReferenceViewModel whether or not it is resolvable.
                Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReferenceAtCursor = fgi.ResolveFieldInTable(field, dataItemTable, @this.context.fgd.SymbolIndex);
                IxdaRio.ViewModel.CodeViewModels.DeclarationReferenceViewModel declarationReferenceViewModel = new IxdaRio.ViewModel.CodeViewModels.DeclarationReferenceViewModel(@this.context.fgd, declarationReferenceAtCursor, null);
                // The adornment link comes from the filter's own globalDeclRef, not from the
                // field's resolved declaration.
                Vallavan.Semantics.SemanticAnalysis.Link link = @this.globalDeclRef.Link(@this.context.fgd.SymbolIndex);
                System.Windows.Documents.Run fieldRun = new System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.field));
                declarationReferenceViewModel.Adorn(fieldRun, Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.Some(link), Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)fieldRun);
                return textBlock;
            }
        }

        /// <summary>
        /// Adds a Spacer before every group after the first; the first call only sets the flag.
        /// Example: if before starts false, three calls add spacers on the second and third calls
        /// only.
        /// </summary>
        internal static void gvk(global::IxdaRio.ViewModel.ObjectViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> before, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            if (before.contents)
            {
                @this.AddChild(new global::IxdaRio.ViewModel.Spacer(@this.context.fgd));
            }
            else
            {
            }

            before.contents = true;
        }

        /// <summary>
        /// Adds one shortcut per non-empty group, carrying its item count, and adds nothing for an
        /// empty group. Example: four items give a DeclarationGroupShortcutViewModel with count 4.
        /// The sequence is enumerated twice, by TryHead and then Length, so a lazy sequence runs
        /// its producer twice.
        /// </summary>
        internal static void gvl(global::IxdaRio.ViewModel.ObjectViewModel @this, global::IxdaRio.ViewModel.OutlineNodeTypes nodeType, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.DeclarationLinkableViewModel> items)
        {
            if ((object)global::Microsoft.FSharp.Collections.SeqModule.TryHead<global::IxdaRio.ViewModel.DeclarationLinkableViewModel>(items) != null)
            {
            }
            else
            {
                return;
            }

            var shortcut = new global::IxdaRio.ViewModel.DeclarationGroupShortcutViewModel(@this.context, nodeType, global::Microsoft.FSharp.Collections.SeqModule.Length<global::IxdaRio.ViewModel.DeclarationLinkableViewModel>(items));

            @this.shortcuts.Add(shortcut);
        }
    }
}
