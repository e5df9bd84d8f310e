/*
 * Pairs an object type with its display name and a count; only the count raises change
 * notifications, so it can be updated after construction.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Object;

public sealed partial class DependencyTypeGroupViewModel : ViewModel {
    public DependencyTypeGroupViewModel(ObjectType objectType, string typeName, int count) {
        ObjectType = objectType;
        TypeName = typeName;
        Count = count;
    }

    public ObjectType ObjectType { get; }
    public string TypeName { get; }

    [ObservableProperty] public partial int Count { get; set; }
}
