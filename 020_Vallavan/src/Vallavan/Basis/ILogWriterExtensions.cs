using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Layout helpers over <see cref="ILogWriter"/>: lines, headings and indented blocks.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ILogWriterExtensions
{
    /// <summary>
    /// Section names set by SetActiveVerbosity, waiting for the next WithScope of that writer.
    /// </summary>
    internal static readonly ConditionalWeakTable<ILogWriter, StrongBox<string>> pendingSections = new ConditionalWeakTable<ILogWriter, StrongBox<string>>();

    /// <summary>
    /// Writes the instructions and ends the line.
    /// </summary>
    public static void Line(this ILogWriter writer, params LogInstr[] instrs)
    {
        writer.Write(instrs);
        writer.Newline();
    }

    public static void Line(this ILogWriter writer, string text)
    {
        writer.Text(text);
        writer.Newline();
    }

    /// <summary>
    /// Writes the instructions on a line of their own.
    /// </summary>
    public static void Context(this ILogWriter writer, params LogInstr[] instrs)
    {
        writer.EnsureNewline();
        writer.Write(instrs);
        writer.Newline();
    }

    /// <summary>
    /// Runs body with everything it writes indented one level deeper.
    /// </summary>
    public static void Indent(this ILogWriter writer, FSharpFunc<Unit, Unit> body)
    {
        writer.EnsureNewline();
        writer.Indent();
        try
        {
            body.Invoke(null);
        }
        finally
        {
            writer.EnsureNewline();
            writer.Unindent();
        }
    }

    public static void indent(ILogWriter writer, FSharpFunc<Unit, Unit> body) => Indent(writer, body);

    public static void Block(this ILogWriter writer, FSharpFunc<Unit, Unit> body) => Indent(writer, body);

    public static void __ndc2204ae12ac5c7603b78f32(ILogWriter writer, FSharpFunc<Unit, Unit> body) => Indent(writer, body);

    public static void __n78acb6a3620f13e846893f4c(ILogWriter writer, params LogInstr[] instrs) => Line(writer, instrs);

    public static void __n78acb6a3620f13e846893f4c(ILogWriter writer, string text) => Line(writer, text);

    /// <summary>
    /// Writes "label >= value": the value is a lower bound.
    /// </summary>
    public static void __n3a1ef57ea69c921ed80c33d0(ILogWriter writer, string label, object value) => writer.Write(LogVar.GtEq(label, value));

    /// <summary>
    /// A heading on a line of its own, underlined.
    /// </summary>
    public static void WriteHeading(this ILogWriter writer, string heading)
    {
        writer.EnsureNewline();
        writer.Text(heading);
        writer.Newline();
        writer.Text(new string('-', heading?.Length ?? 0));
        writer.Newline();
    }

    public static void pageHeading(ILogWriter writer, string heading) => WriteHeading(writer, heading);

    /// <summary>
    /// Names the section that the next WithScope of this writer opens.
    /// </summary>
    public static void SetActiveVerbosity(this ILogWriter writer, string section)
    {
        pendingSections.AddOrUpdate(writer, new StrongBox<string>(section));
    }

    /// <summary>
    /// Opens a section: its name (from SetActiveVerbosity) as a line, then body indented below it.
    /// </summary>
    public static void WithScope(this ILogWriter writer, FSharpFunc<Unit, Unit> body)
    {
        if (pendingSections.TryGetValue(writer, out var section))
        {
            pendingSections.Remove(writer);
            writer.EnsureNewline();
            writer.Text(section.Value + ":");
            writer.Newline();
        }

        Indent(writer, body);
    }
}
