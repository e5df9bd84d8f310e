namespace IxdaRio;

using System.Text;

public sealed partial class UIAutomationReport
{
    /// <summary>One line per stored error: its key, the exception type and message.</summary>
    public void PrettyPrintErrorsTo(StringBuilder sb)
    {
        foreach (var item in this.errors.Items)
        {
            sb.AppendLine($"Error[{item.Key}]={item.Value.GetType().Name}: {item.Value.Message}");
        }
    }
}
