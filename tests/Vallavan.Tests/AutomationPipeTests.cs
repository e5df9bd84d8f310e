using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using IxdaRio.Automation;
using Microsoft.FSharp.Core;
using Xunit;

namespace Vallavan.Tests;

public class AutomationPipeTests
{
    [Fact]
    public async Task A_request_over_the_pipe_reaches_the_dispatch_and_its_answer_or_error_comes_back()
    {
        var pipe = "vallavan-test-" + Guid.NewGuid().ToString("N");
        var dispatch = FuncConvert.FromFunc((string method) => FuncConvert.FromFunc((JsonElement request) => FuncConvert.FromFunc((CancellationToken ct) =>
            method == "status"
                ? Task.FromResult<object>(new StatusResult(7, request.GetProperty("WindowTitle").GetString()))
                : throw new InvalidOperationException("no such method " + method))));
        using var cts = new CancellationTokenSource();
        var server = AutomationPipe.serve(pipe, dispatch, FuncConvert.FromAction((Exception e) => { })).Invoke(cts.Token);

        var five = TimeSpan.FromSeconds(5);
        var answer = await AutomationPipe.callAsync<SetWindowSizeRequest, StatusResult>(pipe, five, five, "status", new SetWindowSizeRequest("Main", 800, 600)).Invoke(CancellationToken.None);
        Assert.Equal(7, answer.Version);
        Assert.Equal("Main", answer.StartWindowTitle);

        var failure = await Assert.ThrowsAnyAsync<Exception>(() => AutomationPipe.callAsync<SetWindowSizeRequest, StatusResult>(pipe, five, five, "resize", new SetWindowSizeRequest("Main", 1, 1)).Invoke(CancellationToken.None));
        Assert.Contains("no such method resize", failure.Message);

        cts.Cancel();
        await server;
        // The answered connections close just after their answers (not awaited by the server); until then the
        // pipe name still accepts a client on Unix, which then breaks. Give them that moment.
        await Task.Delay(500);
        await Assert.ThrowsAsync<TimeoutException>(() => AutomationPipe.callAsync<SetWindowSizeRequest, StatusResult>(pipe, TimeSpan.FromMilliseconds(300), five, "status", new SetWindowSizeRequest("Main", 1, 1)).Invoke(CancellationToken.None));
    }
}
