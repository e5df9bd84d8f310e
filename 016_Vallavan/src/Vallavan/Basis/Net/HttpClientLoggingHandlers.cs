/*
 * Logs HTTP traffic through Serilog by building a GenericHttpHandler whose request, response and
 * exception callbacks are this object's private logging methods. Each request or response is
 * logged at the configured level, as its text form together with its content formatted by the
 * matching RequestOptions or ResponseOptions. A non-blank descriptor replaces the default message
 * text, and SetDescriptors fills all three descriptors from one context name. Descriptors and
 * options are read on every call, so changes made after CreateHttpHandler still take effect.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Serilog;
using Serilog.Events;

namespace Vallavan.Basis.Net;

public partial class HttpClientLogging
{
    readonly ILogger _logger;
    readonly LogEventLevel _level;
    readonly JsonSerializerOptions _jsonSerializerOptions;

    public HttpClientLogging(ILogger logger, LogEventLevel level = LogEventLevel.Debug)
    {
        _logger = logger;
        _level              = level;
        RequestOptions      = new HttpContentLoggingOptions { Include = true, HtmlSnipLength = 100 };
        ResponseOptions     = new HttpContentLoggingOptions { Include = true, HtmlSnipLength = 100 };
        // Indented output puts each serialized property on its own line in the log message.
        _jsonSerializerOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web)
            { WriteIndented = true, UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement };
    }

    /// <summary>
    /// The dynamic cast makes the generic type argument the runtime type of obj at the call.
    /// </summary>
    string ObjectToJsonString(object obj) =>
        JsonSerializer.Serialize((dynamic)obj, _jsonSerializerOptions);

    void LogRequest(HttpRequestMessage message)
    {
        object values = new
        {
            request = message.ToString(),
            content = FormatContent(message.Content, RequestOptions)
        };

        var message2 = new StringBuilder();

        if (!string.IsNullOrWhiteSpace(RequestDescriptor))
        {
            // The :l format writes the descriptor without surrounding quotes, and values is passed
            // as a separate property after it.
            message2.Append("{descriptor:l}");
            message2.Append("\n{request}");
            _logger.Write(_level, message2.ToString(), RequestDescriptor, values);
        }
        else
        {
            message2.Append("Sending HTTP request\n{request}");
            // Without a descriptor, the values are turned into indented JSON text before being
            // handed to the logger.
            _logger.Write(_level, message2.ToString(), ObjectToJsonString(values));
        }
    }

    void LogResponse(HttpResponseMessage message)
    {
        object values = new
        {
            response = message.ToString(),
            content = FormatContent(message.Content, ResponseOptions)
        };

        var message2 = new StringBuilder();

        if (!string.IsNullOrWhiteSpace(ResponseDescriptor))
        {
            message2.Append("{descriptor:l}");
            message2.Append("\n{response}");
            _logger.Write(_level, message2.ToString(), ResponseDescriptor, values);
        }
        else
        {
            message2.Append("Received HTTP response\n{response}");
            _logger.Write(_level, message2.ToString(), values);
        }
    }

    void LogException(Exception ex)
    {
        if (!string.IsNullOrWhiteSpace(ExceptionDescriptor))
        {
            // Exceptions are logged at Error in both branches, whatever level was chosen in the
            // constructor.
            _logger.Error(ex, "{descriptor:l}", ExceptionDescriptor);
        }
        else
        {
            _logger.Error(ex, "Exception in HTTP request/response flow");
        }
    }

    /// <summary>
    /// For the context name "Orders", RequestDescriptor becomes "Orders is about to send HTTP
    /// request". The response and exception texts follow the same pattern.
    /// </summary>
    public void SetDescriptors(string contextName)
    {
        RequestDescriptor   = $"{contextName} is about to send HTTP request";
        ResponseDescriptor  = $"{contextName} received HTTP response";
        ExceptionDescriptor = $"{contextName} raised an exception while processing HTTP request/response flow";
    }

    public string RequestDescriptor { get; set; }

    public string ResponseDescriptor { get; set; }

    public string ExceptionDescriptor { get; set; }

    public HttpContentLoggingOptions RequestOptions { get; set; }

    public HttpContentLoggingOptions ResponseOptions { get; set; }

    public HttpMessageHandler CreateHttpHandler(HttpMessageHandler innerHandler = null)
    {
        // A new HttpClientHandler is created only when no inner handler is passed. The returned
        // DelegatingHandler disposes its inner handler along with itself.
        Func<HttpMessageHandler> innerHandlerValue = () => new HttpClientHandler();

        var loggingHandler = new GenericHttpHandler(innerHandler ?? innerHandlerValue())
        {
            RequestHandler   = LogRequest,
            ResponseHandler  = LogResponse,
            ExceptionHandler = LogException
        };

        return loggingHandler;
    }
}
