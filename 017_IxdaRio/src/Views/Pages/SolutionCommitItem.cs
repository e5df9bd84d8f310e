namespace IxdaRio.Views.Pages;

/// <summary>
/// A commit of the git log: hash, author, relative date ("3 days ago"), absolute date
/// ("2026-04-29 14:34") and subject.
/// </summary>
public sealed record SolutionCommitItem(string Sha, string Author, string RelativeDate, string Date, string Subject);
