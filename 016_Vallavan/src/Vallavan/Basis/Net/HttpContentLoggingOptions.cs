/*
 * Per-direction settings that HttpClientLogging passes on when it formats request or response
 * content.
 */
namespace Vallavan.Basis.Net;

public class HttpContentLoggingOptions
{
    public bool Include { get; set; }

    public int? HtmlSnipLength { get; set; }
}
