/*
 * Builds the sequences of TextContent pieces that a TypeDefinitionViewModel shows for several
 * kinds of type definition, as members of the shared Container partial class. Each sequence method
 * is an iterator, so nothing runs until a caller enumerates the result, not even the exception in
 * SignatureContents. Most pieces come from the gxv, gxs and gxu helpers called with the same
 * owner, and literal Runs are added where the text is built here. SignatureContents is the one
 * path that resolves a reference through the owner's symbol index and can wrap everything into a
 * single TextBlock UI piece. JoinDisplayText is a step for folding strings into a comma list.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Vallavan;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;
using IxdaRio;
using IxdaRio.ViewModel;
using static IxdaRio.ViewModel.CodeViewModels;
namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Yields the pieces gxv gives for typeName, then "[", the gxu piece for dim, then "]", in
        /// that order; dim is not checked, so zero or negative values go to gxu unchanged.
        /// </summary>
        internal static IEnumerable<TextContent> DimensionedTypeContents(TypeDefinitionViewModel owner, string typeName, int dim)
        {
            foreach (TextContent typeContent in Container.gxv(owner, typeName, false))
            {
                yield return typeContent;
            }

            yield return Container.gxs(owner, "[");
            yield return Container.gxu(owner, dim);
            yield return Container.gxs(owner, "]");
        }

        /// <summary>
        /// Yields exactly one piece. When the definition's object reference resolves, that piece is
        /// a UI TextBlock tied to the resolved object; otherwise it is a single adorned Run naming
        /// the raw type and the unresolved reference text.
        /// </summary>
        internal static IEnumerable<TextContent> SignatureContents(TypeDefinitionViewModel owner, string rawTypeName, IEnumerable<TextContent> typeName, Vallavan.Syntax.TypeDefinition tydef, bool omitModuleDetails)
        {
            FSharpValueOption<Vallavan.Syntax.ObjectReference> matchValue = Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(tydef);
            // Tag 0 is ValueNone, so a type definition without an object reference breaks the
            // precondition; because this is an iterator, the exception surfaces at the first
            // MoveNext, not at the call.
            if (matchValue.Tag == 0)
            {
                throw new Exception("Expected typedef to contain object reference");
            }

            Vallavan.Syntax.ObjectReference objectRef = matchValue.Value;
            DeclarationReference declRef = NodePath.ResolveObjectReference(objectRef, owner.context.fgd.SymbolIndex);
            // Computed before the branch, but only the unresolved branch reads it, where it
            // becomes the link passed to Adorn.
            FSharpOption<Link> typesig = owner.context.fgd.TryGlobalize(FSharpOption<Link>.Some(owner.ownerLink));
            if (declRef.IsResolvable)
            {
                QualifiedObjectReference objref = declRef.ObjectRef;
                // Pairs the resolved module Guid, wrapped as ValueSome, with the object part; this
                // is the form FindOrCreateObjectReference takes.
                QualifiableObjectReference item = new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(objref.Module), objref.Object);
                ObjectReferenceViewModel objectRefViewModel = owner.context.fge.FindOrCreateObjectReference(item);
                FSharpOption<Vallavan.Syntax.Identifier> keyIdentifier = owner.ownerLink.TryKeyIdentifier;
                // F# options use null for None, so this test means the owner link has a key
                // identifier; its position, in the object the context names as DefinedInObject,
                // becomes the reference's source location.
                if (keyIdentifier != null)
                {
                    objectRefViewModel = objectRefViewModel.WithSourceLocation(new SourceLocation(owner.context.DefinedInObject, keyIdentifier.Value.Position));
                }

                // All inlines go into this one container, first the caller's typeName pieces and
                // then the reference text, so the whole signature is yielded as a single UI piece.
                TextBlock container = objectRefViewModel.ReferenceContainer(null, null);
                foreach (TextContent tc in typeName)
                {
                    if (tc is TextContent.UI ui)
                    {
                        container.Inlines.Add(ui.item);
                        continue;
                    }

                    // Any piece that is not UI is cast to Inline; a TextContent of another kind
                    // would throw InvalidCastException here.
                    TextContent.Inline inline = (TextContent.Inline)tc;
                    container.Inlines.Add(inline.item);
                }

                // When omitModuleDetails is true, the format drops both type and module; when it
                // is false, only the type is dropped.
                ObjectReferenceFormat objformat = omitModuleDetails ? owner.objectRefFormatSansTypeAndModule : owner.objectRefFormatSansType;
                foreach (TextContent tc in objectRefViewModel.ReferenceTextContents(FSharpOption<ObjectReferenceFormat>.Some(objformat)))
                {
                    if (tc is TextContent.UI ui)
                    {
                        container.Inlines.Add(ui.item);
                        continue;
                    }

                    TextContent.Inline inline = (TextContent.Inline)tc;
                    container.Inlines.Add(inline.item);
                }

                yield return TextContent.NewUI(container);
            }
            else
            {
                string reference = Vallavan.Syntax.ReferenceExtensions.GetValue(objectRef.Reference);
                // Example: rawTypeName "Record" and reference text "Customer" give the Run text
                // "Record Customer".
                Run run = new Run(rawTypeName + " " + reference);
                DeclarationReferenceViewModel x = new DeclarationReferenceViewModel(owner.context.fgd, declRef, null);
                // The Run is adorned with typesig as its link, and the owner's LeftClickToNavigate
                // setting decides how a left click behaves.
                x.Adorn(run, typesig, FSharpOption<bool>.Some(owner.objectViewSettings.LeftClickToNavigate));
                yield return TextContent.NewInline(run);
            }
        }

        /// <summary>
        /// Yields the gxv pieces for typeName and then " (...)". The full literal is shown only in
        /// the tooltip of the "..." Run.
        /// </summary>
        internal static IEnumerable<TextContent> ElidedLiteralContents(TypeDefinitionViewModel owner, string typeName, string literal)
        {
            foreach (TextContent typeContent in Container.gxv(owner, typeName, false))
            {
                yield return typeContent;
            }

            yield return Container.gxs(owner, " (");
            Run run = new Run("...");
            run.ToolTip = new TextBlock(new Run(literal));
            yield return TextContent.NewInline(run);
            yield return Container.gxs(owner, ")");
        }

        /// <summary>
        /// Yields the gxv pieces for the fixed name SecurityFiltering, then the filter text in
        /// parentheses as a plain Run.
        /// </summary>
        internal static IEnumerable<TextContent> LegacyFilteringContents(TypeDefinitionViewModel owner, SecurityFiltering sf)
        {
            string filter = sf.Item;
            foreach (TextContent typeContent in Container.gxv(owner, "SecurityFiltering", false))
            {
                yield return typeContent;
            }

            yield return Container.gxs(owner, "(");
            yield return TextContent.NewInline(new Run(filter));
            yield return Container.gxs(owner, ")");
        }

        /// <summary>
        /// Fold step for a comma-separated list. An empty accumulator takes the gya text alone;
        /// otherwise that text is appended after ", ". Example: "" then a gives "a", then b gives
        /// "a, b". A null str is not equal to "", so it yields ", " followed by the gya text.
        /// </summary>
        internal static string JoinDisplayText(string str, IdentifierEqualsString ies)
        {
            if (string.Equals(str, ""))
            {
                return Container.gya(ies);
            }

            return str + ", " + Container.gya(ies);
        }
    }
}
