using System.Linq;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    /// <summary>Where a declaration stands: the file of its object (if it has one) and its path of declarations in the object.</summary>
    public sealed record FileLocation(FilePath Container, string Path);

    public partial class DeclarationLinkViewModel2
    {
        /// <summary>The object of the found declaration.</summary>
        public QualifiedObjectReference ObjectReference => link.ObjectReference;

        /// <summary>The declaration found: the last one of the link's declaration path.</summary>
        DeclarationReference Declaration =>
            link is Link.ExternalReferenceLink external && !external.Item.DeclarationReferences.IsEmpty
                ? external.Item.DeclarationReferences.Last()
                : null;

        /// <summary>First grouping level of the results: the object.</summary>
        public string Group0 => ObjectReference.ToString();

        /// <summary>Second grouping level of the results: the kind of declaration.</summary>
        public string Group1 => DeclarationType;

        public string DeclaredIdentifier => Declaration?.Identifier.Name ?? "";

        public string DeclarationType => Declaration?.SyntaxType ?? link.Group;

        /// <summary>Local or global for a variable; empty for other declarations.</summary>
        public string Visibility =>
            Declaration is DeclarationReference.VariableDeclarationReference variable ? variable.Item2.ToString() : "";

        /// <summary>The object's source file (an empty path for objects of packages) and the declaration path.</summary>
        public FileLocation FileLocation
        {
            get
            {
                var units = ((IIndexedWorkspaceFileScope)context.Workspace).ObjectCompilationUnitMap;
                var file = units.TryGetValue(ObjectReference, out var unit) ? unit.Filestamp.Path : FilePath.Empty;
                var path = link is Link.ExternalReferenceLink external
                    ? string.Join(".", external.Item.DeclarationReferences.Select(d => d.Identifier.Name))
                    : "";
                return new FileLocation(file, path);
            }
        }

        public override string ToString() => $"{DeclarationType} {DeclaredIdentifier} ({ObjectReference})";

        /// <summary>Goes to the found declaration (the search window's rows open on a double click).</summary>
        public override void OnSelect() =>
            context.Navigator.GoTo(new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
    }
}
