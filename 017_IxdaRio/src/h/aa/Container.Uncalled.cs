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

namespace h.aa
{
    internal static partial class Container
    {
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gtw<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::h.aa.Container.bps<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtx<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::h.aa.Container.bpt<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gua<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::h.aa.Container.brz<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> gub<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::h.aa.Container.bse<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> guc<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::h.aa.Container.btb<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gud<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::h.aa.Container.btc<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gui<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::h.aa.Container.buj<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtq<c>(global::IxdaRio.ViewModel.ExploreOutlineViewModel @this)
        {
            return new global::h.aa.Container.bnw<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtr<c>(global::IxdaRio.ViewModel.ExploreOutlineViewModel @this)
        {
            return new global::h.aa.Container.bnx<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> guz<c>(global::IxdaRio.ViewModel.DeclarationViewModel @this)
        {
            return new global::h.aa.Container.bwt<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gva<c>(global::IxdaRio.ViewModel.DeclarationViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef)
        {
            return new global::h.aa.Container.bwu<c>(@this, globalDeclRef);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.IEnumerable<c>, global::Microsoft.FSharp.Core.Unit> gvn<c>(global::IxdaRio.ViewModel.ObjectViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> before)
            where c : global::IxdaRio.ViewModel.DeclarationViewModel
        {
            return new global::h.aa.Container.bxp<c>(@this, before);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> gvp<c>(global::IxdaRio.ViewModel.UsageGroupViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef, c sender)
        {
            var _that = @this;

            return new global::h.aa.Container.bxy(declRef, _that);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::System.Windows.Documents.Run> gvq(global::IxdaRio.ViewModel.UsageGroupViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef)
        {
            var _that = @this;

            return new global::h.aa.Container.byi(declRef, _that, default, default);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gvs<c>(global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this)
        {
            return new global::h.aa.Container.byl<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gvt<c>(global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this)
        {
            return new global::h.aa.Container.bym<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gvv<c>(global::IxdaRio.ViewModel.PackageCachePathSettingViewModel @this)
        {
            return new global::h.aa.Container.byo<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gvw<c>(global::IxdaRio.ViewModel.UnresolvedModuleDependencyViewModel @this)
        {
            return new global::h.aa.Container.bzh<c>(@this);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gvx(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Vallavan.Syntax.IFormattableObjectReference formattable, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            return new global::h.aa.Container.cac(@this, formattable, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gvy(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Vallavan.Syntax.IFormattableObjectReference formattable, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            return new global::h.aa.Container.cad(@this, formattable, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gvz(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, string str)
        {
            return new global::h.aa.Container.cae(@this, str, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gwa(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> requireSep, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            return new global::h.aa.Container.caf(@this, requireSep, default, default);
        }

        internal static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.TextContent> gwb(global::IxdaRio.ViewModel.ObjectReferenceViewModel @this, global::Microsoft.FSharp.Core.FSharpRef<bool> requireSep, string name)
        {
            return new global::h.aa.Container.cag(@this, requireSep, name, default, default, default);
        }
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, bool> gtu<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::h.aa.Container.bpq<c>(@this);
        }

        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gtv<c>(global::IxdaRio.ViewModel.AppViewModel @this)
        {
            return new global::h.aa.Container.bpr<c>(@this);
        }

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

        internal static FSharpFunc<RoutedEventArgs, Unit> gwt<c>(PageUserControlViewModel @this, DeclarationReference sourceDeclRef, DeclarationReference targetDeclRef, c sender) => new cey(sourceDeclRef, targetDeclRef, @this);

        internal static IEnumerable<TextContent> gxw(TypeDefinitionViewModel @this, string typeName, int dim) => new cia(@this, typeName, dim, null, 0, null);

        /// <summary>
        /// Module details are omitted if the caller asks, or if ShowInferredModuleMetadata is off.
        /// Either condition alone is enough.
        /// </summary>
        internal static IEnumerable<TextContent> gxx(TypeDefinitionViewModel @this, bool omitModuleDetails, string rawTypeName, IEnumerable<TextContent> typeName, Vallavan.Syntax.TypeDefinition tydef) => new cib(rawTypeName, typeName, tydef, @this, omitModuleDetails || !@this.objectViewSettings.ShowInferredModuleMetadata, null, null, null, null, 0, null);

        internal static IEnumerable<TextContent> gxy(TypeDefinitionViewModel @this, string typeName, string literal) => new cic(@this, typeName, literal, null, 0, null);

        internal static IEnumerable<TextContent> gxz(TypeDefinitionViewModel @this, Vallavan.Syntax.SecurityFiltering sf) => new cie(@this, sf, null, null, 0, null);
    }
}
