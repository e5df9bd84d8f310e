namespace IxdaRio.ViewModel;

public static partial class ViewModelProjection
{
    /// <summary>
    /// The view model of one code line; with procedureLineNumbers the line shows its number
    /// within the procedure, else its number within the object.
    /// </summary>
    public static CodeLineViewModel ProjectCodeLine(ProjectionContextViewModel context, CodeViewModels.CodeLine codeLine, bool procedureLineNumbers) =>
        new CodeLineViewModel(context, codeLine, procedureLineNumbers);
}
