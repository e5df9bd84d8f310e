using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Derives the per-workspace MCP server entry name the dialog uses to write
/// client config — from the workspace. Pure (no I/O) so it is testable.
/// </summary>
/// <remarks>
/// Derived from the workspace rather than a constant because one client config can
/// hold several entries, one per workspace. The key is shaped from the workspace
/// file name plus a short digest of its full path:
/// <c>prism-hello-a1b2c3</c>. The leaf name alone collides when two
/// workspaces share a file name; the digest of the full path tells them apart.
/// </remarks>
public static class McpServerKey
{
  /// <summary>
  /// File extensions stripped from the workspace leaf before slugging, so the key
  /// names what it is: <c>Hello.g.txt</c> becomes <c>prism-hello-g-…</c>, not
  /// <c>prism-hello-g-txt-…</c>. Only the last matching extension is removed.
  /// </summary>
  private static readonly string[] WorkspaceFileExtensions = new[] { ".txt" };

  /// <summary>Six lowercase hex characters of the path digest.</summary>
  private const int HashLength = 6;

  /// <summary>
  /// Builds the serve entry name for <paramref name="workspacePath"/>. A blank
  /// path falls back to the bare <c>prism</c> key so the dialog still offers a
  /// usable entry with nothing loaded. Names that slug away to nothing
  /// (emoji-only) drop the middle segment — <c>prism-&lt;hash&gt;</c> — keeping
  /// the client list scannable.
  /// </summary>
  public static string For(string workspacePath)
  {
    // Blank or whitespace-only input never reaches hashing, so every other key carries a digest
    // segment.
    if (string.IsNullOrWhiteSpace(workspacePath))
    {
      return "prism";
    }

    // Slug and digest both come from the same path, but only the digest sees the directories,
    // which is what separates equal leaf names.
    string slug = Slugify(LeafName(workspacePath));
    string hash = PathDigest(workspacePath);

    return slug.Length > 0
      ? $"prism-{slug}-{hash}"
      : $"prism-{hash}";
  }

  /// <summary>
  /// The workspace's display name: the leaf of its path with any artifact
  /// extension removed (see WorkspaceFileExtensions).
  /// </summary>
  private static string LeafName(string workspacePath)
  {
    // Trailing separators are trimmed first; otherwise a folder path ending in a slash would give
    // an empty leaf.
    string leaf = Path.GetFileName(workspacePath.TrimEnd(
      Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

    foreach (string extension in WorkspaceFileExtensions)
    {
      // The match ignores case, so Hello.TXT loses its extension just as Hello.txt does.
      if (leaf.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
      {
        return leaf[..^extension.Length];
      }
    }

    return leaf;
  }

  /// <summary>
  /// Reduces a name to the server-name-safe charset: ascii lower-case letters and
  /// digits, with any other run of characters collapsed to one hyphen and trimmed
  /// from the ends. <c>Hello.g</c> → <c>hello-g</c>; <c>روش g</c> → <c>g</c>.
  /// </summary>
  private static string Slugify(string value)
  {
    StringBuilder slug = new(value.Length);

    foreach (char c in value)
    {
      if (char.IsAsciiLetterOrDigit(c))
      {
        slug.Append(char.ToLowerInvariant(c));
      }
      else if (slug.Length > 0 && slug[^1] != '-')
      {
        slug.Append('-');
      }
    }

    // The trim removes a trailing hyphen left by non-alphanumeric characters at the end, for
    // example "hello!" becomes "hello".
    return slug.ToString().Trim('-');
  }

  /// <summary>
  /// <see cref="HashLength"/> lowercase hex characters identifying the full
  /// workspace path, so workspaces with the same leaf name still get distinct
  /// entries. Case-folded before hashing so a drive-letter case change (C: ⇄ c:)
  /// names the same studio instead of spawning a duplicate entry.
  /// </summary>
  private static string PathDigest(string workspacePath)
  {
    // The trim must match the one in LeafName so that C:\ws\a and C:\ws\a\ hash to the same key.
    string folded = workspacePath
      .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
      .ToLowerInvariant();

    // Six hex characters come from the first three digest bytes, giving 16,777,216 values; keys
    // can still collide, only rarely.
    return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(folded)))[..HashLength];
  }
}
