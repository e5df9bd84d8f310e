using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Thin wrapper around the <c>git</c> CLI used by the Solution page.
///
/// All entry points return empty / null results when:
///   • <c>git</c> is not on PATH,
///   • the working directory is not inside a git repository,
///   • the repo has no commits touching the path,
/// so callers can simply toggle the UI off.
///
/// Every invocation is bounded by a 10 second timeout so the start page can
/// never hang even on very large repos.
/// </summary>
static class GitHelper
{
  const int TimeoutMs = 10000;
  const int MaxRenameHops = 4;

  /// <summary>
  /// Recent commits touching <paramref name="localPath"/>, following the path
  /// back through renames. <c>--follow</c> alone stops at the first rename, but
  /// when the rename was part of an atomic commit (e.g. a folder rename) the
  /// edits predate it, are credited to the old name, and would be lost. While the
  /// history comes up short, the rename in its oldest commit names where the path
  /// lived before, and the log is rerun over every name found so far.
  /// </summary>
  public static IReadOnlyList<SolutionCommitItem> GetRecentCommits(string? localPath, int max)
  {
    if (localPath is null) return [];

    // A path that is not an existing file, including one that does not exist at all, is treated as
    // a directory.
    bool isFile = File.Exists(localPath);
    string dir = isFile ? Path.GetDirectoryName(localPath)! : localPath;
    if (string.IsNullOrEmpty(dir)) return [];

    string? repoRoot = FindRepoRoot(dir);
    if (repoRoot is null) return [];

    // git wants a repo-relative path; "." means the repo root itself.
    string? relative = null;
    try
    {
      string rel = Path.GetRelativePath(repoRoot, localPath);
      // A relative path beginning with ".." lies outside the repo, and "." is the root itself;
      // both leave relative null so the whole-repo log is used.
      if (!rel.StartsWith("..", StringComparison.Ordinal) && rel != ".")
        relative = rel.Replace('\\', '/').TrimEnd('/');
    }
    catch
    {
      relative = null;
    }

    // Outside the repo (edge case) — fall back to the repo's recent commits.
    if (relative is null) return Log(repoRoot, max, follow: false, System.Array.Empty<string>());

    // --follow tracks a single file, meaningless for a directory.
    if (isFile)
      return Log(repoRoot, max, follow: true, new[] { relative });

    var anchors = new List<string> { relative };
    var result = Log(repoRoot, max, follow: false, anchors);
    // Each hop looks for an older name only while the history is non-empty but shorter than max; a
    // full page already fills the list, so older names could not add to it.
    for (int hop = 0; hop < MaxRenameHops && result.Count > 0 && result.Count < max; hop++)
    {
      // result[^1] is the oldest commit returned, because git log lists newest first; the rename
      // that ended the history lives there.
      var previous = PreviousLocations(repoRoot, result[^1].Sha, anchors);
      if (previous.Count == 0) break;
      anchors.AddRange(previous);
      // The log is rerun over all names together rather than appended, so git keeps one
      // newest-first order and applies the single -n max cap.
      result = Log(repoRoot, max, follow: false, anchors);
    }
    return result;
  }

  static List<SolutionCommitItem> Log(string repoRoot, int max, bool follow, IReadOnlyList<string> paths)
  {
    var arguments = new List<string>
    {
      "-C", repoRoot,
      "log", "-n", max.ToString(CultureInfo.InvariantCulture),
      // unit-separator-free format: tab-delimited record, one commit per line
      "--pretty=format:%H%x09%an%x09%ar%x09%ai%x09%s",
    };
    if (follow) arguments.Add("--follow");
    if (paths.Count > 0)
    {
      arguments.Add("--");
      arguments.AddRange(paths);
    }
    string? output = TryRun("git", arguments);
    if (output is null) return new List<SolutionCommitItem>();

    var result = new List<SolutionCommitItem>();
    var lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    for (int i = 0; i < lines.Length; i++)
    {
      // The split is capped at 5 fields so a tab inside the subject stays in the last field.
      var fields = lines[i].TrimEnd('\r').Split('\t', 5);
      if (fields.Length < 5) continue;

      // 2026-04-29 14:34:01 +0200 -> 2026-04-29 14:34
      string absolute = fields[3].Length >= 16 ? fields[3].Substring(0, 16) : fields[3];
      result.Add(new SolutionCommitItem(fields[0], fields[1], fields[2], absolute, fields[4]));
    }
    return result;
  }

