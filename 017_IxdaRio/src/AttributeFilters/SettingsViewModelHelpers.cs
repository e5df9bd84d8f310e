/*
 * Builds the pieces SettingsViewModel uses: a filter for properties that carry
 * PrismSettingDependentPropertyAttribute, a name selector, and save and reload commands gated on
 * HasUnsavedChanges. Save and reload both clear the unsaved flag and then call UpdateAll; only
 * save also asks the context to apply settings.
 */
using System.Configuration;
using System.Reflection;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;

namespace AttributeFilters {
internal static class SettingsViewModelHelpers {
  internal sealed class DependentPropertyFilter : FSharpFunc<PropertyInfo, bool> {
    internal DependentPropertyFilter() { }
    public override bool Invoke(PropertyInfo p) {
      object[] attributes = p.GetCustomAttributes(typeof(PrismSettingDependentPropertyAttribute), true);
      // True when at least one matching attribute was found.
      return !SeqModule.IsEmpty<object>(attributes);
    }
    internal static readonly DependentPropertyFilter Instance = new DependentPropertyFilter();
  }

  internal sealed class PropertyNameSelector : FSharpFunc<PropertyInfo, string> {
    internal PropertyNameSelector() { }
    public override string Invoke(PropertyInfo p) {
      return p.Name;
    }
    internal static readonly PropertyNameSelector Instance = new PropertyNameSelector();
  }

  internal sealed class UnsavedChangesPredicate : FSharpFunc<object, bool> {
    public SettingsViewModel @this;
    public override bool Invoke(object d) {
      return this.@this.HasUnsavedChanges;
    }
  }

  internal sealed class SaveSettingsAction : FSharpFunc<object, Unit> {
    public SettingsViewModel @this;
    public override Unit Invoke(object e) {
      // Clearing keyboard focus first lets a focused input commit any binding that updates on lost
      // focus, so that edit is included in what Save writes.
      Keyboard.ClearFocus();
      ((SettingsBase)this.@this.model).Save();
      // The flag is reset before UpdateAll so refreshed bindings see no pending changes, and
      // ApplySettings runs only after the values are persisted.
      this.@this.HasUnsavedChanges = false;
      this.@this.UpdateAll();
      this.@this.context.ApplySettings();
      return null;
    }
  }

  internal sealed class UnsavedChangesCheck : FSharpFunc<object, bool> {
    public SettingsViewModel @this;
    public override bool Invoke(object d) {
      return this.@this.HasUnsavedChanges;
    }
  }

  internal sealed class ReloadSettingsAction : FSharpFunc<object, Unit> {
    public SettingsViewModel @this;
    public override Unit Invoke(object e) {
      // Rereads the stored values, which discards unsaved edits; unlike save, the context is not
      // asked to apply settings afterwards.
      this.@this.model.Reload();
      this.@this.HasUnsavedChanges = false;
      this.@this.UpdateAll();
      return null;
    }
  }
}
}
