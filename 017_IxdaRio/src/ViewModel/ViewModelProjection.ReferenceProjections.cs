/*
 * Builds WPF text elements for object references, namespace declarations, interface and
 * implementation properties, permissions and property references in a code view. Each class is an
 * F# function object: its constructor stores captured values in fields, and each Invoke builds a
 * fresh element, reading options, code style, the document and the index from the
 * ProjectionContextViewModel passed at that moment. Object references go through
 * context.Index.FindOrCreateObjectReference and ReferenceUI. The ShowInferredModuleMetadata option
 * picks the ModuleVersion or Composite format. Property projections register a globalized link on
 * the document before rendering. TableRelationViewModelFactory instead holds a context from
 * construction and hands its captured values to Thunk when invoked with unit.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.Index;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;

namespace IxdaRio.ViewModel
{
    public static partial class ViewModelProjection
    {
        internal sealed partial class ObjectReferenceProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            /// <summary>
            /// Only stores the captured values; nothing is resolved until Invoke runs with a
            /// context.
            /// </summary>
            [DebuggerNonUserCode]
            internal ObjectReferenceProjection(Position position, ObjectReference oref, DeclarationReference declRef, CodeViewModels.DeclarationReferenceViewModel model, FSharpOption<Link> sourceLink)
            {
                this.position = position;
                this.oref = oref;
                this.declRef = declRef;
                this.model = model;
                this.sourceLink = sourceLink;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                // A resolvable declaration is rendered through the index's reference view model.
                // Otherwise the reference's source text is shown as a plain run that the
                // declaration model adorns.
                if (declRef.IsResolvable)
                {
                    // Pairs the object the projection is defined in with the captured position, so
                    // the reference view model knows where this occurrence sits.
                    var sourceLocation = new SourceLocation(context.DefinedInObject, position);
                    // The lookup key carries no module id (ValueNone) and the raw reference, even
                    // though the declaration resolved.
                    ObjectReferenceViewModel orefViewModel = context.Index.FindOrCreateObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref)).WithSourceLocation(sourceLocation);
                    // Both branches forward sourceLink and the LeftClickToNavigate setting; only
                    // the display format differs.
                    if (context.Options.ShowInferredModuleMetadata)
                    {
                        return orefViewModel.ReferenceUI(sourceLink, FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.ModuleVersion), FSharpOption<bool>.Some(context.Options.LeftClickToNavigate));
                    }
                    return orefViewModel.ReferenceUI(sourceLink, FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.Composite), FSharpOption<bool>.Some(context.Options.LeftClickToNavigate));
                }
                // Unresolved path: the reference is rendered as its source text, and model.Adorn
                // attaches sourceLink and the navigation setting to the run before it is wrapped
                // in a new TextBlock.
                string text = ObjectReferenceExtensions.ToSource(oref);
                var run = new Run(text);
                model.Adorn(run, sourceLink, FSharpOption<bool>.Some(context.Options.LeftClickToNavigate));
                return new TextBlock(run);
            }
        }

        [Serializable]
        internal sealed class EmptyProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            [DebuggerNonUserCode]
            internal EmptyProjection()
            {
            }

            /// <summary>
            /// A new TextBlock is built per call. A WPF element can have only one parent, so the
            /// shared Instance can be used in many places.
            /// </summary>
            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                return new TextBlock();
            }

            /// <summary>
            /// Single shared instance; the class holds no state, so one object serves every caller.
            /// </summary>
            internal static readonly EmptyProjection Instance = new EmptyProjection();
        }

        [Serializable]
        internal sealed class ObjectReferenceViewModelProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public Link sourceLink;
            public ObjectReferenceViewModel orefViewModel;

            [DebuggerNonUserCode]
            internal ObjectReferenceViewModelProjection(Link sourceLink, ObjectReferenceViewModel orefViewModel)
            {
                this.sourceLink = sourceLink;
                this.orefViewModel = orefViewModel;
            }

            /// <summary>
            /// sourceLink is always wrapped as Some. The navigation argument is passed as null,
            /// which F# reads as None.
            /// </summary>
            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                if (context.Options.ShowInferredModuleMetadata)
                {
                    return orefViewModel.ReferenceUI(FSharpOption<Link>.Some(sourceLink), FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.ModuleVersion), null);
                }
                return orefViewModel.ReferenceUI(FSharpOption<Link>.Some(sourceLink), FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.Composite), null);
            }
        }

        [Serializable]
        internal sealed class ColoredRunFunc : FSharpFunc<Brush, Run>
        {
            public string str;

            [DebuggerNonUserCode]
            internal ColoredRunFunc(string str)
            {
                this.str = str;
            }

            /// <summary>
            /// Creates a new Run with the captured text on each call and sets its foreground to the
            /// brush supplied, so the same text can be produced in different colours.
            /// </summary>
            public override Run Invoke(Brush color)
            {
                var run = new Run(str);
                run.Foreground = color;
                return run;
            }
        }

        [Serializable]
        internal sealed class NamespacePrefixProjection<TContext> : FSharpFunc<TContext, UIElement>
        {
            public bool isNamespaces;
            public SolidColorBrush gray;
            /// <summary>
            /// Supplies the identifier used as the namespace prefix or the plain name; its String
            /// half is not used here.
            /// </summary>
            public IdentifierEqualsString idEqId;

            [DebuggerNonUserCode]
            internal NamespacePrefixProjection(bool isNamespaces, SolidColorBrush gray, IdentifierEqualsString idEqId)
            {
                this.isNamespaces = isNamespaces;
                this.gray = gray;
                this.idEqId = idEqId;
            }

            /// <summary>
            /// The context argument is not read; output depends only on the captured flag, brush
            /// and identifier.
            /// </summary>
            public override UIElement Invoke(TContext context)
            {
                var textBlock = new TextBlock();
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                FSharpOption<Identifier> identifier = idEqId.Identifier;
                if (isNamespaces)
                {
                    // An absent F# option is null at runtime, so both a missing identifier and a
                    // blank name count as the global namespace.
                    bool isGlobal = identifier == null || string.IsNullOrWhiteSpace(identifier.Value.Name);
                    string prefix = isGlobal ? "" : identifier.Value.Name;
                    // With prefix "ns" the block reads "xmlns:ns", with "xmlns" and ":" in gray
                    // and "ns" carrying its own tooltip. For the global namespace it is just a
                    // gray "xmlns" with the global tooltip.
                    Run xmlns = ViewModelProjection.ColoredRun("xmlns").Invoke(gray);
                    textBlock.Inlines.Add(xmlns);
                    if (isGlobal)
                    {
                        xmlns.ToolTip = "Global namespace.";
                    }
                    else
                    {
                        textBlock.Inlines.Add(ViewModelProjection.ColoredRun(":").Invoke(gray));
                        var prefixRun = new Run(prefix);
                        prefixRun.ToolTip = "Namespace prefix.";
                        textBlock.Inlines.Add(prefixRun);
                    }
                }
                else
                {
                    // Outside namespace mode the identifier name is added as a plain string, which
                    // the Inlines collection wraps in an unstyled Run; a missing identifier gives
                    // an empty block.
                    string name = identifier != null ? identifier.Value.Name : "";
                    textBlock.Inlines.Add(name);
                }
                return textBlock;
            }
        }

        [Serializable]
        internal sealed class NamespaceUriProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public bool isNamespaces;
            public IdentifierEqualsString idEqId;

            [DebuggerNonUserCode]
            internal NamespaceUriProjection(bool isNamespaces, IdentifierEqualsString idEqId)
            {
                this.isNamespaces = isNamespaces;
                this.idEqId = idEqId;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                var textBlock = new TextBlock();
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Both branches style the string as a text literal from the current code style.
                // Only the namespace case adds a tooltip.
                if (isNamespaces)
                {
                    var run = new Run(idEqId.String);
                    run.ToolTip = "Namespace URI.";
                    run.Foreground = context.Options.CodeStyle.textLiteralForeground;
                    run.FontWeight = context.Options.CodeStyle.textLiteralFontWeight;
                    textBlock.Inlines.Add(run);
                }
                else
                {
                    var run = new Run(idEqId.String);
                    run.Foreground = context.Options.CodeStyle.textLiteralForeground;
                    run.FontWeight = context.Options.CodeStyle.textLiteralFontWeight;
                    textBlock.Inlines.Add(run);
                }
                return textBlock;
            }
        }

        [Serializable]
        internal sealed class InterfacePropertyProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public Identifier id;
            public PropertyViewModel result;
            public IdentifierEqualsIdentifier idEqId;
            public ObjectReferenceViewModel interfaceViewModel;

            [DebuggerNonUserCode]
            internal InterfacePropertyProjection(Identifier id, PropertyViewModel result, IdentifierEqualsIdentifier idEqId, ObjectReferenceViewModel interfaceViewModel)
            {
                this.id = id;
                this.result = result;
                this.idEqId = idEqId;
                this.interfaceViewModel = interfaceViewModel;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                // The link pairs the property id with the left identifier of the pair. It is
                // globalized through the context and then registered with the document, so it
                // leads to result before ReferenceUI builds the element that uses it.
                Link link = context.Globalize(Link.NewPropertyLink(id, FSharpValueOption<Identifier>.NewValueSome(idEqId.Left)));
                context.Document.RegisterLink(link, result);
                return interfaceViewModel.ReferenceUI(FSharpOption<Link>.Some(link), FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.Composite), null);
            }
        }

        [Serializable]
        internal sealed class ImplementationPropertyProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public Identifier id;
            public PropertyViewModel result;
            public IdentifierEqualsIdentifier idEqId;
            public ObjectReferenceViewModel implementationViewModel;

            [DebuggerNonUserCode]
            internal ImplementationPropertyProjection(Identifier id, PropertyViewModel result, IdentifierEqualsIdentifier idEqId, ObjectReferenceViewModel implementationViewModel)
            {
                this.id = id;
                this.result = result;
                this.idEqId = idEqId;
                this.implementationViewModel = implementationViewModel;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                // Same as the interface case, but the link uses the right identifier of the pair
                // and renders the implementation reference.
                Link link = context.Globalize(Link.NewPropertyLink(id, FSharpValueOption<Identifier>.NewValueSome(idEqId.Right)));
                context.Document.RegisterLink(link, result);
                return implementationViewModel.ReferenceUI(FSharpOption<Link>.Some(link), FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.Composite), null);
            }
        }

        [Serializable]
        internal sealed class PermissionInfoProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public FSharpOption<Link> sourceLink;
            public PermissionInfo pi;
            public Position position;

            [DebuggerNonUserCode]
            internal PermissionInfoProjection(FSharpOption<Link> sourceLink, PermissionInfo pi, Position position)
            {
                this.sourceLink = sourceLink;
                this.pi = pi;
                this.position = position;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                // TryGetObjectReference yields None (null) when the permission names no object.
                // Then the output falls back to a type word plus a reference or marker.
                FSharpOption<ObjectReference> objectReference = ViewModelProjection.TryGetObjectReference(pi);
                var sourceLocation = new SourceLocation(context.DefinedInObject, position);
                var textBlock = new TextBlock();
                if (objectReference != null)
                {
                    ObjectReference oref = objectReference.Value;
                    // Resolved against the document's symbol index. A resolvable result supplies
                    // the module id used to qualify the index lookup below.
                    DeclarationReference declRef = NodePath.ResolveObjectReference(oref, context.Document.SymbolIndex);
                    ObjectReferenceViewModel orefViewModel;
                    if (declRef.IsResolvable)
                    {
                        QualifiedObjectReference qualified = declRef.ObjectRef;
                        orefViewModel = context.Index.FindOrCreateObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qualified.Module), qualified.Object)).WithSourceLocation(sourceLocation);
                        // The identifier is compared ignoring case, so "tabledata" is still shown
                        // as "TableData" in type-name style, followed by the reference in
                        // ObjectName format.
                        if (string.Equals("TableData", pi.Identifier.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            var tableData = new Run("TableData");
                            tableData.Foreground = context.Options.CodeStyle.typeStyles.typeNameForeground;
                            tableData.FontWeight = context.Options.CodeStyle.typeStyles.typeNameFontWeight;
                            textBlock.Inlines.Add(tableData);
                            textBlock.Inlines.Add(orefViewModel.ReferenceUI(sourceLink, FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.ObjectName), null));
                        }
                        else
                        {
                            textBlock.Inlines.Add(orefViewModel.ReferenceUI(sourceLink, FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.Composite), null));
                        }
                    }
                    else
                    {
                        // An unresolvable reference is looked up without a module id and shown in
                        // Composite format.
                        orefViewModel = context.Index.FindOrCreateObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref)).WithSourceLocation(sourceLocation);
                        textBlock.Inlines.Add(orefViewModel.ReferenceUI(sourceLink, FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.Composite), null));
                    }
                    return textBlock;
                }

                Run typeRun;
                // Type word choice, in order: "System", then any name that parses as an object
                // type (shown in its canonical source form), then "TableData", else the
                // identifier's Format text. Every case gets the type-name style.
                if (string.Equals(pi.Identifier.Name, "System", StringComparison.OrdinalIgnoreCase))
                {
                    typeRun = new Run("System");
                }
                else
                {
                    FSharpValueOption<ObjectType> objectType = ObjectTypeExtensions.TryParse(pi.Identifier.Name.AsSpan());
                    if (objectType.IsSome)
                    {
                        typeRun = new Run(ObjectTypeExtensions.ToSource(objectType.Item));
                    }
                    else if (string.Equals(pi.Identifier.Name, "TableData", StringComparison.OrdinalIgnoreCase))
                    {
                        typeRun = new Run("TableData");
                    }
                    else
                    {
                        typeRun = new Run(pi.Identifier.Format);
                    }
                }
                typeRun.Foreground = context.Options.CodeStyle.typeStyles.typeNameForeground;
                typeRun.FontWeight = context.Options.CodeStyle.typeStyles.typeNameFontWeight;
                textBlock.Inlines.Add(typeRun);

                FSharpOption<Reference> reference = pi.Reference;
                // The reference text is appended after a space; when pi has no reference the block
                // ends with " ✱" instead.
                if (reference != null)
                {
                    textBlock.Inlines.Add(new Run(" " + ReferenceExtensions.ToSource(reference.Value)));
                }
                else
                {
                    textBlock.Inlines.Add(new Run(" ✱"));
                }
                return textBlock;
            }
        }

        [Serializable]
        internal sealed class PermissionsProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public PermissionInfo pi;

            [DebuggerNonUserCode]
            internal PermissionsProjection(PermissionInfo pi)
            {
                this.pi = pi;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                var textBlock = new TextBlock();
                // If the permission string does not parse, the raw text is shown unstyled in place
                // of the per-permission runs.
                FSharpResult<ImmutableArray<Vallavan.Syntax.Extensions.PermissionKind>, string> parsed = Vallavan.Syntax.Extensions.PermissionKind.TryParsePermissions(pi.Permissions);
                if (parsed.IsError)
                {
                    textBlock.Text = pi.Permissions;
                    return textBlock;
                }
                CodeStyle code = context.Options.CodeStyle;
                // Each parsed kind becomes its own run of its character plus a trailing space,
                // styled like a boolean literal, with its descriptor as tooltip. Two kinds give
                // two runs.
                foreach (Vallavan.Syntax.Extensions.PermissionKind permission in parsed.ResultValue)
                {
                    var run = new Run($"{permission.Character} ");
                    run.FontWeight = code.booleanLiteralFontWeight;
                    run.Foreground = code.booleanLiteralForeground;
                    // A comma-separated family string is a WPF fallback list; the first installed
                    // font is used.
                    run.FontFamily = new FontFamily("Cascadia Code,Consolas,Courier,Courier New");
                    run.ToolTip = permission.Descriptor;
                    textBlock.Inlines.Add(run);
                }
                return textBlock;
            }
        }

        [Serializable]
        internal sealed class IdentifierName : FSharpFunc<Identifier, string>
        {
            [DebuggerNonUserCode]
            internal IdentifierName()
            {
            }

            /// <summary>
            /// Projects an identifier to its Name; Instance is shared because the class has no
            /// state.
            /// </summary>
            public override string Invoke(Identifier x)
            {
                return x.Name;
            }

            internal static readonly IdentifierName Instance = new IdentifierName();
        }

        [Serializable]
        internal sealed class PropertyReferenceProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public PropertyIndexNode<NodePath> node;
            /// <summary>
            /// Created by the caller and reused on each Invoke, which is why Invoke detaches it
            /// first.
            /// </summary>
            public Run run;
            public CodeViewModels.DeclarationReferenceViewModel model;

            [DebuggerNonUserCode]
            internal PropertyReferenceProjection(PropertyIndexNode<NodePath> node, Run run, CodeViewModels.DeclarationReferenceViewModel model)
            {
                this.node = node;
                this.run = run;
                this.model = model;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                // The link holds only the property identifier, with no second identifier.
                // TryGlobalize on the document receives it wrapped as Some and returns the option
                // used to adorn the run.
                Link link = Link.NewPropertyLink(node.Identifier, FSharpValueOption<Identifier>.ValueNone);
                FSharpOption<Link> sourceLink = context.Document.TryGlobalize(FSharpOption<Link>.Some(link));
                // The same run instance is adorned and wrapped on every call, so it is first
                // detached from any text block it was placed in before.
                (run.Parent as TextBlock)?.Inlines.Remove(run);
                // The navigation option is null (None), so the model's default navigation applies.
                model.Adorn(run, sourceLink, null);
                return new TextBlock(run);
            }
        }

        [Serializable]
        internal sealed partial class TableRelationViewModelFactory : FSharpFunc<Unit, TableRelationViewModel>
        {
            public TableRelationIndexNode<NodePath> node;
            public SyntaxView syntaxView;
            public bool isValid;
            /// <summary>
            /// Captured at construction, unlike the other projections, which receive their context
            /// as the Invoke argument.
            /// </summary>
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal TableRelationViewModelFactory(TableRelationIndexNode<NodePath> node, SyntaxView syntaxView, bool isValid, ProjectionContextViewModel context)
            {
                this.node = node;
                this.syntaxView = syntaxView;
                this.isValid = isValid;
                this.context = context;
            }

            /// <summary>
            /// The unit argument is ignored. Each call passes the same captured node, syntax view,
            /// validity flag and context to Thunk.
            /// </summary>
            public override TableRelationViewModel Invoke(Unit unitVar0)
            {
                return Thunk(node, syntaxView, isValid, context);
            }
        }
    }
}