  /// <summary>
  /// Where the paths previously lived, judged by the rename detection git
  /// already ran for the commit that moved them — which is what names the one
  /// belonging to this folder: the object carries its relative path along.
  /// </summary>
  static List<string> PreviousLocations(string repoRoot, string sha, IReadOnlyCollection<string> paths)
  {
    var arguments = new List<string>
    {
      "-C", repoRoot, "-c", "core.quotepath=off",
      "diff", "--name-status", "-M", "--diff-filter=R", sha + "^", sha,
    };
    string? output = TryRun("git", arguments);
    if (output is null) return new List<string>();

    var result = new List<string>();
    foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries))
    {
      var fields = line.TrimEnd('\r').Split('\t');
      if (fields.Length != 3) continue;
      string from = fields[1], to = fields[2];
      foreach (string path in paths)
      {
        // Only renames under one of the known folders count; the trailing "/" keeps "src/ab" from
        // matching "src/abc/x".
        if (!to.StartsWith(path + "/", StringComparison.Ordinal)) continue;
        string suffix = to.Substring(path.Length);
        // The part below the folder must be unchanged, e.g. old/x/a.cs -> new/x/a.cs gives suffix
        // "/x/a.cs" and previous "old/x". A file that was renamed as well is skipped.
        if (!from.EndsWith(suffix, StringComparison.Ordinal)) continue;
        string previous = from.Substring(0, from.Length - suffix.Length);
        // Names already followed are skipped, so the rename loop cannot keep adding the same
        // folder.
        if (previous.Length > 0 && !paths.Contains(previous) && !result.Contains(previous))
          result.Add(previous);
      }
    }
    return result;
  }

  static string? FindRepoRoot(string startDir)
  {
    try
    {
      for (var dir = new DirectoryInfo(startDir); dir is not null; dir = dir.Parent)
      {
        // .git can be a file as well as a folder, as in worktrees and submodules, so both are
        // checked.
        if (Directory.Exists(Path.Combine(dir.FullName, ".git")) ||
            File.Exists(Path.Combine(dir.FullName, ".git")))
          return dir.FullName;
      }
    }
    catch
    {
      // Ignored – caller falls back to "not a git repo".
    }
    return null;
  }

  static string? TryRun(string fileName, IEnumerable<string> arguments)
  {
    try
    {
      var info = new ProcessStartInfo(fileName)
      {
        RedirectStandardOutput = true,
        RedirectStandardError = true,
        UseShellExecute = false,
        CreateNoWindow = true,
      };
      foreach (var a in arguments) info.ArgumentList.Add(a);

      using var process = Process.Start(info);
      if (process is null) return null;

      // Both streams are read at the same time before waiting; a full stderr pipe could otherwise
      // block git until the timeout.
      var stdoutTask = process.StandardOutput.ReadToEndAsync();
      var stderrTask = process.StandardError.ReadToEndAsync();

      if (!process.WaitForExit(TimeoutMs))
      {
        // The whole process tree is killed so helper processes started by git do not outlive the
        // timeout.
        try { process.Kill(entireProcessTree: true); } catch { /* ignore */ }
        return null;
      }

      string stdout = stdoutTask.GetAwaiter().GetResult();
      // stderrTask may have partial output if process exited early; ignore it.
      return process.ExitCode == 0 ? stdout : null;
    }
    catch
    {
      return null;
    }
  }
}
