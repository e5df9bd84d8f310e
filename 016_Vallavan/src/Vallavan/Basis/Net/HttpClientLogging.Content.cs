using System;
using System.Net.Http;
using System.Text.Json;

namespace Vallavan.Basis.Net;

public partial class HttpClientLogging
{
    /// <summary>
    /// The content as it goes into the log: null when left out or absent, a JsonElement for JSON
    /// bodies, else the text, HTML cut to HtmlSnipLength characters.
    /// </summary>
    static object FormatContent(HttpContent content, HttpContentLoggingOptions options)
    {
        if (content == null || options == null || !options.Include)
            return null;
        string text;
        try
        {
            // ReadAsStringAsync buffers the content, so the caller can still read it afterwards.
            text = content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            return $"<content not readable: {ex.Message}>";
        }
        var mediaType = content.Headers.ContentType?.MediaType ?? "";
        if (mediaType.Contains("json", StringComparison.OrdinalIgnoreCase))
        {
            try
            {
                using var doc = JsonDocument.Parse(text);
                return doc.RootElement.Clone();
            }
            catch (JsonException)
            {
                return text;
            }
        }
        if (mediaType.Contains("html", StringComparison.OrdinalIgnoreCase)
            && options.HtmlSnipLength is int snip && snip >= 0 && text.Length > snip)
            return text.Substring(0, snip) + "...";
        return text;
    }
}
