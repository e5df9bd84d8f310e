namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-level distinction between query column declarations and filter
/// declarations.
/// </summary>
public enum QueryColumnKind
{
    /// <summary>A real query column — projected into the query's data set.</summary>
    Column,

    /// <summary>A filter declaration — constrains rows but isn't projected.</summary>
    Filter,

    /// <summary>Couldn't determine the role.</summary>
    Unknown,
}
