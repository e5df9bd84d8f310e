/*
 * Turns a semantic-analysis link into a readable label for its kind. GetKindText reads the link's
 * numeric tag and returns a fixed string for each tag. An external reference link has no label of
 * its own. It is replaced by the local link it wraps, and the lookup runs again until a
 * non-external link gives a label.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Index;
using Vallavan.Workspace;

namespace IxdaRio
{
    /// <summary>
    /// With AutoOpen, F# code that opens the enclosing namespace can call GetKindText without
    /// naming LinkExtensions.
    /// </summary>
    [Microsoft.FSharp.Core.AutoOpenAttribute()]
    public static class LinkExtensions
    {
        /// <summary>
        /// Returns the display label for the link's kind. Every tag except 49 returns at once. Tag
        /// 49 only unwraps the link and retries.
        /// </summary>
        public static string GetKindText(Vallavan.Semantics.SemanticAnalysis.Link link)
        {
            // The loop lets case 49 swap in the inner link and dispatch again. Each pass removes
            // one layer of external wrapping, so nested external references are unwrapped one
            // level at a time.
            while (true)
            {
                // Tag is the F# union case index, so the numbers follow the order in which the
                // Link cases are declared.
                switch (link.Tag)
                {
                    case 0:
                        return "Void";
                    case 1:
                    // Default shares its body with case 1, so any tag outside the listed cases
                    // reads as "Field". For example, a tag of 50 returns "Field".
                    default:
                        return "Field";
                    case 2:
                        return "Field Modification";
                    case 3:
                        return "Field Group";
                    case 4:
                        return "Field Group Modification";
                    case 5:
                        return "Trigger";
                    case 6:
                        return "Database Trigger Event";
                    case 7:
                        return "Page Trigger Event";
                    case 8:
                        return "Variable";
                    case 9:
                        return "Procedure";
                    case 10:
                        return "Event";
                    case 11:
                        return "Return Variable";
                    case 12:
                        return "Annotation";
                    case 13:
                        return "Key";
                    case 14:
                        return "Parameter";
                    case 15:
                        return "Enum Value";
                    case 16:
                        return "DotNet Assembly";
                    case 17:
                        return "DotNet Type";
                    case 18:
                        return "Property";
                    case 19:
                        return "Table Relation";
                    case 20:
                        return "Condition";
                    case 21:
                        return "Control";
                    case 22:
                        return "Control Area";
                    case 23:
                        return "Control Change";
                    case 24:
                        return "Action";
                    case 25:
                        return "Action Area";
                    case 26:
                        return "Action Change";
                    case 27:
                        return "Page View";
                    case 28:
                        return "Page View Change";
                    case 29:
                        return "Request Page";
                    case 30:
                        return "Data Item";
                    case 31:
                        return "Layout";
                    case 32:
                        return "Label";
                    case 33:
                        return "Add Columns";
                    case 34:
                        return "Column";
                    case 35:
                        return "Add Data Items";
                    case 36:
                        return "Modify Data Set";
                    case 37:
                        return "Data Item";
                    case 38:
                        return "Query Column";
                    case 39:
                        return "Query Filter";
                    case 40:
                        return "Table Element";
                    case 41:
                        return "Text Attribute";
                    case 42:
                        return "Text Element";
                    case 43:
                        return "Field Attribute";
                    case 44:
                        return "Field Element";
                    case 45:
                        return "System Function";
                    case 46:
                        return "System Function Namespace";
                    case 47:
                        return "Code Line";
                    case 48:
                        return "Object";
                    case 49:
                        {
                            // The cast depends on tag 49 meaning ExternalReferenceLink. If any
                            // other case carried that tag, the cast would throw
                            // InvalidCastException.
                            var external = (Vallavan.Semantics.SemanticAnalysis.Link.ExternalReferenceLink)link;
                            // Replaces link with the local link inside the external reference. The
                            // break only leaves the switch, so the while loop tests the new link's
                            // tag. For example, an external reference wrapping a procedure link
                            // returns "Procedure".
                            link = external.Item.Local;
                            break;
                        }
                }
            }
        }

    }
}
