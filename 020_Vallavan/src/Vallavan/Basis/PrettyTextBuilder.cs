namespace Vallavan.Basis;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Microsoft.FSharp.Core;
using Tababular;

/// <summary>
/// <para>
/// A tool for building complex texts while handling common textual formatting concerns like indentation and line
/// breaks. The resulting text generator still maintains fine-grained control over the output. It is intended for
/// creating rich logs and diagnostics.
/// </para>
/// <para>
/// The underlying concept is that the text builder represents a sequence of artifacts, Some of these artifacts
/// represent discrete bits of text, separated by newline characters (except possibly the last one). Other
/// artifacts affect the formatting of these text blocks, namely by increasing or decreasing an indentation
/// level.
/// </para>
/// <para>
/// The generator supports tabular formatting using the Tababular package, which handles the rendering of
/// records as rows within a table where columns are automatically aligned. The text generator indents each
/// table row at the current indentation level.
/// </para>
/// </summary>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
[global::Microsoft.FSharp.Core.SealedAttribute()]
public sealed class PrettyTextBuilder {
  internal readonly StringBuilder buffer;
  internal readonly PrettyTextBuilderOptions options;
  /// <summary>
  /// Current depth in units; the actual leading text is level times the options' indentation level
  /// in spaces.
  /// </summary>
  internal int level;
  /// <summary>
  /// Cached padding so that each line does not have to rebuild it; updateLevel must refresh it
  /// whenever level changes.
  /// </summary>
  internal string levelText;
  /// <summary>
  /// True once the current line has received its indentation; it gets cleared only by a newline.
  /// </summary>
  internal bool hasIndented;

  /// <summary>
  /// An empty builder; without options the defaults apply (four spaces per level, start level 0).
  /// </summary>
  public PrettyTextBuilder([OptionalArgument] FSharpOption<PrettyTextBuilderOptions> options) {
    this.buffer = new StringBuilder();
    this.options = options == null ? PrettyTextBuilderOptions.Default : options.Value;
    this.hasIndented = false;
    this.level = 0;
    this.updateLevel(this.options.StartLevel);
  }

  public int Length {
    get {
      return this.buffer.Length;
    }
  }

  /// <summary>
  /// Start a new line without starting text in the line.
  /// </summary>
  /// <remarks>
  /// This is a supporting function for <see cref="Scope(FSharpFunc{Unit, Unit}, FSharpOption{string})" />,
  /// which is normally the preferred approach.
  /// Increases the indentation level by one. If there has been any indented output since the last newline, a
  /// new line is started.
  /// </remarks>
  public void Start() {
    var _builder = this;
    // The level is raised before the line break, and the break itself writes no padding, so only
    // the following text uses the new depth.
    _builder.updateLevel(1);
    // The newline is added only when the current line has text, so Start after a completed line
    // does not leave a blank line.
    if (_builder.hasIndented) {
      _builder.AppendLine();
    }
  }

  public void Scope(FSharpFunc<Unit, Unit> action, [OptionalArgument] FSharpOption<string> label) {
    var _builder = this;
    if (label != null) {
      var opt = label;
      // A label is written at the outer level, and its content is written one level deeper.
      _builder.Start(opt.Value);
    } else {
      _builder.Start();
    }
    action.Invoke(null);
    // Stop is not in a finally block, so an exception from the action leaves the level raised.
    this.Stop();
  }

  /// <summary>
  /// Adds a text artifact as a new line in the generator, runs the action with future artifacts indented by one,
  /// and then restores the previous indentation level.
  /// </summary>
  /// <param name="label">Text to appear at the start of the new line.</param>
  /// <param name="action">The action that produces the indented content.</param>
  public void Scope(string label, FSharpFunc<Unit, Unit> action) {
    this.Scope(action, FSharpOption<string>.Some(label));
  }

