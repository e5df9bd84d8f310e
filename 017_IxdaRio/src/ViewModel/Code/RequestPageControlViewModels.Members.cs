
namespace IxdaRio.ViewModel;

// Children of the page control view models, in the way SystemPartControlViewModel keeps them:
// Add* clears the cached flag, Snapshot rebuilds the tree children when it is clear.

public sealed partial class PageControlAreaViewModel
{
    public void AddProperty(PropertyViewModel property) { properties.Add(property); cached = false; }
    public void AddControl(PageControlViewModel control) { controls.Add(control); cached = false; }
    public void Snapshot() { if (!cached) Update(); }
    public void Update()
    {
        ClearChildren();
        WriteDeclarations(properties);
        WriteDeclarations(controls);
        cached = true;
    }
}

public sealed partial class LabelControlViewModel
{
    public void AddProperty(PropertyViewModel property) { properties.Add(property); cached = false; }
    public void Snapshot() { if (!cached) Update(); }
    public void Update() { ClearChildren(); WriteDeclarations(properties); cached = true; }
}

public sealed partial class ChartPartControlViewModel
{
    public void AddProperty(PropertyViewModel property) { properties.Add(property); cached = false; }
    public void Snapshot() { if (!cached) Update(); }
    public void Update() { ClearChildren(); WriteDeclarations(properties); cached = true; }
}

public sealed partial class FieldControlViewModel
{
    public void AddProperty(PropertyViewModel property) { properties.Add(property); cached = false; }
    public void AddTableRelation(TableRelationViewModel relation) { tableRelations.Add(relation); cached = false; }
    public void AddTrigger(TriggerViewModel trigger) { triggers.Add(trigger); cached = false; }
    public void Snapshot() { if (!cached) Update(); }
}

public sealed partial class PageGroupControlViewModel
{
    public void AddProperty(PropertyViewModel property) { properties.Add(property); cached = false; }
    public void AddControl(PageControlViewModel control) { controls.Add(control); cached = false; }
    public void AddAction(BasePageActionViewModel action) { actions.Add(action); cached = false; }
    public void Snapshot() { if (!cached) Update(); }
    public void Update()
    {
        ClearChildren();
        WriteDeclarations(properties);
        WriteDeclarations(controls);
        WriteDeclarations(actions);
        cached = true;
    }
}

public sealed partial class EnumValueViewModel
{
    public void AddProperty(PropertyViewModel property) { properties.Add(property); cached = false; }
}
