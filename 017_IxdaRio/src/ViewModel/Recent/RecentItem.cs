/*
 * Supplies the command logic behind a recent-items entry as F# function objects over a
 * RecentItemViewModel. Factory methods wrap the view model in small closure classes whose Invoke
 * runs the action. Opening checks Exists, then resolves TrySourceRef and hands the source to
 * OpenWorkspace. Removal and clear-all change the RecentItemManager and then Save it, and reveal
 * passes the path to the shell. Separate getter closures fetch brushes and link styles from XAML
 * resources, with black given as the brush default.
 */
namespace IxdaRio.ViewModel.Recent {
  using System;
  using IxdaRio;
  using IxdaRio.ViewModel;

  internal static partial class RecentItem {
    /// <summary>
    /// TrySourceRef is an F# Result: Ok carries the workspace source, and Error carries an optional
    /// source type. F# represents None as null, so a null ErrorValue means the path was not found
    /// at all, while Some means a source type came back with the error. Both error cases show a
    /// toast and return without opening anything. The type parameter and argument are unused, so
    /// callers pass Unit as null.
    /// </summary>
    internal static void OpenRecent<TArg>(RecentItemViewModel @this, TArg _arg1) {
      Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.WorkspaceSourceRef, Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.WorkspaceSourceType>> source = @this.TrySourceRef;
      if (source.IsError) {
        if (source.ErrorValue == null) {
          @this.context.DialogService.Toast("Error", $"Recent item path \"{@this.recent.Path.Name}\" not found", System.Windows.MessageBoxImage.Error);
        }
        else {
          @this.context.DialogService.Toast("Error", $"Recent item path \"{@this.recent.Path.Name}\" not found (unknown file type)", System.Windows.MessageBoxImage.Error);
        }
        // Returning here means OpenWorkspace is only reached with an Ok result.
        return;
      }
      @this.context.OpenWorkspace(source.ResultValue);
    }
    /// <summary>
    /// Each factory wraps the view model in a closure object that can go wherever an F# function
    /// from TArg is expected; every closure below ignores that argument.
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> CreateOpen<TArg>(RecentItemViewModel @this) {
      return new OpenAction<TArg>(@this);
    }
    internal static Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> CreateRemove<TArg>(RecentItemViewModel @this) {
      return new RemoveAction<TArg>(@this);
    }
    internal static Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> CreateClearAll<TArg>(RecentItemViewModel @this) {
      return new ClearAllAction<TArg>(@this);
    }
    internal static Microsoft.FSharp.Core.FSharpFunc<TArg, bool> CreateExists<TArg>(RecentItemViewModel @this) {
      return new ExistsPredicate<TArg>(@this);
    }
    internal static Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> CreateReveal<TArg>(RecentItemViewModel @this) {
      return new RevealAction<TArg>(@this);
    }
    [Serializable()]
    internal sealed class PrismaticBrush2Getter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Media.Brush> {
      public RecentItemViewModel @this;
      /// <summary>
      /// Black is supplied as the default for the PrismaticBrush2 lookup.
      /// </summary>
      public override System.Windows.Media.Brush Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        System.Windows.Media.Brush defaultResource = System.Windows.Media.Brushes.Black;
        return this.@this.getBrushOrDefault("PrismaticBrush2", defaultResource);
      }
    }
    [Serializable()]
    internal sealed class BlackBrushGetter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Media.SolidColorBrush> {
      /// <summary>
      /// One shared instance is enough because this closure holds no state and returns the same
      /// black brush each time.
      /// </summary>
      internal static readonly BlackBrushGetter Instance = new BlackBrushGetter();
      internal BlackBrushGetter() {
      }
      public override System.Windows.Media.SolidColorBrush Invoke(Microsoft.FSharp.Core.Unit _unitVar) {
        return System.Windows.Media.Brushes.Black;
      }
    }
    [Serializable()]
    internal sealed class PrismaticBrush3Getter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Media.Brush> {
      public RecentItemViewModel @this;
      public override System.Windows.Media.Brush Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        System.Windows.Media.Brush defaultResource = System.Windows.Media.Brushes.Black;
        return this.@this.getBrushOrDefault("PrismaticBrush3", defaultResource);
      }
    }
    [Serializable()]
    internal sealed class LinkRunStyleGetter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpOption<System.Windows.Style>> {
      public RecentItemViewModel @this;
      /// <summary>
      /// Unlike the brush getters, no default is given; the result stays an option, so callers must
      /// handle None when LinkRun is absent.
      /// </summary>
      public override Microsoft.FSharp.Core.FSharpOption<System.Windows.Style> Invoke(Microsoft.FSharp.Core.Unit _unitVar1) {
        return this.@this.context.XamlResources.loader.TryGetResource<System.Windows.Style>("LinkRun");
      }
    }
    [Serializable()]
    internal sealed class LinkHoverRunStyleGetter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpOption<System.Windows.Style>> {
      public RecentItemViewModel @this;
      public override Microsoft.FSharp.Core.FSharpOption<System.Windows.Style> Invoke(Microsoft.FSharp.Core.Unit _unitVar2) {
        return this.@this.context.XamlResources.loader.TryGetResource<System.Windows.Style>("linkHoverRunStyle");
      }
    }
    [Serializable()]
    internal sealed partial class OpenAction<TArg> : Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> {
      public RecentItemViewModel @this;
      /// <summary>
      /// When the path is gone, bindings are refreshed first, then the same not-found toast is
      /// shown; no workspace is opened.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(TArg _arg2) {
        if (this.@this.Exists) {
          RecentItem.OpenRecent<Microsoft.FSharp.Core.Unit>(this.@this, null);
          // F# represents Unit as null, so null is the unit result.
          return null;
        }
        else {
          this.@this.UpdateBindings();
          this.@this.context.DialogService.Toast("Error", $"Recent item path \"{this.@this.recent.Path.Name}\" not found", System.Windows.MessageBoxImage.Error);
          return null;
        }
      }
    }
    [Serializable()]
    internal sealed partial class RemoveAction<TArg> : Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> {
      public RecentItemViewModel @this;
      public override Microsoft.FSharp.Core.Unit Invoke(TArg _arg3) {
        // The item is removed before Save so the saved list no longer holds this entry.
        this.@this.context.RecentItemManager.RemoveItem(this.@this.recent);
        this.@this.context.RecentItemManager.Save();
        return null;
      }
    }
    [Serializable()]
    internal sealed partial class ClearAllAction<TArg> : Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> {
      public RecentItemViewModel @this;
      public override Microsoft.FSharp.Core.Unit Invoke(TArg _arg4) {
        // Nothing is cleared or saved unless the user confirms; a declined dialog returns unit and
        // leaves the list as it was.
        if (this.@this.context.DialogService.ConfirmDialog("Clear recent items", "Are you sure you wish to clear the list?")) {
          this.@this.context.RecentItemManager.RemoveAll();
          this.@this.context.RecentItemManager.Save();
          return null;
        }
        return null;
      }
    }
    [Serializable()]
    internal sealed partial class ExistsPredicate<TArg> : Microsoft.FSharp.Core.FSharpFunc<TArg, bool> {
      public RecentItemViewModel @this;
      /// <summary>
      /// Reads Exists at the moment of the call, so the answer follows the view model's current
      /// state.
      /// </summary>
      public override bool Invoke(TArg _arg5) {
        return this.@this.Exists;
      }
    }
    [Serializable()]
    internal sealed partial class RevealAction<TArg> : Microsoft.FSharp.Core.FSharpFunc<TArg, Microsoft.FSharp.Core.Unit> {
      public RecentItemViewModel @this;
      public override Microsoft.FSharp.Core.Unit Invoke(TArg _arg6) {
        // Reveals by path name only; unlike OpenAction, no existence check is made first.
        Vallavan.Basis.Shell.RevealInFileExplorer(this.@this.recent.Path.Name);
        return null;
      }
    }
  }
}
