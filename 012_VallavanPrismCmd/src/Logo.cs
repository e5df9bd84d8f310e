/*
 * Draws and colours the startup banner for the console. buildCalAscii plots three concentric arcs
 * onto a 23 by 48 character grid. renderPrismFrame colours each visible character of PrismAscii
 * along a diagonal hue gradient through hsvToColor. printPrismLogo falls back to plain or
 * single-colour output when the terminal cannot show true colour. print then adds a centred title
 * badge that includes the version read by productVersion.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Spectre.Console;
using Spectre.Console.Rendering;
using Vallavan.Basis;

namespace Vallavan.PrismCmd;

public static class Logo
{
    internal static string buildCalAscii()
    {
        // Grid centre: row 11, column 23.5. The centre dot therefore lands at column 23 after the
        // int cast.
        double cy = (23 - 1.0) / 2.0, cx = (48 - 1.0) / 2.0;
        var grid = Array2DModule.CreateBased<char>(0, 0, 23, 48, ' ');
        // Each tuple is (radius, band half-width, half-angle of the gap in degrees), passed in
        // that order to drawArc.
        var bones = ListModule.OfArray(new[] { Tuple.Create(11.5, 0.95, 24.0), Tuple.Create(7.5, 0.85, 28.0), Tuple.Create(3.8, 0.75, 35.0) });
        foreach (var it in bones) drawArc(cy, cx, grid, it.Item1, it.Item2, it.Item3);
        grid[(int)cy, (int)cx] = '.';
        var sb = new StringBuilder();
        for (int r = 0; r < 23; r++) { for (int c = 0; c < 48; c++) sb.Append(grid[r, c]); if (r < 22) sb.Append('\n'); }
        var lines = sb.ToString().Split('\n');
        // Trailing spaces are trimmed from each row, so rows differ in length.
        return string.Join("\n", lines.Select(l => l.TrimEnd()));
    }

    public static string PrismAscii => Startup.LogoStartup.PrismAscii;

    internal static Color hsvToColor(double h, double s, double v)
    {
        // Hue is first wrapped into 0..360, so -40 becomes 320. Worked example: h 220, s 0.7, v
        // 0.95 gives c 0.665, hp 3.67, x 0.222.
        double c = v * s, hp = ((h % 360 + 360) % 360) / 60.0, x = c * (1 - Math.Abs(hp % 2 - 1));
        var (r1, g1, b1) = (int)hp switch {
            0 => (c, x, 0.0), 1 => (x, c, 0.0), 2 => (0.0, c, x),
            3 => (0.0, x, c), 4 => (x, 0.0, c), _ => (c, 0.0, x),
        };
        // Continuing the example, m is 0.285 and case 3 yields the colour (72, 129, 242).
        double m = v - c;
        byte Clamp(double d) => (byte)Math.Clamp((d + m) * 255.0, 0, 255);
        return new Color(Clamp(r1), Clamp(g1), Clamp(b1));
    }

    internal static string renderPrismFrame(double phase)
    {
        var lines = PrismAscii.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
        int h = lines.Length;
        int wNat = ArrayModule.Max<int>(lines.Select(v => v.Length).ToArray());
        // Max keeps the divisor at least 1 even for empty art.
        double period = Math.Max(1, wNat + h);
        var sb = new StringBuilder();
        for (int r = 0; r < lines.Length; r++)
        {
            var line = lines[r];
            for (int c = 0; c < line.Length; c++)
            {
                char ch = line[c];
                // Spaces are left uncoloured so that only drawn characters carry markup.
                if (ch == ' ') { sb.Append(' '); continue; }
                // t grows along the diagonal: the cell at (0,0) gets 0, and cells further down and
                // right approach 1.
                double t = (c + (double)r) / period;
                double x = (t + phase) % 1.0; if (x < 0) x += 1.0;
                // x of 0 maps to hue 310, and x near 1 maps to hue 220.
                var col = hsvToColor(310.0 + (220.0 - 310.0) * Math.Clamp(x, 0.0, 1.0), 0.7, 0.95);
                // Each character is escaped, so brackets in the art cannot open Spectre markup
                // tags.
                sb.Append($"[#{col.R:X2}{col.G:X2}{col.B:X2}]{Spectre.Console.Markup.Escape(ch.ToString())}[/]");
            }
            if (r < lines.Length - 1) sb.Append('\n');
        }
        return sb.ToString();
    }

    internal static void printPrismLogo()
    {
        var cap = AnsiConsole.Profile.Capabilities;
        bool trueColor = cap.ColorSystem == ColorSystem.TrueColor;
        bool interactive = cap.Interactive;

        // A non-empty NO_COLOR or a non-interactive console gets the art with no markup at all.
        if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("NO_COLOR")) || !interactive)
        {
            AnsiConsole.WriteLine(PrismAscii);
            return;
        }
        if (!trueColor)
        {
            AnsiConsole.MarkupLine($"[mediumpurple1]{Spectre.Console.Markup.Escape(PrismAscii)}[/]");
            return;
        }
        // Markup adds no newline; print writes the line breaks afterwards.
        AnsiConsole.Markup(renderPrismFrame(0.0));
    }

    internal static string productVersion()
    {
        try
        {
            var asm = System.Reflection.Assembly.GetEntryAssembly();
            var info = asm?.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
            if (info != null && !string.IsNullOrWhiteSpace(info.InformationalVersion))
            {
                var v = info.InformationalVersion;
                int plus = v.IndexOf('+');
                // The text after '+' is dropped, so "1.2.3+abc" becomes "1.2.3".
                return plus >= 0 ? v.Substring(0, plus) : v;
            }
            // Without an informational version, the assembly version is used. If there is no entry
            // assembly, the result is empty.
            return asm?.GetName().Version?.ToString() ?? "";
        }
        catch (System.Exception)
        {
            return "";
        }
    }

    public static void print()
    {
        try
        {
            printPrismLogo();
            AnsiConsole.WriteLine();
            AnsiConsole.WriteLine();

            string diskLabel = PrismEnv.ReleaseChannel.Tag == 0 ? "" : " Preview";
            string title;
            string ver = productVersion();

            if (string.IsNullOrWhiteSpace(ver))
                title = "Vallavan Prism for C/AL" + diskLabel;
            else
                title = "Vallavan Prism for C/AL " + ver + diskLabel;

            string escapedTitle = Spectre.Console.Markup.Escape(title);

            var lines = PrismAscii.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
            int wNat = ArrayModule.Max<int>(lines.Select(v => v.Length).ToArray());

            int L = title.Length + 2;
            // The 2 counts the spaces around the title inside the badge. With art 48 wide and a
            // 30-character title, L is 32 and the pad is 8.
            int leadPadCols = Math.Max(0, (wNat - L) / 2);
            AnsiConsole.MarkupLine($"{new string(' ', leadPadCols)}[bold black on #B8A6D9] {escapedTitle} [/]");
            AnsiConsole.WriteLine();
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Marks every cell whose distance from the centre is within band of radius. Cells inside the
    /// ±openHalfDeg wedge to the right of centre are left untouched, which leaves the gap.
    /// </summary>
    internal static void drawArc(double cy, double cx, char[,] grid, double radius, double band, double openHalfDeg)
    {
        for (int r = 0; r < 23; r++) for (int c = 0; c < 48; c++)
        {
            // The row offset is doubled to make up for character cells being about twice as tall
            // as they are wide.
            double dx = c - cx, dy = (r - cy) / 0.5;
            double dr = Math.Sqrt(dx * dx + dy * dy);
            if (Math.Abs(dr - radius) > band) continue;
            double ang = Math.Atan2(dy, dx) * 180.0 / Math.PI;
            if (Math.Abs(ang) > openHalfDeg)
            {
                double mag = Math.Abs(ang);
                // The glyph is picked by angle: 'c' beyond 60°, ':' from 45° to 60°, and below
                // that '.' for the lower half and '\'' for the upper half.
                grid[r, c] = mag > 150 ? 'c'
                             : mag > 60 ? 'c'
                             : mag > 45 ? ':'
                             : ang > 0 ? '.' : '\'';
            }
        }
    }
}
