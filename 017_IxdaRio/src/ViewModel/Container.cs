/*
 * Holds the F# function objects and static setup behind the outline and code-line view models.
 * Mouse handlers track which buttons are down and toggle node expansion, and selection handlers
 * pick the clicked outline item unless the pointer is over an expander. Filter objects decide
 * whether an outline item is shown. Settings and expansion-state events are attached through
 * matched add, remove and handler-factory objects. When settings change, the selection is cleared
 * before the outline is re-filtered or rewritten.
 */
using static Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel
{
  internal static partial class Container
  {
    /// <summary>
    /// Formats the selected code lines as text and opens them in a temporary text file. If the call
    /// fails, the user sees a toast and the exception is logged instead of being thrown.
    /// </summary>
    internal static void CopyCodeLinesToTextFile(CodeLineViewModel self, Unit unitVar0)
    {
      try
      {
        string text = self.PrettySelectedCodeLinesText(false, true);
        FSharpAsync<Unit> openFile = Vallavan.Basis.Shell.OpenTemporaryTextFileAsync(text);
        // StartImmediate begins the async on the calling thread and returns without awaiting the
        // file being opened, so this method does not block on it.
        FSharpAsync.StartImmediate(openFile, null);
      }
      catch (Exception e)
      {
        // The user-facing message is kept short, while the log call below records the exception
        // itself for diagnosis.
        self.context.AppWorkspace.DialogService.Toast("Error", "Error trying to copy source code lines to text file.", MessageBoxImage.Error);
        Vallavan.Basis.ILoggerExtensions.LogError(self.Logger, e, "Error trying to copy source code lines to text file: {Error}", Array.Empty<object>());
      }
    }

    /// <summary>
    /// Reports whether raw contains the tag written inside angle brackets, ignoring case. For
    /// example, a tag that prints as Obsolete builds the marker &lt;Obsolete&gt;, which also
    /// matches &lt;obsolete&gt; in raw.
    /// </summary>
    internal static bool ContainsTag<T>(string raw, T tag)
    {
      string marker = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, T>("<%P()>", new object[] { tag }, null));
      return raw.Contains(marker, StringComparison.OrdinalIgnoreCase);
    }

    static Container()
    {
      // Resets the settings instance counter and sets the seed before any instance of those view
      // models is created.
      ObjectViewSettingsViewModel.lastInstanceId = 0;
      ObjectViewSettingsViewModel.tagSeed = 18;
      // Builds one shared ObjectTypeViewModel per object type in a fixed order. After each
      // instance is built, lastTagBasedId is set to that instance's position, so it runs from 1
      // after table to 19 after the interface instance. Reordering these pairs changes which
      // number follows which type.
      ObjectTypeViewModel.table = new ObjectTypeViewModel(ObjectType.Table);
      ObjectTypeViewModel.lastTagBasedId = 1;
      ObjectTypeViewModel.tableExtension = new ObjectTypeViewModel(ObjectType.TableExtension);
      ObjectTypeViewModel.lastTagBasedId = 2;
      ObjectTypeViewModel.page = new ObjectTypeViewModel(ObjectType.Page);
      ObjectTypeViewModel.lastTagBasedId = 3;
      ObjectTypeViewModel.pageExtension = new ObjectTypeViewModel(ObjectType.PageExtension);
      ObjectTypeViewModel.lastTagBasedId = 4;
      ObjectTypeViewModel.report = new ObjectTypeViewModel(ObjectType.Report);
      ObjectTypeViewModel.lastTagBasedId = 5;
      ObjectTypeViewModel.reportExtension = new ObjectTypeViewModel(ObjectType.ReportExtension);
      ObjectTypeViewModel.lastTagBasedId = 6;
      ObjectTypeViewModel.codeunit = new ObjectTypeViewModel(ObjectType.Codeunit);
      ObjectTypeViewModel.lastTagBasedId = 7;
      ObjectTypeViewModel.xmlPort = new ObjectTypeViewModel(ObjectType.XmlPort);
      ObjectTypeViewModel.lastTagBasedId = 8;
      ObjectTypeViewModel.query = new ObjectTypeViewModel(ObjectType.Query);
      ObjectTypeViewModel.lastTagBasedId = 9;
      ObjectTypeViewModel.controlAddIn = new ObjectTypeViewModel(ObjectType.ControlAddIn);
      ObjectTypeViewModel.lastTagBasedId = 10;
      ObjectTypeViewModel.@enum = new ObjectTypeViewModel(ObjectType.Enum);
      ObjectTypeViewModel.lastTagBasedId = 11;
      ObjectTypeViewModel.enumExtension = new ObjectTypeViewModel(ObjectType.EnumExtension);
      ObjectTypeViewModel.lastTagBasedId = 12;
      ObjectTypeViewModel.pageCustomization = new ObjectTypeViewModel(ObjectType.PageCustomization);
      ObjectTypeViewModel.lastTagBasedId = 13;
      ObjectTypeViewModel.profile = new ObjectTypeViewModel(ObjectType.Profile);
      ObjectTypeViewModel.lastTagBasedId = 14;
      ObjectTypeViewModel.permissionSet = new ObjectTypeViewModel(ObjectType.PermissionSet);
      ObjectTypeViewModel.lastTagBasedId = 15;
      ObjectTypeViewModel.permissionSetExtension = new ObjectTypeViewModel(ObjectType.PermissionSetExtension);
      ObjectTypeViewModel.lastTagBasedId = 16;
      ObjectTypeViewModel.entitlement = new ObjectTypeViewModel(ObjectType.Entitlement);
      ObjectTypeViewModel.lastTagBasedId = 17;
      ObjectTypeViewModel.dotNet = new ObjectTypeViewModel(ObjectType.DotNet);
      ObjectTypeViewModel.lastTagBasedId = 18;
      ObjectTypeViewModel.intrface = new ObjectTypeViewModel(ObjectType.Interface);
      ObjectTypeViewModel.lastTagBasedId = 19;
    }

    /// <summary>
    /// Records which mouse button went down on the shared outline state. Events that are not
    /// mouse-button events are ignored.
    /// </summary>
    [Serializable]
    internal sealed class MouseDownHandler : FSharpFunc<object, Unit>
    {
      public OutlineSharedStateViewModel self;

      public override Unit Invoke(object ev)
      {
        MouseButtonEventArgs mev = ev as MouseButtonEventArgs;
        if (mev != null)
        {
          // Only the left and right buttons set a flag. The middle and extra buttons fall through
          // to the default branch and change nothing.
          switch (mev.ChangedButton)
          {
            case MouseButton.Left:
              self.IsLeftMouseDown = true;
              return null;
            case MouseButton.Right:
              self.IsRightMouseDown = true;
              return null;
            default:
              return null;
          }
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Clears the pressed-button flags when a mouse button is released.
    /// </summary>
    [Serializable]
    internal sealed class MouseUpHandler : FSharpFunc<object, Unit>
    {
      public OutlineSharedStateViewModel self;

      public override Unit Invoke(object ev)
      {
        MouseButtonEventArgs mev = ev as MouseButtonEventArgs;
        if (mev != null)
        {
          // Both flags are cleared whichever button was released. For example, with left and right
          // both held, releasing only the right button also marks the left button as up.
          self.IsLeftMouseDown = false;
          self.IsRightMouseDown = false;
          return null;
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// A filter callback for an outline item that reads its outline view model from a reference
    /// cell. Because of the cell, the filter can be created before the cell's contents are
    /// assigned.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class OutlineFilter
    {
      public FSharpRef<OutlineViewModel> self;

      internal OutlineFilter(FSharpRef<OutlineViewModel> self)
      {
        this.self = self;
      }

      internal bool Invoke(object delegateArg0)
      {
        // CheckThis raises an error if the cell is still unset when the filter runs. Otherwise the
        // item is passed on to the outline's own Filter method.
        return LanguagePrimitives.IntrinsicFunctions.CheckThis(this.self.contents).Filter(delegateArg0);
      }
    }

    /// <summary>
    /// A predicate that keeps an outline item when the item itself is accepted, or when any of its
    /// descendants is accepted. This lets a parent stay visible as long as it has a matching child.
    /// </summary>
    [Serializable]
    internal sealed class IsAcceptedOrHasAcceptedDescendant : FSharpFunc<OutlineViewModel, bool>
    {
      /// <summary>
      /// The object holds no state, so one shared instance serves every caller.
      /// </summary>
      internal static readonly IsAcceptedOrHasAcceptedDescendant Instance = new IsAcceptedOrHasAcceptedDescendant();

      [DebuggerNonUserCode]
      internal IsAcceptedOrHasAcceptedDescendant()
      {
      }

      public override bool Invoke(OutlineViewModel outline)
      {
        // HasAcceptedDescendant is read only when the item itself is not accepted.
        return outline.IsAccepted ? true : outline.HasAcceptedDescendant;
      }
    }

    /// <summary>
    /// Toggles expansion of an outline node on a left-button event and ignores every other button
    /// and event type.
    /// </summary>
    [Serializable]
    internal sealed class ExpanderClickHandler : FSharpFunc<object, Unit>
    {
      public OutlineViewModel self;

      public override Unit Invoke(object ev)
      {
        MouseButtonEventArgs mev = ev as MouseButtonEventArgs;
        if (mev != null)
        {
          if (mev.ChangedButton == MouseButton.Left)
          {
            self.IsExpanded = !self.IsExpanded;
            return null;
          }
          else
          {
            return null;
          }
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Attaches a handler to SettingsChanged on the captured settings object. It is paired with
    /// SettingsChangedRemove, which must receive the same delegate for the detach to take effect.
    /// </summary>
    [Serializable]
    internal sealed class SettingsChangedAdd : FSharpFunc<FSharpHandler<ObjectViewSettingsChangedEvent>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ObjectViewSettingsViewModel eventTarget;

      [DebuggerNonUserCode]
      internal SettingsChangedAdd(ObjectViewSettingsViewModel eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<ObjectViewSettingsChangedEvent> eventDelegate)
      {
        eventTarget.SettingsChanged += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from SettingsChanged on the captured settings object. Passing a delegate
    /// that was never attached has no effect.
    /// </summary>
    [Serializable]
    internal sealed class SettingsChangedRemove : FSharpFunc<FSharpHandler<ObjectViewSettingsChangedEvent>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ObjectViewSettingsViewModel eventTarget;

      [DebuggerNonUserCode]
      internal SettingsChangedRemove(ObjectViewSettingsViewModel eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<ObjectViewSettingsChangedEvent> eventDelegate)
      {
        eventTarget.SettingsChanged -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried callback, which takes the sender and then the event, to the two-argument
    /// shape that a handler delegate calls.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SettingsChangedCallback
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<ObjectViewSettingsChangedEvent, Unit>> callback;

      internal SettingsChangedCallback(FSharpFunc<object, FSharpFunc<ObjectViewSettingsChangedEvent, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object delegateArg0, ObjectViewSettingsChangedEvent delegateArg1)
      {
        // InvokeFast passes both arguments in one call instead of applying the sender first and
        // then the event.
        FSharpFunc<object, ObjectViewSettingsChangedEvent>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
      }
    }

    /// <summary>
    /// Turns a curried settings callback into an FSharpHandler by wrapping it in a
    /// SettingsChangedCallback. It is stateless, so one shared instance is kept.
    /// </summary>
    [Serializable]
    internal sealed class SettingsChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ObjectViewSettingsChangedEvent, Unit>>, FSharpHandler<ObjectViewSettingsChangedEvent>>
    {
      internal static readonly SettingsChangedHandlerFactory Instance = new SettingsChangedHandlerFactory();

      [DebuggerNonUserCode]
      internal SettingsChangedHandlerFactory()
      {
      }

      public override FSharpHandler<ObjectViewSettingsChangedEvent> Invoke(FSharpFunc<object, FSharpFunc<ObjectViewSettingsChangedEvent, Unit>> callback)
      {
        return new FSharpHandler<ObjectViewSettingsChangedEvent>(new SettingsChangedCallback(callback).Invoke);
      }
    }

    /// <summary>
    /// Reacts to a change in object-view settings by clearing the selection and then refreshing the
    /// outline as far as the event requires.
    /// </summary>
    [Serializable]
    internal sealed class OptionsChangedHandler : FSharpFunc<ObjectViewSettingsChangedEvent, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ExploreOutlineViewModel self;
      /// <summary>
      /// A reference cell to the outline view model that is used for every call on it. self is used
      /// only to read the view type.
      /// </summary>
      public FSharpRef<ExploreOutlineViewModel> this0;

      public override Unit Invoke(ObjectViewSettingsChangedEvent ev)
      {
        // Before the selection is cleared, the declaration behind the selected item is unmarked so
        // that it does not stay highlighted.
        OutlineViewModel selected = LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).SelectedItem;
        if (selected != null)
        {
          object declaration = selected.Declaration;
          DeclarationViewModel declarationViewModel = declaration as DeclarationViewModel;
          if (declarationViewModel != null)
          {
            declarationViewModel.IsSelected = false;
          }
        }
        LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).SetSelectedItem(null, false);
        // Node-detail changes are reported separately from tree changes, so a single event can
        // trigger both kinds of update.
        if (ev.NodeDetailChange)
        {
          LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).OnOptionsChanged();
        }
        FSharpOption<TreeChangeKind> updated = ev.TreeChange;
        // Without a tree change, handling ends here. For example, an event with NodeDetailChange
        // set and no TreeChange only clears the selection and calls OnOptionsChanged.
        if (updated == null)
        {
          return null;
        }
        // For any tree change other than the case with tag 1, re-applying the options is enough.
        if (updated.Value.Tag != 1)
        {
          LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).ApplyOptions();
          return null;
        }
        // For tree-change tag 1, the outlines are rewritten before the options are applied, but
        // only when the view type has tag 1. Any other view type only re-applies the options.
        if (this.self.viewType.Tag == 1)
        {
          LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).WriteOutlines();
          LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).ApplyOptions();
        }
        else
        {
          LanguagePrimitives.IntrinsicFunctions.CheckThis(this.this0.contents).ApplyOptions();
        }
        return null;
      }
    }

    /// <summary>
    /// Attaches a handler to ExpansionStateChanged on the shared outline state. It is paired with
    /// ExpansionStateChangedRemove below.
    /// </summary>
    [Serializable]
    internal sealed class ExpansionStateChangedAdd : FSharpFunc<FSharpHandler<Unit>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public OutlineSharedStateViewModel eventTarget;

      [DebuggerNonUserCode]
      internal ExpansionStateChangedAdd(OutlineSharedStateViewModel eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
      {
        eventTarget.ExpansionStateChanged += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from ExpansionStateChanged, using the same delegate that was attached.
    /// </summary>
    [Serializable]
    internal sealed class ExpansionStateChangedRemove : FSharpFunc<FSharpHandler<Unit>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public OutlineSharedStateViewModel eventTarget;

      [DebuggerNonUserCode]
      internal ExpansionStateChangedRemove(OutlineSharedStateViewModel eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
      {
        eventTarget.ExpansionStateChanged -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried sender-then-unit callback to the two-argument form used by a Unit handler
    /// delegate.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ExpansionStateChangedCallback
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<Unit, Unit>> callback;

      internal ExpansionStateChangedCallback(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object delegateArg0, Unit delegateArg1)
      {
        FSharpFunc<object, Unit>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
      }
    }

    /// <summary>
    /// Wraps a curried expansion-state callback into an FSharpHandler&lt;Unit&gt;. It is stateless
    /// and shared through Instance.
    /// </summary>
    [Serializable]
    internal sealed class ExpansionStateChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Unit, Unit>>, FSharpHandler<Unit>>
    {
      internal static readonly ExpansionStateChangedHandlerFactory Instance = new ExpansionStateChangedHandlerFactory();

      [DebuggerNonUserCode]
      internal ExpansionStateChangedHandlerFactory()
      {
      }

      public override FSharpHandler<Unit> Invoke(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback)
      {
        return new FSharpHandler<Unit>(new ExpansionStateChangedCallback(callback).Invoke);
      }
    }

    /// <summary>
    /// Re-runs the outline view's filter when the view type has tag 1. For any other view type,
    /// nothing happens. The cast requires outlinesView to be a CollectionView.
    /// </summary>
    [Serializable]
    internal sealed class Refresh : FSharpFunc<Unit, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ExploreOutlineViewModel self;

      public override Unit Invoke(Unit _arg1)
      {
        if (this.self.viewType.Tag == 1)
        {
          ((CollectionView)this.self.outlinesView).Refresh();
        }
        return null;
      }
    }

    /// <summary>
    /// Forwards an object to OutlineViewModel.IsAcceptedItem so that the check can be used as a
    /// static method target.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal static class IsAcceptedPredicate
    {
      internal static bool Invoke(object arg00)
      {
        return OutlineViewModel.IsAcceptedItem(arg00);
      }
    }

    /// <summary>
    /// Selects the outline item under the pressed mouse button.
    /// </summary>
    [Serializable]
    internal sealed class PreviewMouseButtonDown<T> : FSharpFunc<T, Unit>
    {
      public ExploreOutlineViewModel self;

      public override Unit Invoke(T arg)
      {
        // While the pointer is over an expander, the click belongs to the expander, so the
        // selection is left unchanged and toggling a node does not also select it.
        if (!this.self.sharedState.IsMouseOverExpander)
        {
          this.self.SelectedItem = Vallavan.Basis.TypeCasting.castAs<OutlineViewModel>(arg);
        }
        return null;
      }
    }

    /// <summary>
    /// Re-selects the pressed outline item unless the pointer is over an expander.
    /// </summary>
    [Serializable]
    internal sealed class MouseDoublePreviewMouseDown<T> : FSharpFunc<T, Unit>
    {
      public ExploreOutlineViewModel self;

      public override Unit Invoke(T arg)
      {
        if (!this.self.sharedState.IsMouseOverExpander)
        {
          // Setting the selection to null first means that pressing the item that is already
          // selected still moves the property through a different value before it is set back.
          this.self.SelectedItem = null;
          this.self.SelectedItem = Vallavan.Basis.TypeCasting.castAs<OutlineViewModel>(arg);
        }
        return null;
      }
    }

    /// <summary>
    /// Refreshes the outline view after the selected item is set, so that filtering runs again. The
    /// argument is not used.
    /// </summary>
    [Serializable]
    internal sealed class SelectedItemSet : FSharpFunc<object, Unit>
    {
      public ExploreOutlineViewModel self;

      public override Unit Invoke(object _arg2)
      {
        ((CollectionView)this.self.outlinesView).Refresh();
        return null;
      }
    }
  }
}
