namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-level discriminator for report sections.
/// </summary>
public enum ReportSectionKind
{
    /// <summary>Couldn't determine the kind.</summary>
    Unknown,

    /// <summary>The report-level header band.</summary>
    Header,

    /// <summary>The report-level body band.</summary>
    Body,

    /// <summary>The report-level footer band.</summary>
    Footer,

    /// <summary>Named group header band.</summary>
    GroupHeader,

    /// <summary>Named group footer band.</summary>
    GroupFooter,

    /// <summary>The special <c>AddIn</c> section.</summary>
    AddInSection,

    /// <summary>The special <c>TransHeader</c> section.</summary>
    TransHeader,

    /// <summary>The special <c>TransFooter</c> section.</summary>
    TransFooter,
}
