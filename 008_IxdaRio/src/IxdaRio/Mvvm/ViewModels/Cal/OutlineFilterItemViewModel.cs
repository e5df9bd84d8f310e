/*
 * Wraps one filter entry for binding, with fixed display data and an inclusion state that lives
 * with the owner and is reached through callbacks. The getter and setter of IsIncluded only
 * forward to those delegates. When the owner changes the state, it calls Refresh so that bound
 * views read it again.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal;

public sealed class OutlineFilterItemViewModel : ViewModel
{
    private readonly Func<bool> isIncluded;
    private readonly Action<bool> setIncluded;

    public OutlineFilterItemViewModel(
        object key,
        string name,
        string iconKey,
        string automationId,
        int count,
        Func<bool> isIncluded,
        Action<bool> setIncluded)
    {
        this.isIncluded = isIncluded;
        this.setIncluded = setIncluded;
        Key = key;
        Name = name;
        IconKey = iconKey;
        AutomationId = automationId;
        Count = count;
    }

    public object Key { get; }
    public string Name { get; }
    public string IconKey { get; }
    public string AutomationId { get; }
    /// <summary>
    /// Builds the id of the matching button, e.g. "X_IncludeCheckBox" becomes "X_OnlyCheckBox" and
    /// then "X_OnlyButton".
    /// </summary>
    public string OnlyAutomationId => AutomationId.Replace("_Include", "_Only").Replace("CheckBox", "Button");
    public int Count { get; }

    public bool IsIncluded
    {
        get => isIncluded();
        set => setIncluded(value);
    }

    public void Refresh()
        => OnPropertyChanged(nameof(IsIncluded));
}
