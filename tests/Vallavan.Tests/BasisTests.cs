using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Commands;
using Vallavan.Basis;
using Xunit;

namespace Vallavan.Tests;

public class ExecutionCommandLineTests
{
    [Fact]
    public void Switches_become_behaviours_per_point_in_argument_order()
    {
        var result = ExecutionCommandLineParser.TryParseArgsStructured(new[]
        {
            "--xbeep:CompilationUnitParserAgent_Load",
            "--xdelay:101:00:00:01",       // a time with ':' splits into too many operands
            "--xfail:CompilationUnitParserAgent_Load",
        });
        Assert.True(result.IsError);
        var error = Assert.Single(result.ErrorValue);
        Assert.Equal("--xdelay:101:00:00:01", error.Arg);

        result = ExecutionCommandLineParser.TryParseArgsStructured(new[]
        {
            "--xbeep:CompilationUnitParserAgent_Load",
            "--xfail:compilationunitparseragent_load",
            "--xdelay:101:5s",
            "unrelated-argument",
        });
        Assert.True(result.IsOk);
        var behaviours = result.ResultValue[ExecutionPoint.CompilationUnitParserAgent_Load].ToArray();
        Assert.Equal(new[] { ExecutionBehavior.Beep, ExecutionBehavior.Fail }, behaviours);
        Assert.True(result.ResultValue[ExecutionPoint.CompilationUnitParserAgent_Parse].Single().IsDelay);
    }

    [Fact]
    public void Random_failure_needs_a_probability_between_zero_and_one()
    {
        Assert.True(ExecutionCommandLineParser.TryParseArgsStructured(new[] { "--xfail-rnd:101:0.5" }).IsOk);
        Assert.True(ExecutionCommandLineParser.TryParseArgsStructured(new[] { "--xfail-rnd:101:1.5" }).IsError);
        Assert.True(ExecutionCommandLineParser.TryParseArgsStructured(new[] { "--xbeep:NoSuchPoint" }).IsError);
    }
}

[Collection("Console")]
public class BasisExtensionsTests
{
    [Fact]
    public void Choose_picks_the_alternative_the_receiver_names()
    {
        object chosen = BooleanExtensions.Choose(false, "yes", "no");
        Assert.Equal("no", chosen);
    }

    [Fact]
    public void Disposing_a_redirect_gives_console_output_back()
    {
        TextWriter saved = Console.Out;
        var original = new StringWriter();
        Console.SetOut(original);
        try
        {
            var lines = new List<string>();
            using (ConsoleCSharp.RedirectOutTo(lines.Add)) Console.WriteLine("redirected");
            Console.WriteLine("after");
            Assert.Equal(new[] { "redirected" }, lines);
            Assert.Equal("after" + Environment.NewLine, original.ToString());
        }
        finally { Console.SetOut(saved); }
    }
}
