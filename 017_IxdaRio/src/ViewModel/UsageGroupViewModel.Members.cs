/*
 * Builds a usage group from one usage and the declaration path leading to it, computing the usage
 * object's text and the dotted path text once in the constructor, and renders each declaration of
 * a path as rich text.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    public sealed partial class UsageGroupViewModel
    {
        public UsageGroupViewModel(IAppWorkspace context, UsageViewModel content, ImmutableArray<SemanticAnalysis.DeclarationReference> declarationPath, Dictionary<string, UIElement> cache)
        {
            this.context = context;
            this.content = content;
            this.declarationPath = declarationPath;
            this.cache = cache;
            // The object reference comes from the usage's link, and its string form is stored
            // beside it.
            this.usageObject = content.Link.ObjectReference;
            this.usageObjectString = this.usageObject.ToString();
            // Display names are joined with dots, so a path of declarations A then B gives "A.B";
            // an empty path gives an empty string.
            this.declarationPathString = string.Join(".", declarationPath.Select(d => d.DisplayName(context.SymbolIndex)));
        }

        /// <summary>
        /// The text of one declaration of the path: its syntax type in gray, then its name.
        /// </summary>
        internal static IEnumerable<Inline> inlines(UsageGroupViewModel @this, SemanticAnalysis.DeclarationReference declaration)
        {
            yield return new Run(declaration.SyntaxType + " ") { Foreground = System.Windows.Media.Brushes.Gray };
            yield return new Run(declaration.DisplayName(@this.context.SymbolIndex));
        }
    }
}
