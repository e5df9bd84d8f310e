// Stand-in for the outside library Tababular, which NuGet does not serve here: only the members this program calls.
// It formats a sequence of objects as a plain text table: one column per public readable property, one row per object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Tababular {

  /// <summary>Layout hints for <see cref="TableFormatter" />.</summary>
  public class Hints {
    /// <summary>Maximum width of a whole table line; wider cells are wrapped. Null means no limit.</summary>
    public int? MaxTableWidth { get; set; }
  }

  /// <summary>Formats objects as a text table.</summary>
  public class TableFormatter {
    readonly Hints hints;

    public TableFormatter() : this(null) { }

    public TableFormatter(Hints hints) {
      this.hints = hints ?? new Hints();
    }

    /// <summary>
    /// One column per public instance property (in declaration order), one row per object.
    /// An empty sequence gives an empty string.
    /// </summary>
    public string FormatObjects<T>(IEnumerable<T> objects) {
      if (objects == null) throw new ArgumentNullException(nameof(objects));
      var items = objects.ToList();
      if (items.Count == 0) return "";
      var type = typeof(T);
      if (type == typeof(object) || type.IsInterface || type.IsAbstract) {
        var first = items.FirstOrDefault(x => x != null);
        if (first != null) type = first.GetType();
      }
      var props = Columns(type);
      var headers = props.Select(p => p.Name).ToArray();
      var rows = items.Select(item => props.Select(p => CellText(item == null ? null : p.GetValue(item))).ToArray()).ToList();
      return Render(headers, rows);
    }

    static PropertyInfo[] Columns(Type type) {
      var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
        .ToArray();
      // F# records and unions mark their fields with a sequence number; others keep metadata order.
      return props.OrderBy(SequenceNumber).ThenBy(p => p.MetadataToken).ToArray();
    }

    static int SequenceNumber(PropertyInfo p) {
      foreach (var a in p.GetCustomAttributes(false)) {
        var t = a.GetType();
        if (t.FullName == "Microsoft.FSharp.Core.CompilationMappingAttribute") {
          var sn = t.GetProperty("SequenceNumber")?.GetValue(a);
          if (sn is int n) return n;
        }
      }
      return int.MaxValue;
    }

    static string CellText(object value) {
      if (value == null) return "";
      return (Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? "")
        .Replace("\r\n", "\n").Replace('\r', '\n').Replace('\t', ' ');
    }

    string Render(string[] headers, List<string[]> rows) {
      int n = headers.Length;
      if (n == 0) return "";
      var widths = new int[n];
      for (int c = 0; c < n; c++) {
        widths[c] = LongestLine(headers[c]);
        foreach (var r in rows) widths[c] = Math.Max(widths[c], LongestLine(r[c]));
        widths[c] = Math.Max(widths[c], 1);
      }
      FitToWidth(widths);

      var sb = new StringBuilder();
      string border = "+" + string.Join("+", widths.Select(w => new string('-', w + 2))) + "+";
      sb.AppendLine(border);
      AppendRow(sb, headers, widths);
      sb.AppendLine(border.Replace('-', '='));
      foreach (var r in rows) AppendRow(sb, r, widths);
      sb.Append(border);
      return sb.ToString();
    }

    // Shrinks the widest columns one character at a time until a table line fits the maximum width.
    void FitToWidth(int[] widths) {
      if (hints.MaxTableWidth is not int max) return;
      // Each column costs its width plus "| " and " ", and the line ends with "|".
      int Total() => widths.Sum() + 3 * widths.Length + 1;
      while (Total() > max) {
        int widest = 0;
        for (int c = 1; c < widths.Length; c++) if (widths[c] > widths[widest]) widest = c;
        if (widths[widest] <= 1) break;
        widths[widest]--;
      }
    }

    static void AppendRow(StringBuilder sb, string[] cells, int[] widths) {
      var wrapped = cells.Select((text, c) => Wrap(text, widths[c])).ToArray();
      int height = Math.Max(1, wrapped.Max(w => w.Count));
      for (int line = 0; line < height; line++) {
        sb.Append('|');
        for (int c = 0; c < cells.Length; c++) {
          string part = line < wrapped[c].Count ? wrapped[c][line] : "";
          sb.Append(' ').Append(part.PadRight(widths[c])).Append(" |");
        }
        sb.AppendLine();
      }
    }

    static int LongestLine(string text) => text.Split('\n').Max(l => l.Length);

    // Splits a cell into lines no longer than width, breaking at spaces where it can.
    static List<string> Wrap(string text, int width) {
      var lines = new List<string>();
      foreach (var raw in text.Split('\n')) {
        var rest = raw;
        while (rest.Length > width) {
          int cut = rest.LastIndexOf(' ', width);
          if (cut <= 0) cut = width;
          lines.Add(rest.Substring(0, cut).TrimEnd());
          rest = rest.Substring(cut).TrimStart();
        }
        lines.Add(rest);
      }
      return lines;
    }
  }
}
