/*
 * Fills a UsageData record's source fields from a Link by matching its concrete case. Most cases
 * only choose a primary identifier and sometimes an inner one; the shared code after the switch
 * then writes SourceType from the link's group, SourceId from the name and SourceIdKey from the
 * start position, plus Source2Id and Source2IdKey for an inner identifier. Cases with no
 * identifier write their own fields and return early. An ExternalReferenceLink records the
 * external object's type and name, then loops to process its local link, which decides the
 * remaining fields.
 */
using Microsoft.FSharp.Core;

using Vallavan.Index;
using IxdaRio.Reporting;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

using System;

namespace SingleInstance;

internal static partial class UsageDataLinkExtensions
{
    internal static void SetSourceFromLink(UsageData @this, Link link)
    {
        // The loop runs again only after an ExternalReferenceLink swaps link for its local part;
        // every other path returns, so nested external links are unwrapped one level per pass.
        while (true)
        {
            Identifier identifier;
            // Declared inside the loop, so each pass starts with no inner identifier and a value
            // chosen for an outer link cannot leak into the local one.
            FSharpValueOption<Identifier> innerIdentifier = FSharpValueOption<Identifier>.None;
            switch (link)
            {
                case Link.FieldLink fieldLink:
                    identifier = fieldLink.Item;
                    break;
                case Link.FieldModificationLink fieldModificationLink:
                    identifier = fieldModificationLink.Item;
                    break;
                case Link.FieldGroupLink fieldGroupLink:
                    identifier = fieldGroupLink.Item;
                    break;
                case Link.FieldGroupModificationLink fieldGroupModificationLink:
                    identifier = fieldGroupModificationLink.Item;
                    break;
                // TriggerLink and ProcedureLink supply an optional second identifier in Item2,
                // written later as Source2Id.
                case Link.TriggerLink triggerLink:
                    identifier = triggerLink.Item1;
                    innerIdentifier = triggerLink.Item2;
                    break;
                case Link.DatabaseTriggerEventLink databaseTriggerEventLink:
                    // Trigger-event links compute their identifier from the declaration and the
                    // optional field through a helper instead of reading a stored identifier.
                    identifier = VirtualDeclarationExtensions.__nc63d2bd2ca57582f58088a74(databaseTriggerEventLink.Item1, databaseTriggerEventLink.fieldOpt);
                    break;
                case Link.PageTriggerEventLink pageTriggerEventLink:
                    identifier = VirtualDeclarationExtensions.__n2aa31ad30b14aa9ac8fb5844(pageTriggerEventLink.Item1, pageTriggerEventLink.fieldOpt);
                    break;
                case Link.VariableLink variableLink:
                    identifier = variableLink.Item;
                    break;
                case Link.ProcedureLink procedureLink:
                    identifier = procedureLink.Item1;
                    innerIdentifier = procedureLink.Item2;
                    break;
                case Link.EventLink eventLink:
                    identifier = eventLink.Item;
                    break;
                // Only Item1 of a return link is used, so it never sets an inner identifier.
                case Link.ReturnLink returnLink:
                    identifier = returnLink.Item1;
                    break;
                case Link.AnnotationLink annotationLink:
                    identifier = annotationLink.Item;
                    break;
                case Link.KeyLink keyLink:
                    identifier = keyLink.Item;
                    break;
                case Link.ParameterLink parameterLink:
                    identifier = parameterLink.Item;
                    break;
                case Link.EnumValueLink enumValueLink:
                    identifier = enumValueLink.Item;
                    break;
                case Link.DotNetAssemblyLink dotNetAssemblyLink:
                    identifier = dotNetAssemblyLink.Item;
                    break;
                case Link.DotNetTypeLink dotNetTypeLink:
                    {
                        // An alias, when present, wins over the type identifier, so SourceId and
                        // SourceIdKey describe the alias.
                        var alias = dotNetTypeLink.alias;
                        identifier = alias.IsSome ? alias.Item : dotNetTypeLink.typeId;
                        break;
                    }
                // Property, table relation, condition, page control and report column links carry
                // an optional inner identifier that is written only when present.
                case Link.PropertyLink propertyLink:
                    identifier = propertyLink.declarationIdentifier;
                    innerIdentifier = propertyLink.innerIdentifier;
                    break;
                case Link.TableRelationLink tableRelationLink:
                    identifier = tableRelationLink.table;
                    innerIdentifier = tableRelationLink.innerIdentifier;
                    break;
                case Link.ConditionLink conditionLink:
                    identifier = conditionLink.@field;
                    innerIdentifier = conditionLink.innerIdentifier;
                    break;
                case Link.PageControlLink pageControlLink:
                    identifier = pageControlLink.declarationIdentifier;
                    innerIdentifier = pageControlLink.innerIdentifier;
                    break;
                case Link.PageControlAreaLink pageControlAreaLink:
                    identifier = pageControlAreaLink.Item;
                    break;
                case Link.PageControlChangeLink pageControlChangeLink:
                    identifier = pageControlChangeLink.Item;
                    break;
                case Link.PageActionLink pageActionLink:
                    identifier = pageActionLink.declarationIdentifier;
                    break;
                case Link.PageActionAreaLink pageActionAreaLink:
                    identifier = pageActionAreaLink.Item;
                    break;
                case Link.PageActionChangeLink pageActionChangeLink:
                    identifier = pageActionChangeLink.Item;
                    break;
                case Link.PageViewLink pageViewLink:
                    identifier = pageViewLink.Item;
                    break;
                case Link.PageViewChangeLink pageViewChangeLink:
                    identifier = pageViewChangeLink.Item;
                    break;
                case Link.RequestPageLink requestPageLink:
                    identifier = requestPageLink.Item;
                    break;
                case Link.ReportDataItemLink reportDataItemLink:
                    identifier = reportDataItemLink.Item;
                    break;
                case Link.ReportLayoutLink reportLayoutLink:
                    identifier = reportLayoutLink.Item;
                    break;
                case Link.ReportLabelLink reportLabelLink:
                    identifier = reportLabelLink.Item;
                    break;
                case Link.ReportAddColumnsLink reportAddColumnsLink:
                    identifier = reportAddColumnsLink.Item;
                    break;
                case Link.ReportColumnLink reportColumnLink:
                    identifier = reportColumnLink.declarationIdentifier;
                    innerIdentifier = reportColumnLink.innerIdentifier;
                    break;
                case Link.ReportAddDataItemsLink reportAddDataItemsLink:
                    identifier = reportAddDataItemsLink.Item;
                    break;
                case Link.ReportModifyDataSetLink reportModifyDataSetLink:
                    identifier = reportModifyDataSetLink.Item;
                    break;
                case Link.QueryDataItemLink queryDataItemLink:
                    identifier = queryDataItemLink.Item;
                    break;
                case Link.QueryColumnLink queryColumnLink:
                    identifier = queryColumnLink.Item;
                    break;
                case Link.QueryFilterLink queryFilterLink:
                    identifier = queryFilterLink.Item;
                    break;
                case Link.XmlPortTableElementLink xmlPortTableElementLink:
                    identifier = xmlPortTableElementLink.Item;
                    break;
                case Link.XmlPortTextAttributeLink xmlPortTextAttributeLink:
                    identifier = xmlPortTextAttributeLink.Item;
                    break;
                case Link.XmlPortTextElementLink xmlPortTextElementLink:
                    identifier = xmlPortTextElementLink.Item;
                    break;
                case Link.XmlPortFieldAttributeLink xmlPortFieldAttributeLink:
                    identifier = xmlPortFieldAttributeLink.Item;
                    break;
                case Link.XmlPortFieldElementLink xmlPortFieldElementLink:
                    identifier = xmlPortFieldElementLink.Item;
                    break;
                // Cases from here to the default return without reaching the shared tail; a
                // system-defined variable writes its name but no SourceIdKey.
                case Link.SystemDefinedVariableLink systemDefinedVariableLink:
                    @this.SourceType = link.Group;
                    @this.SourceId = systemDefinedVariableLink.Item.Name;
                    return;
                // Item1 is assigned to SourceId as is, with no position key.
                case Link.BuiltInFunctionLink builtInFunctionLink:
                    @this.SourceType = link.Group;
                    @this.SourceId = builtInFunctionLink.Item1;
                    return;
                // Data types fill SourceNamespace instead of SourceId.
                case Link.DataTypeLink dataTypeLink:
                    @this.SourceType = link.Group;
                    @this.SourceNamespace = dataTypeLink.Item1;
                    return;
                // A code line records only its Item as SourceIdKey, leaving SourceId as it was.
                case Link.CodeLineLink codeLineLink:
                    @this.SourceType = link.Group;
                    @this.SourceIdKey = codeLineLink.Item;
                    return;
                // Records the external object's type and name without visiting any local link; a
                // ValueNone name is stored as null.
                case Link.ExternalObjectLink externalObjectLink:
                    {
                        QualifiedObjectReference objectRef = externalObjectLink.objectRef;
                        @this.SourceType = link.Group;
                        @this.SourceObjectType = Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(objectRef.Object);
                        ObjectReference objectReference = objectRef.Object;
                        FSharpValueOption<string> objectName = ReferenceExtensions.__n75a1764ce15a993845c6235f(objectReference.Reference);
                        @this.SourceObjectName = objectName.IsSome ? objectName.Item : null;
                        return;
                    }
                // Unlike ExternalObjectLink this case sets no SourceType; that comes from the
                // local link on the next pass.
                case Link.ExternalReferenceLink externalReferenceLink:
                    {
                        LinkInfo linkInfo = externalReferenceLink.Item;
                        @this.SourceObjectType = Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(linkInfo.Object.Object);
                        ObjectReference objectReference = linkInfo.Object.Object;
                        FSharpValueOption<string> objectName = ReferenceExtensions.__n75a1764ce15a993845c6235f(objectReference.Reference);
                        @this.SourceObjectName = objectName.IsSome ? objectName.Item : null;
                        // Reassigning link before continue is what makes the loop process the
                        // local link; the object type and name set above stay unless a further
                        // external link overwrites them.
                        link = linkInfo.Local;
                        continue;
                    }
                // Any case not listed gets only its group as SourceType, while SourceId and the
                // keys stay unchanged.
                default:
                    @this.SourceType = link.Group;
                    return;
            }

            // Shared tail for identifier cases. Example: a ProcedureLink whose first identifier is
            // Post starting at index 120, with inner identifier x at 130, ends with SourceId Post,
            // SourceIdKey 120, Source2Id x and Source2IdKey 130.
            @this.SourceType = link.Group;
            @this.SourceId = identifier.Name;
            Position position = identifier.Position;
            // The key is the identifier's start index, so equal names at different positions get
            // different keys.
            @this.SourceIdKey = position.StartIndex;
            // Without an inner identifier, Source2Id and Source2IdKey keep whatever values they
            // already had.
            if (innerIdentifier.IsSome)
            {
                Identifier value = innerIdentifier.Item;
                @this.Source2Id = value.Name;
                Position position2 = value.Position;
                @this.Source2IdKey = position2.StartIndex;
            }

            return;
        }
    }
}
