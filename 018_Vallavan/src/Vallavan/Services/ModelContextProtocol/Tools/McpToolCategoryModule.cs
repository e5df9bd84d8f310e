namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Display labels for tool categories. A category without a case here shows as "Other".
/// </summary>
public static class McpToolCategoryModule
{
    /// <summary>
    /// Convert category to human-readable display name.
    /// </summary>
    /// <param name="category">The category to convert</param>
    /// <returns>Display name for the category</returns>
    public static string toDisplayName(McpToolCategory category) =>
      category switch {
          McpToolCategory.SymbolSearch => "Symbol Search",
          McpToolCategory.Diagnostics => "Diagnostics",
          McpToolCategory.SourceCode => "Source Code",
          McpToolCategory.Workspace => "Workspace",
          McpToolCategory.Feedback => "Feedback",
          _ => "Other"
      };
}
