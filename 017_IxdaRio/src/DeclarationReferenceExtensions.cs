/*
 * Connects declaration references to WPF text runs and builds the tooltip content shown for them.
 * AttachToRun gives a run a tooltip whose content is built lazily through the workspace's
 * GetToolTip. For a resolvable reference whose navigation is not switched off, it also sets a hand
 * cursor and a click handler that navigates through the workspace navigator. CreateToolTip stacks
 * several blocks in a vertical panel, each separated by an empty line: a syntax-type header, a
 * name and type signature, and optionally a documentation link, a hint about a secondary
 * reference, and a module descriptor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Graph;
using IxdaRio.ViewModel;
using Vallavan.Semantics;

namespace IxdaRio {
    public static class DeclarationReferenceExtensions {
        /// <summary>
        /// The target link is resolved through the symbol index at click time, not when the handler
        /// is attached. The target is loaded if needed, failures are reported in a dialog, and
        /// sourceLink is passed on unchanged.
        /// </summary>
        private static void GoToDeclaration(SemanticAnalysis.DeclarationReference declRef, FSharpOption<SemanticAnalysis.Link> sourceLink, IAppWorkspace context) {
            context.Navigator.GoTo(new NavigatorOptions(declRef.Link(context.SymbolIndex), sourceLink, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        }

        public static void AttachToRun(this SemanticAnalysis.DeclarationReference @this, IAppWorkspace context, Run run, FSharpOption<SemanticAnalysis.Link> sourceLink = null, FSharpOption<SemanticAnalysis.DeclarationReference> secondaryDeclRef = null, FSharpOption<bool> navigate = null) {
            // The Lazy calls GetToolTip only on the first read of its Value and reuses that result
            // afterwards, so runs whose tooltip is never read never build one.
            Lazy<object> toolTip = new Lazy<object>(() => context.GetToolTip(@this, secondaryDeclRef));
            run.ToolTip = new LazyViewModel(toolTip);
            // A null navigate is F# None and leaves navigation on; only Some(false) turns it off.
            // For example, None or Some(true) with a resolvable reference gives a clickable run.
            bool navigationDisabled = navigate != null && !navigate.Value;
            if (@this.IsResolvable && !navigationDisabled) {
                run.Cursor = Cursors.Hand;
                // The handler captures this reference, sourceLink and context, so every click
                // repeats the lookup in GoToDeclaration.
                run.MouseLeftButtonUp += (sender, args) => GoToDeclaration(@this, sourceLink, context);
            }
        }

        /// <summary>The compiled name of <see cref="AttachToRun"/>, under which the outline rows call it.</summary>
        public static void iaj(SemanticAnalysis.DeclarationReference @this, IAppWorkspace context, Run run, FSharpOption<SemanticAnalysis.Link> sourceLink, FSharpOption<SemanticAnalysis.DeclarationReference> secondaryDeclRef, FSharpOption<bool> navigate) =>
            AttachToRun(@this, context, run, sourceLink, secondaryDeclRef, navigate);

        public static UIElement CreateToolTip(this SemanticAnalysis.DeclarationReference @this, IAppWorkspace context, FSharpOption<SemanticAnalysis.DeclarationReference> secondaryDeclRef = null) {
            StackPanel panel = new StackPanel();
            // Object references get an empty name, and at the arrow check below that empty name
            // also drops the arrow.
            string displayName = @this.IsObjectRef ? "" : @this.DisplayName(context.SymbolIndex);
            string syntaxType = @this.SyntaxType;
            string documentationLink = @this.DocumentationLink;
            var typeDefinition = @this.TryGetTypeDefinition;

            // Each spacer is a separate TextBlock because a WPF element can have only one parent
            // panel; documentationSpacer is used only when a link exists.
            TextBlock documentationSpacer = new TextBlock(new Run(""));
            TextBlock headerSpacer = new TextBlock(new Run(""));
            TextBlock header = new TextBlock(new Run(syntaxType));
            header.Foreground = context.Application.CodeStyle.declarationIdForeground;
            header.FontWeight = FontWeights.DemiBold;

            TextBlock signature = new TextBlock();
            signature.Inlines.Add(new Run(displayName));
            // A null typeDefinition is F# None, and then the signature holds the display name
            // alone.
            if (typeDefinition != null) {
                string typeName = Vallavan.Services.ModelContextProtocol.Data.McpDeclarationText.declaredType(typeDefinition.Value);
                Run arrow = new Run(" → ");
                arrow.Foreground = Brushes.Black;
                arrow.FontWeight = FontWeights.Bold;
                // For example, the name "Customer" with declared type "Record" shows "Customer →
                // Record", while an object reference shows just "Record".
                if (!string.Equals(displayName, "")) {
                    signature.Inlines.Add(arrow);
                }
                signature.Inlines.Add(new Run(typeName));
            }

            panel.Children.Add(header);
            panel.Children.Add(headerSpacer);
            panel.Children.Add(signature);

            // The Hyperlink shows the link text only; this method sets no NavigateUri or click
            // handler on it.
            if (documentationLink != null) {
                panel.Children.Add(documentationSpacer);
                Hyperlink link = new Hyperlink(new Run(documentationLink));
                panel.Children.Add(new TextBlock(link));
            }

            if (secondaryDeclRef != null) {
                SemanticAnalysis.DeclarationReference secondary = secondaryDeclRef.Value;
                // A resolvable secondary reference gets a navigation hint chosen by its union
                // case, with a generic hint for any other case.
                if (secondary.IsResolvable) {
                    string hint;
                    switch (secondary.Tag) {
                        case SemanticAnalysis.DeclarationReference.Tags.KeyDeclarationReference:
                            hint = "A matching key was found. Use context menu on SETCURRENTKEY to navigate to the key.";
                            break;
                        case SemanticAnalysis.DeclarationReference.Tags.TriggerDeclarationReference:
                            hint = "Trigger code is available. Use context menu to navigate to trigger.";
                            break;
                        default:
                            hint = "Use context menu for navigation options.";
                            break;
                    }
                    panel.Children.Add(new TextBlock(new Run("")));
                    panel.Children.Add(new TextBlock(new Run(hint)));
                } else {
                    // Only the unresolvable case names what failed; any other unresolvable shape
                    // shows an empty line.
                    string message = secondary is SemanticAnalysis.DeclarationReference.UnresolvableReference unresolvable
                        ? "'" + unresolvable.Item1.Name + "' cannot be resolved."
                        : "";
                    panel.Children.Add(new TextBlock(new Run("")));
                    panel.Children.Add(new TextBlock(new Run(message)));
                }
            }

            // The module line appears only when the reference has a module id and the symbol index
            // yields a descriptor for it; if either is None, the block is omitted.
            FSharpOption<Guid> moduleId = @this.TryGetModuleId;
            FSharpOption<string> moduleDescriptor = moduleId != null
                ? ObjectReferenceFormatting.TryModuleDescriptor(moduleId.Value, context.SymbolIndex)
                : null;
            if (moduleDescriptor != null) {
                panel.Children.Add(new TextBlock(new Run("")));
                panel.Children.Add(new TextBlock(new Run(moduleDescriptor.Value)));
            }
            return panel;
        }
    }
}
