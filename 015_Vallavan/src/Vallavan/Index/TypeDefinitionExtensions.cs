/*
 * Turns type-definition pieces into display text. FormatObjectReference puts a label before the
 * fully formatted reference, which is resolved through the index with no Guid given.
 * FormatIdentifierEquals renders "name = value" or the bare value. JoinWithComma and
 * JoinWithCommaSpace are two-argument folder closures that append each item to an accumulator,
 * treating an empty accumulator as the start so no leading separator appears. FormatIndex renders
 * integers in the invariant culture.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index
{
    [AutoOpen]
    public static partial class TypeDefinitionExtensions
    {
        /// <summary>The identifier's name, or the empty text when there is none.</summary>
        internal static string FormatIdentifierOption(FSharpOption<Identifier> idOpt) => idOpt == null ? "" : idOpt.Value.Name;

        internal static string FormatObjectReference(WorkspaceSymbolIndex index, string label, ObjectReference oref)
        {
            // The Guid part is ValueNone, so only oref itself drives the formatting.
            QualifiableObjectReference reference = new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref);
            // The label and the formatted reference are joined by a single space.
            return string.Concat(label, " ", ObjectReferenceFormat.Full.ToString(index.Formattable(reference, null)));
        }

        internal static string FormatIdentifierEquals(IdentifierEqualsString ies)
        {
            FSharpOption<Identifier> identifierOpt = ies.Identifier;
            // A missing identifier yields just the string, with no " = " prefix.
            if (identifierOpt != null)
            {
                Identifier identifier = identifierOpt.Value;
                return string.Concat(Syntax.Extensions.SyntaxExtensions.Spelling(identifier), " = ", ies.String);
            }
            return ies.String;
        }

        [Serializable]
        internal sealed class JoinWithComma : OptimizedClosures.FSharpFunc<string, FSharpOption<Identifier>, string>
        {
            internal JoinWithComma()
            {
            }

            public override string Invoke(string s, FSharpOption<Identifier> idOpt)
            {
                // A leading item with no identifier formats to "", so the following item also gets
                // no comma. For example, folding [None; Some b] from "" gives "" and then "b".
                if (string.Equals(s, ""))
                {
                    return FormatIdentifierOption(idOpt);
                }
                // Folding [Some a; None; Some b] from "" gives "a", then "a,", then "a,b".
                return s + "," + FormatIdentifierOption(idOpt);
            }

            internal static readonly JoinWithComma Instance = new JoinWithComma();
        }

        [Serializable]
        internal sealed partial class FormatIndex : FSharpFunc<int, string>
        {
            internal FormatIndex()
            {
            }

            public override string Invoke(int index)
            {
                // The invariant culture keeps the output the same under any current culture. For
                // example, -3 always gives "-3".
                return index.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            internal static readonly FormatIndex Instance = new FormatIndex();
        }

        [Serializable]
        internal sealed class JoinWithCommaSpace : OptimizedClosures.FSharpFunc<string, IdentifierEqualsString, string>
        {
            internal JoinWithCommaSpace()
            {
            }

            public override string Invoke(string s, IdentifierEqualsString ies)
            {
                if (string.Equals(s, ""))
                {
                    return FormatIdentifierEquals(ies);
                }
                // Folding [x = "1"; no identifier with "y"] from "" gives "x = 1", then "x = 1,
                // y".
                return s + ", " + FormatIdentifierEquals(ies);
            }

            internal static readonly JoinWithCommaSpace Instance = new JoinWithCommaSpace();
        }
    }
}
