namespace Vallavan.Syntax;

/// <summary>
/// Helpers for building Wayback Machine archive URLs.
/// 
/// Common patterns:
/// 
///   - A specific archived snapshot:
///       http://web.archive.org/web/20190912100248/http://some.domain/page
/// 
///   - All captures for a domain exactly:
///       http://web.archive.org/web/*/http://some.domain/*
/// 
///   - All captures for a domain including subdomains (www, shop, etc.):
///       http://web.archive.org/web/*/*.some.domain/*
/// 
///   - All captures for a single URL:
///       http://web.archive.org/web/*/http://some.domain/some/path
/// 
///   - Restrict the snapshot to XML-looking URLs:
///       http://web.archive.org/web/20190912100248/http://some.domain/*xml*
/// </summary>
public static class InternetArchive
{
    /// <summary>
    /// Root URL for the Internet Archive
    /// </summary>
    public const string ArchiveRoot = "http://web.archive.org/web/";
    /// <summary>
    /// Root URL for listing all captures in the Internet Archive
    /// </summary>
    public const string ArchiveRootStar = "http://web.archive.org/web/*/";
}
