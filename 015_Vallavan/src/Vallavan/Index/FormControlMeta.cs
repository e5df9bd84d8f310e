using System;
using System.Collections.Immutable;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

public static partial class SyntaxExtensions
{
    /// <summary>
    /// A C/AL form control as read from its source text <c>{ index ; type ; x ; y ; width ; height ; properties }</c>:
    /// the header (index, type, x, y, width, height) and the properties (a PropertySequence tree, null when there are none).
    /// </summary>
    public sealed class FormControlMeta
    {
        public Tuple<int, string, string, string, string, string> Header { get; }
        public Property Property { get; }

        public FormControlMeta(Tuple<int, string, string, string, string, string> header, Property property)
        {
            Header = header;
            Property = property;
        }

        public override string ToString() => $"FormControlMeta({Header})";
    }

    /// <summary>
    /// parseFormControlMeta: reads the header fields and the <c>Name=Value</c> properties of a form control's
    /// source text. Whole-number values become IntProperty, other values StringProperty.
    /// </summary>
    public static FormControlMeta __n762bb0a56ac3f5be6a424562(string source)
    {
        string text = source.Trim();
        if (text.StartsWith('{')) text = text.Substring(1);
        if (text.EndsWith('}')) text = text.Substring(0, text.Length - 1);
        string[] parts = text.Split(';');
        string Field(int i) => i < parts.Length ? parts[i].Trim() : "";
        int.TryParse(Field(0), NumberStyles.Integer, CultureInfo.InvariantCulture, out int index);
        var header = Tuple.Create(index, Field(1), Field(2), Field(3), Field(4), Field(5));
        Property properties = null;
        for (int i = 6; i < parts.Length; i++)
        {
            string part = parts[i].Trim();
            int eq = part.IndexOf('=');
            if (eq <= 0) continue;
            var name = new Identifier(part.Substring(0, eq).Trim());
            string value = part.Substring(eq + 1).Trim();
            Property p = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)
                ? Property.NewIntProperty((name, n, ImmutableArray<Position>.Empty))
                : Property.NewStringProperty((name, value, ImmutableArray<Position>.Empty));
            properties = properties is null ? p : Property.NewPropertySequence((properties, p, ImmutableArray<Position>.Empty));
        }
        return new FormControlMeta(header, properties);
    }

    /// <summary>
    /// isFormControlInline: the annotation [FormControlInline] (any case) marks a control that is written inline in its form.
    /// </summary>
    public static bool __nc800552ce54e35e86cc0d780(Annotation annotation) =>
        string.Equals(annotation.Identifier.Name, "FormControlInline", StringComparison.OrdinalIgnoreCase);
}