  /// <summary>
  /// Adds a text artifact as a new line in the generator and indents future artifacts by one.
  /// </summary>
  /// <param name="label">Text to appear at the start of the new line.</param>
  public void Start(string label) {
    var _builder = this;
    // The label is written before the level changes, so it keeps the indentation of the enclosing
    // scope.
    _builder.AppendLine(label);
    _builder.updateLevel(1);
  }

  /// <summary>
  /// Decreases the indentation level by one. If there has been any indented output since the last newline,
  /// start a new line.
  /// </summary>
  /// <remarks>This call may create a trailing empty line in a test block.</remarks>
  public void Stop() {
    var _builder = this;
    // Nothing stops the level from going below zero; the padding then comes out empty, but the
    // level still has to be paired back up by later calls.
    _builder.updateLevel(-1);
    if (_builder.hasIndented) {
      _builder.AppendLine();
    }
  }

  /// <summary>
  /// Appends a newline to the builder. This will result in
  /// <see cref="hasIndented" /> becoming false.
  /// </summary>
  public void AppendLine() {
    // Writes no indentation; a blank line stays empty instead of holding trailing spaces.
    StringBuilder _arg1 = this.buffer.AppendLine();
    this.hasIndented = false;
  }

  /// <summary>
  /// Appends a string followed by a newline to the builder. This will result in
  /// <see cref="hasIndented" /> becoming false.
  /// </summary>
  /// <param name="text">The text to append.</param>
  public void AppendLine(string text) {
    var _builder = this;
    _builder.Append(text);
    StringBuilder _arg1 = _builder.buffer.AppendLine();
    _builder.hasIndented = false;
  }

  /// <summary>
  /// Appends a raw string as-is to the builder. When text is generated following a new line, the indentation
  /// level is inserted at the start of the generated line. If the provided text contains newline characters, they
  /// are appended as they are, so you should probably use <see cref="AppendLine(string)" />.
  /// </summary>
  /// <param name="text">The text to append.</param>
  public void Append(string text) {
    var _builder = this;
    // Indentation is inserted only on the first write to a line, so consecutive Append calls share
    // one prefix.
    if (!_builder.hasIndented) {
      StringBuilder _arg1 = _builder.buffer.Append(_builder.levelText);
      _builder.hasIndented = true;
    }
    StringBuilder _arg2 = _builder.buffer.Append(text);
  }

  /// <summary>
  /// Formats the records as a table using the Tababular library and appends each row of the table as a line at
  /// the current indentation level.
  /// </summary>
  /// <param name="items">The records to format</param>
  /// <param name="maxTableWidth">
  /// The maximum width of the resulting table.
  /// </param>
  /// <typeparam name="a">The backing record type of the table.</typeparam>
  public void AppendTable<a>(IEnumerable<a> items, [OptionalArgument] FSharpOption<int> maxTableWidth) {
    Hints _arg1 = new Hints();
    if (maxTableWidth != null) {
      var opt = maxTableWidth;
      int num = opt.Value;
      // When no width is given, the Hints default applies.
      _arg1.MaxTableWidth = new int?(num);
    }
    var _arg3 = _arg1;
    TableFormatter _arg2 = new TableFormatter(_arg3);
    var matchValue = _arg2.FormatObjects(items);
    var _builder = this;
    // Each table row is sent back through AppendLine, so it gets the current indentation; an empty
    // item sequence still adds whatever lines the formatter returns.
    string[] tmp = StringTypeExtensions.SplitLines(matchValue);
    var num1 = 0;
    while (num1 < tmp.Length) {
      string text = tmp[num1];
      _builder.AppendLine(text);
      num1 = num1 + 1;
    }
  }

  /// <summary>
  /// Get the resulting <see cref="PrettyTextBuilder" /> as a `<code>string</code>`.
  /// </summary>
  public override string ToString() {
    return this.buffer.ToString();
  }

  internal void updateLevel(int delta) {
    this.level = this.level + delta;
    // With indentation level 4 at level 2 this gives 8 spaces; a negative product makes PadLeft
    // throw ArgumentOutOfRangeException.
    this.levelText = "".PadLeft(this.level * this.options.indentationLevelValue);
  }
}
