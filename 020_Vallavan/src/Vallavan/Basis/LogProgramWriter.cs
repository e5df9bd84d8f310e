using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Serilog;
using Serilog.Events;

namespace Vallavan.Basis;

/// <summary>
/// Collects a log program (a list of <see cref="LogInstr"/>) and, on <see cref="WriteToLog"/>,
/// writes it as one Serilog event: text becomes the message template, each variable becomes a
/// template hole with its value as the event property.
/// </summary>
public sealed class LogProgramWriter : ILogCommitter
{
    internal readonly ILogger logger;
    internal readonly LogEventLevel level;
    internal readonly Exception exception;
    internal readonly List<LogInstr> program = new List<LogInstr>();
    internal bool committed;

    public LogProgramWriter(ILogger logger, LogEventLevel level, Exception exception = null)
    {
        this.logger = logger;
        this.level = level;
        this.exception = exception;
    }

    public bool IsEnabled(LogEventLevel level) => logger != null && logger.IsEnabled(level);

    public void Write(params LogInstr[] args)
    {
        if (args != null)
            program.AddRange(args);
    }

    public void Text(string text) => program.Add(LogInstr.NewText(text));

    public void Var(string label, object var) => program.Add(LogVar.Of(label, var));

    public void Eq(string label, object var) => program.Add(LogVar.Eq(label, var));

    public void Newline() => program.Add(LogInstr.Newline);

    public void EnsureNewline() => program.Add(LogInstr.EnsureNewline);

    public void Indent() => program.Add(LogInstr.Indent);

    public void Unindent() => program.Add(LogInstr.Unindent);

    public void Noindent() => program.Add(LogInstr.Noindent);

    public void Space() => program.Add(LogInstr.Space);

    public void Tab() => program.Add(LogInstr.Tab);

    public LogInstr[] Program => program.ToArray();

    /// <summary>
    /// Writes the collected program once; later calls write nothing.
    /// </summary>
    public void WriteToLog()
    {
        if (committed || program.Count == 0 || !IsEnabled(level))
            return;
        committed = true;
        var (template, values) = Render(program);
        logger.Write(level, exception, template, values);
    }

    void IDisposable.Dispose() => WriteToLog();

    /// <summary>
    /// Turns a program into a message template and the values of its holes, in order.
    /// </summary>
    public static (string Template, object[] Values) Render(IEnumerable<LogInstr> instructions)
    {
        var sb = new StringBuilder();
        var values = new List<object>();
        var indent = 0;
        var atLineStart = true;
        var suppressIndent = false;
        void StartLine()
        {
            if (atLineStart)
            {
                if (!suppressIndent)
                    sb.Append(' ', indent * 2);
                atLineStart = false;
                suppressIndent = false;
            }
        }

        foreach (var instr in instructions)
        {
            switch (instr)
            {
                case LogInstr.Text text:
                    StartLine();
                    sb.Append((text.Item ?? "").Replace("{", "{{").Replace("}", "}}"));
                    break;
                case LogInstr.Var var:
                    StartLine();
                    var v = var.Item;
                    var id = v.Id ?? "value";
                    var colon = id.IndexOf(':');
                    var name = colon >= 0 ? id.Substring(0, colon) : id;
                    var format = colon >= 0 ? id.Substring(colon) : "";
                    var hole = new string(name.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray());
                    if (hole.Length == 0)
                        hole = "value";
                    if (v.Op.IsSome)
                        sb.Append(name).Append(' ').Append(v.Op.Item).Append(' ');
                    sb.Append('{').Append(hole).Append(format).Append('}');
                    values.Add(v.Value);
                    break;
                default:
                    switch (instr.Tag)
                    {
                        case 2: // Newline
                            sb.Append('\n');
                            atLineStart = true;
                            break;
                        case 3: // EnsureNewline
                            if (!atLineStart && sb.Length > 0)
                            {
                                sb.Append('\n');
                                atLineStart = true;
                            }
                            break;
                        case 4: // Space
                            StartLine();
                            sb.Append(' ');
                            break;
                        case 5: // Indent
                            indent++;
                            break;
                        case 6: // Tab
                            StartLine();
                            sb.Append('\t');
                            break;
                        case 7: // Unindent
                            if (indent > 0)
                                indent--;
                            break;
                        case 8: // Noindent
                            suppressIndent = true;
                            break;
                    }
                    break;
            }
        }

        return (sb.ToString().TrimEnd('\n'), values.ToArray());
    }
}
