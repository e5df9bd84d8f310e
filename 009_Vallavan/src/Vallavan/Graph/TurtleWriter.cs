/*
 * Writes a code graph as Turtle text, encoded as UTF-8 straight into a stream, one statement per
 * line. A node's id is drawn from the shared NodeIdGenerator when the node starts and returned
 * when it stops, and its type and property triples refer to that id. An edge's triple stays open
 * until StopWriteEdge, so edge properties written in between form a {| ... |} annotation block.
 * The writer tracks one open node and one open edge, so calls must follow the start, properties,
 * stop order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Cysharp.Text;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

/// <summary>
/// A text representation of an AL code graph, as per the
/// Turtle notation: <c>https://www.w3.org/TR/turtle/</c>.
/// </summary>
public partial class TurtleWriter :
    ICodeGraphWriter 
{
    /// <summary>
    /// Flushes before disposing so that buffered text reaches the underlying store.
    /// </summary>
    public void DisposeStream() {
        this.stream.Flush();
        this.stream.Dispose();
    }

    public static ICodeGraphWriter New(NodeIdGenerator nodeIds, Stream stream) => new TurtleWriter(nodeIds, stream);

    void ICodeGraphWriter.Flush() {
        this.stream.Flush();
    }

    /// <summary>
    /// Writes a line such as aln:5 rdf:type P:Label. where P is the AL prefix. The id is drawn
    /// here, so it already exists when property lines are written.
    /// </summary>
    void ICodeGraphWriter.StartWriteNode(NodeLabel label) {
        var val = Interlocked.Increment(ref nodeIds.nextId);
        this.currentNodeId = FSharpValueOption<long>.NewValueSome(val);
        var nodeIri = SemanticMeta.NodeLabels.Literal(label);
        using var builder = ZString.CreateUtf8StringBuilder();
        builder.Append("aln:");
        builder.Append(val);
        builder.Append(" rdf:type ");
        builder.Append(RdfNamespaces.Al.Prefix);
        builder.Append(':');
        builder.Append(nodeIri);
        builder.AppendLine('.');
        this.stream.Write(builder.AsSpan());
    }

    /// <summary>
    /// No terminator is written, so properties can still be appended. StopWriteEdge ends the
    /// statement.
    /// </summary>
    void ICodeGraphWriter.StartWriteEdge(long sourceId, EdgeLabel label, long targetId) {
        using var builder = ZString.CreateUtf8StringBuilder();
        builder.Append("aln:");
        builder.Append(sourceId);
        builder.Append(' ');
        builder.Append(RdfNamespaces.Al.Prefix);
        builder.Append(':');
        builder.Append(SemanticMeta.EdgeLabels.Literal(label));
        builder.Append(" aln:");
        builder.Append(targetId);
        this.stream.Write(builder.AsSpan());
    }

    void ICodeGraphWriter.StopWriteEdge() {
        // Closes the annotation only if a property opened it. A plain edge ends as aln:1 P:x
        // aln:2. and an edge with properties ends as aln:1 P:x aln:2 {| P:a 1; P:b true |}.
        if (this.writingEdgeProperties) {
            this.stream.Write(" |}"u8);
            this.writingEdgeProperties = false;
        }
        using var builder = ZString.CreateUtf8StringBuilder();
        builder.AppendLine('.');
        this.stream.Write(builder.AsSpan());
    }

    /// <summary>
    /// Value requires a node started by StartWriteNode. Clearing the id makes a property written
    /// after the stop fail instead of attaching to the old node.
    /// </summary>
    long ICodeGraphWriter.StopWriteNode() {
        var result = this.currentNodeId;
        this.currentNodeId = FSharpValueOption<long>.ValueNone;
        return result.Value;
    }

    void ICodeGraphWriter.WriteProperty(NodePropertyName name, object value) {
        // The builder is disposed in finally rather than with using, because a using variable
        // cannot be passed by ref to writeLiteralNode.
        var builder = ZString.CreateUtf8StringBuilder();
        try {
            builder.Append("aln:");
            builder.Append(currentNodeId.Value);
            builder.Append(' ');
            builder.Append(RdfNamespaces.Al.Prefix);
            builder.Append(':');
            builder.Append(SemanticMeta.NodePropertyNames.Literal(name));
            builder.Append(' ');
            this.writeLiteralNode(ref builder, value);
            builder.AppendLine('.');
            this.stream.Write(builder.AsSpan());
        } finally {
            builder.Dispose();
        }
    }

    void ICodeGraphWriter.WriteProperty(EdgePropertyName name, object value) {
        // The first property opens the annotation block, and each later one is preceded by a
        // semicolon separator.
        if (!this.writingEdgeProperties) {
            this.stream.Write(" {| "u8);
            this.writingEdgeProperties = true;
        } else {
            this.stream.Write("; "u8);
        }
        var builder = ZString.CreateUtf8StringBuilder();
        try {
            builder.Append(RdfNamespaces.Al.Prefix);
            builder.Append(':');
            builder.Append(SemanticMeta.EdgePropertyNames.Literal(name));
            builder.Append(' ');
            this.writeLiteralNode(ref builder, value);
            this.stream.Write(builder.AsSpan());
        } finally {
            builder.Dispose();
        }
    }

    internal string Escape(string str) {
        // Backslashes are doubled first; if this ran later, the backslashes added before quotes
        // and line breaks would be doubled again. For example, say "hi" becomes say \"hi\".
        return str.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
    }

    public TurtleWriter(NodeIdGenerator nodeIds, Stream stream) {
        this.nodeIds = nodeIds;
        this.stream = stream;
        this.currentNodeId = FSharpValueOption<long>.ValueNone;
    }

    /// <summary>
    /// Writes a value as a Turtle literal: strings quoted and escaped, booleans and integers bare,
    /// graph labels and property names as names in the AL namespace, anything else as its quoted
    /// text.
    /// </summary>
    internal void writeLiteralNode(ref Utf8ValueStringBuilder builder, object value) {
        switch (value) {
            case string str:
                builder.Append('"');
                builder.Append(this.Escape(str));
                builder.Append('"');
                return;
            case bool b:
                builder.Append(this.FormatBool(b));
                return;
            // Integers use the invariant culture, so no culture-specific sign or digit grouping
            // reaches the output.
            case byte or sbyte or short or ushort or int or uint or long or ulong:
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                return;
        }
        // A null value skips the lookup and ends up as an empty quoted string.
        var literal = value == null ? FSharpValueOption<string>.ValueNone : LiteralTranslation.TryOf(value);
        if (literal.IsValueSome) {
            builder.Append(RdfNamespaces.Al.Prefix);
            builder.Append(':');
            builder.Append(literal.Item);
            return;
        }
        builder.Append('"');
        builder.Append(this.Escape(Convert.ToString(value, CultureInfo.InvariantCulture) ?? ""));
        builder.Append('"');
    }

    internal string FormatBool(bool b) {
        if (b) {
            return "true";
        } else {
            return "false";
        }
    }

    internal Stream stream;
    internal NodeIdGenerator nodeIds;
    // mut
    internal FSharpValueOption<long> currentNodeId;
    // mut
    internal bool writingEdgeProperties;
}
