/*
 * Represents one object-type row in a filter list, with a fixed name and count. Inclusion is read
 * and written through owner callbacks keyed by the row's ObjectType. Automation ids come from the
 * enum text, e.g. Table gives ObjectIndexView_ShowObjectTypeTableCheckBox and
 * ObjectIndexView_OnlyTableButton.
 */
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Object;

public sealed class ObjectTypeFilterRowViewModel : ViewModel
{
    private readonly Func<ObjectType, bool> isIncluded;

    private readonly Action<ObjectType, bool> setIncluded;

    public ObjectTypeFilterRowViewModel(ObjectType objectType, string name, int count, Func<ObjectType, bool> isIncluded, Action<ObjectType, bool> setIncluded)
    {
        this.isIncluded = isIncluded;
        this.setIncluded = setIncluded;
        ObjectType = objectType;
        Name = name;
        Count = count;
    }

    public ObjectType ObjectType { get; }

    public string Name { get; }

    public int Count { get; }

    public string AutomationId
        => $"ObjectIndexView_ShowObjectType{ObjectType}CheckBox";

    public string OnlyAutomationId
        => $"ObjectIndexView_Only{ObjectType}Button";

    public bool IsIncluded
    {
        get => isIncluded(ObjectType);
        set => setIncluded(ObjectType, value);
    }

    /// <summary>
    /// The owner calls this after changing inclusion so bindings query the callback again.
    /// </summary>
    public void Refresh()
        => OnPropertyChanged(nameof(IsIncluded));
}
