/*
 * Builds fragments of event subscriber source text by appending to a caller-supplied
 * StringBuilder: a type followed by a rendered reference, a parameter list, a quoted identifier,
 * and an optional guard on Rec.IsTemporary. The parameter writer threads a shared counter
 * reference through AppendParameterSeparator, so the separators depend on how many parameters were
 * written before. A second class compares and tests equality of EventPublisherDescriptor values.
 * It switches on the case tag and then compares the payloads of matching cases, using a generic
 * comparer or equality comparer, or plain operators for the two trigger-event cases.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class EventSubscriberSourceGenerator
    {
        /// <summary>
        /// Appends the type name and one space, then the textual form of the reference, so the
        /// result reads as "&lt;typeName&gt; &lt;reference&gt;".
        /// </summary>
        internal static void AppendTypeAndReference(global::System.Text.StringBuilder sb, string typeName, global::Vallavan.Syntax.Reference reference)
        {
            global::Vallavan.Basis.StringBuilderOperators.op_AdditionAssignment<string>(sb,
                typeName + " ");
            // The reference is rendered by its extension method with true and Quoting.WhenRequired
            // as arguments; the rendered text goes straight after the space.
            global::Vallavan.Basis.StringBuilderOperators.op_AdditionAssignment<string>(
                sb,
                global::Vallavan.Syntax.ReferenceExtensions.__ne75e548b204baf9f5b4ffdca(reference, true, global::Vallavan.Basis.Quoting.WhenRequired));
        }

        /// <summary>
        /// Writes every entry of subscriber.paramList in list order as "[var ]&lt;identifier&gt;:
        /// &lt;type&gt;", calling AppendParameterSeparator before each one with the same paramCount
        /// reference.
        /// </summary>
        internal static void AppendParameterDeclarations(EventSubscriber subscriber, global::System.Text.StringBuilder sb, FSharpRef<int> paramCount, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            FSharpList<global::Vallavan.Syntax.Extensions.ParameterDeclarationMeta> _arg1 = subscriber.paramList;
            // An empty F# list has a null TailOrNull, so an empty paramList skips the loop and
            // appends nothing; otherwise _arg1 is the current cell and xs is its tail.
            var xs = _arg1.TailOrNull;
            while (!(xs is null))
            {
                var x = _arg1.HeadOrDefault;
                global::Vallavan.Syntax.Extensions.ParameterDeclarationMeta matchValue =
                    x;
                // The separator call comes before each parameter, including the first, so
                // AppendParameterSeparator decides from paramCount whether anything is emitted.
                global::Vallavan.Index.EventSubscriberSourceGenerator
                    .AppendParameterSeparator(sb, paramCount, null);
                global::Vallavan.Syntax.ParameterEvaluation matchValue_1 =
                    matchValue.ParameterEvaluation;
                // Only an evaluation with Tag 1 gets the "var " prefix; every other tag writes the
                // identifier bare, e.g. "var X: " versus "X: ".
                if (matchValue_1.Tag == 1) global::Vallavan.Basis.StringBuilderOperators.op_AdditionAssignment<string>(sb, "var ");
                global::Vallavan.Basis.StringBuilderOperators.op_AdditionAssignment<string>(
                        sb,
                        global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4305edfbd683f4cb216b66a6(
                            matchValue.Identifier) + ": ");
                // The type text is appended last, after the colon and space written above.
                global::Vallavan.Index.EventSubscriberSourceGenerator.AppendParameterType(sb, matchValue.TypeDefinition);
                // Move to the next cell; the loop ends once the new cell's tail is null, which is
                // after the last element has been written.
                _arg1 = xs;
                xs = _arg1.TailOrNull;
            }
        }

        /// <summary>
        /// Returns two single quotes for a null or empty name and otherwise delegates to AlQuoting
        /// with '"' as the quote character.
        /// </summary>
        internal static string QuoteIdentifier(string name)
        {
            // The empty check runs first, so the quoting helper is never called with null or an
            // empty string.
            if (string.IsNullOrEmpty(name)) return "''";
            return global::Vallavan.Syntax.AlQuoting.QuotedWhenRequiredWith(name, '"');
        }

        /// <summary>
        /// Emits a guard that exits early from the generated subscriber depending on
        /// Rec.IsTemporary; when recordGuard is None nothing is appended.
        /// </summary>
        internal static void AppendTemporaryRecordGuard(EventSubscriber subscriber, global::System.Text.StringBuilder sb, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            FSharpOption<global::Vallavan.Index.TemporaryRecordSafeGuardEventSubscriberGeneratorOption> matchValue = subscriber.recordGuard;
            global::Vallavan.Index.TemporaryRecordSafeGuardEventSubscriberGeneratorOption matchValue_1;
            // A null option is F#'s None, so subscribers without a guard option write no guard
            // lines.
            if (matchValue != null)
            {
                matchValue_1 = matchValue.Value;
                // Persistent maps to 1; any other option maps to 0 and is cast to Temporary in the
                // first branch.
                var matchResult = matchValue_1 is global::Vallavan.Index.TemporaryRecordSafeGuardEventSubscriberGeneratorOption.Persistent ? 1 : 0;

                switch (matchResult)
                {
                    // Temporary writes "if not Rec.IsTemporary then" followed by "exit;", so the
                    // generated code continues only for temporary records.
                    case 0:
                        {
                            bool _linkToDocs = ((global::Vallavan.Index.TemporaryRecordSafeGuardEventSubscriberGeneratorOption.Temporary)(object)matchValue_1)._linkToDocs;
                            // When _linkToDocs is set, a comment line is written above the guard.
                            if (_linkToDocs) global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(sb,
                                    "    // " + "https://alguidelines.dev/docs/bestpractices/istemporary-table-safeguard/");

                            global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(sb,
                                "    if not Rec.IsTemporary then");
                            global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(
                                sb,
                                "        exit;");
                            global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(
                                sb, "");
                            break;
                        }
                    default:
                        {
                            // Persistent is the inverse guard: "if Rec.IsTemporary then exit;"
                            // lets only non-temporary records through.
                            bool _linkToDocs_1 = ((global::Vallavan.Index.TemporaryRecordSafeGuardEventSubscriberGeneratorOption.Persistent)(object)matchValue_1)._linkToDocs;
                            if (_linkToDocs_1) global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(sb,
                                    "    // " + "https://alguidelines.dev/docs/bestpractices/istemporary-table-safeguard/");

                            global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(sb,
                                "    if Rec.IsTemporary then");
                            global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(
                                sb,
                                "        exit;");
                            global::Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals<string>(
                                sb, "");
                            break;
                        }
                }
            }
        }
    }
}

namespace GraphTraversal
{
    /// <summary>
    /// Holds ordering and equality helpers for EventPublisherDescriptor values.
    /// </summary>
    internal static class EventPublisherComparer
    {
        internal static int CompareEventPublisherDescriptors(global::Vallavan.Index.EventPublisherDescriptor @this, global::Vallavan.Index.EventPublisherDescriptor obj,
            global::Microsoft.FSharp.Core.Unit unitVar)
        {
            global::Vallavan.Index.EventPublisherDescriptor expr_01 = @this;

            switch (expr_01.Tag)
            {
                // The three payloads in cases 1, 2 and the default are compared through their
                // CompareTo with F#'s generic comparer.
                case 1:
                    {
                        var expr_32 = (global::Vallavan.Index.EventPublisherDescriptor.ExternalBusinessEvent)(object)expr_01;
                        return expr_32.item.CompareTo((object)((global::Vallavan.Index.EventPublisherDescriptor.ExternalBusinessEvent)(object)obj).item, LanguagePrimitives.GenericComparer);
                    }
                case 2:
                    {
                        var expr_39 = (global::Vallavan.Index.EventPublisherDescriptor.IntegrationEvent)(object)expr_01;
                        return expr_39.item.CompareTo((object)((global::Vallavan.Index.EventPublisherDescriptor.IntegrationEvent)(object)obj).item, LanguagePrimitives.GenericComparer);
                    }
                case 3:
                    {
                        var expr_46 = (global::Vallavan.Index.EventPublisherDescriptor.DatabaseTriggerEvent)(object)expr_01;

                        var x = expr_46.item;
                        var y = ((global::Vallavan.Index.EventPublisherDescriptor.DatabaseTriggerEvent)(object)obj).item;

                        // Trigger payloads are compared with operators and give -1, 0 or 1, e.g. x
                        // = 3 and y = 5 returns -1.
                        if (x == y) return 0;
                        return x < y ? -1 : 1;
                    }
                case 4:
                    {
                        var expr_53 = (global::Vallavan.Index.EventPublisherDescriptor.PageTriggerEvent)(object)expr_01;
                        var x_1 = expr_53.item;
                        var y_1 = ((global::Vallavan.Index.EventPublisherDescriptor.PageTriggerEvent)(object)obj).item;

                        if (x_1 == y_1) return 0;
                        return x_1 < y_1 ? -1 : 1;
                    }
                // Every tag other than 1 to 4 is handled as BusinessEvent.
                default:
                    {
                        var expr_26 = (global::Vallavan.Index.EventPublisherDescriptor.BusinessEvent)(object)expr_01;
                        return expr_26.item.CompareTo((object)((global::Vallavan.Index.EventPublisherDescriptor.BusinessEvent)(object)obj).item, LanguagePrimitives.GenericComparer);
                    }
            }
        }

        /// <summary>
        /// Orders descriptors first by case tag, then by payload with the supplied comparer, so
        /// mixed cases compare without any cast.
        /// </summary>
        internal static int CompareWithComparer(global::System.Collections.IComparer comp, global::Vallavan.Index.EventPublisherDescriptor @this,
            global::Vallavan.Index.EventPublisherDescriptor objTemp, global::Microsoft.FSharp.Core.Unit unitVar)
        {
            global::Vallavan.Index.EventPublisherDescriptor @this_1 = @this;
            global::Vallavan.Index.EventPublisherDescriptor other = objTemp;
            int _tag = @this_1._tag;
            int i = other._tag;
            // Payloads are compared only when both tags match, which keeps each cast below to the
            // correct case.
            if (_tag == i)
            {
                global::Vallavan.Index.EventPublisherDescriptor expr_02 = @this_1;

                switch (expr_02.Tag)
                {
                    case 1:
                        {
                            var expr_48 = (global::Vallavan.Index.EventPublisherDescriptor.ExternalBusinessEvent)(object)expr_02;
                            return expr_48.item.CompareTo((object)((global::Vallavan.Index.EventPublisherDescriptor.ExternalBusinessEvent)(object)other).item, comp);
                        }
                    case 2:
                        {
                            var expr_56 = (global::Vallavan.Index.EventPublisherDescriptor.IntegrationEvent)(object)expr_02;
                            return expr_56.item.CompareTo((object)((global::Vallavan.Index.EventPublisherDescriptor.IntegrationEvent)(object)other).item, comp);
                        }
                    case 3:
                        {
                            var expr_64 = (global::Vallavan.Index.EventPublisherDescriptor.DatabaseTriggerEvent)(object)expr_02;

                            var x = expr_64.item;
                            var y = ((global::Vallavan.Index.EventPublisherDescriptor.DatabaseTriggerEvent)(object)other).item;

                            if (x == y) return 0;
                            return x < y ? -1 : 1;
                        }
                    case 4:
                        {
                            var expr_72 = (global::Vallavan.Index.EventPublisherDescriptor.PageTriggerEvent)(object)expr_02;
                            var x_1 = expr_72.item;
                            var y_1 = ((global::Vallavan.Index.EventPublisherDescriptor.PageTriggerEvent)(object)other).item;

                            if (x_1 == y_1) return 0;
                            return x_1 < y_1 ? -1 : 1;
                        }
                    default:
                        {
                            var expr_38 = (global::Vallavan.Index.EventPublisherDescriptor.BusinessEvent)(object)expr_02;
                            return expr_38.item.CompareTo((object)((global::Vallavan.Index.EventPublisherDescriptor.BusinessEvent)(object)other).item, comp);
                        }
                }
            }
            // Different cases order by tag difference, e.g. tag 1 against tag 3 returns -2; the
            // sign, not the size, carries the order.
            return _tag - i;
        }

        /// <summary>
        /// Tests equality by case tag first, then by payload, using the given equality comparer for
        /// the three payload cases and == for the two trigger cases.
        /// </summary>
        internal static bool AreDescriptorsEqual(global::Vallavan.Index.EventPublisherDescriptor @this, global::Vallavan.Index.EventPublisherDescriptor obj,
            global::System.Collections.IEqualityComparer comp, global::Microsoft.FSharp.Core.Unit unitVar)
        {
            global::Vallavan.Index.EventPublisherDescriptor @this_1 = @this;
            global::Vallavan.Index.EventPublisherDescriptor other = obj;
            int _tag = @this_1._tag;
            int i = other._tag;
            if (_tag == i)
            {
                global::Vallavan.Index.EventPublisherDescriptor expr_02 = @this_1;

                switch (expr_02.Tag)
                {
                    case 1:
                        {
                            var expr_48 = (global::Vallavan.Index.EventPublisherDescriptor.ExternalBusinessEvent)(object)expr_02;
                            return expr_48.item.Equals((object)((global::Vallavan.Index.EventPublisherDescriptor.ExternalBusinessEvent)(object)other).item, comp);
                        }
                    case 2:
                        {
                            var expr_56 = (global::Vallavan.Index.EventPublisherDescriptor.IntegrationEvent)(object)expr_02;
                            return expr_56.item.Equals((object)((global::Vallavan.Index.EventPublisherDescriptor.IntegrationEvent)(object)other).item, comp);
                        }
                    case 3:
                        {
                            var expr_64 = (global::Vallavan.Index.EventPublisherDescriptor.DatabaseTriggerEvent)(object)expr_02;
                            // Trigger payloads are equal only when == holds; the comparer is not
                            // used for these two cases.
                            return expr_64.item == ((global::Vallavan.Index.EventPublisherDescriptor.DatabaseTriggerEvent)(object)other).item;
                        }
                    case 4:
                        {
                            var expr_72 = (global::Vallavan.Index.EventPublisherDescriptor.PageTriggerEvent)(object)expr_02;
                            return expr_72.item == ((global::Vallavan.Index.EventPublisherDescriptor.PageTriggerEvent)(object)other).item;
                        }
                    default:
                        {
                            var expr_38 = (global::Vallavan.Index.EventPublisherDescriptor.BusinessEvent)(object)expr_02;
                            return expr_38.item.Equals((object)((global::Vallavan.Index.EventPublisherDescriptor.BusinessEvent)(object)other).item, comp);
                        }
                }
            }
            // Descriptors of different cases are never equal, whatever their payloads.
            return false;
        }
    }
}
