/*
 * Names the columns of an object index, with Caption valued 0 through VersionList valued 4.
 */
namespace IxdaRio.Mvvm.ViewModels.Object;

public enum ObjectIndexColumn
{
    Caption,
    SourceTable,
    Modified,
    Date,
    VersionList,
}
