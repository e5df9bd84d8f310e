using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.FileSystem;
using Vallavan.Graph;
using Vallavan.License;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using ICommand = System.Windows.Input.ICommand;
namespace IxdaRio.ViewModel;

/// <summary>
/// Class ObjectReferenceViewModel.
/// </summary>
/// <seealso cref="IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel" />
[Serializable]
public partial class ObjectReferenceViewModel : TreeNodeViewModel
{
    internal FSharpOption<SourceLocation> sourceLocationOpt;
    internal QualifiableObjectReference qualifiableObjectRef;
    internal string name;
    internal ModuleDefinitionViewModel moduleDefinition;
    internal IAppWorkspace context;
    internal CompilationUnitViewModel compilationUnit;
    internal ILogger logger;
    internal XamlResources xamlResources;
    internal Lazy<QualifiableObjectReference> idBiasedReference;
    internal bool isBookmarked;
    internal string diagnosticText;
    internal bool hasSelectedCodeLines;
    internal Lazy<FSharpOption<DeclarationReference>> declarationReference;
    internal Lazy<QualifiedObjectReference> qualifiedObjectRef;
    internal Lazy<int> objectTopologicalSortOrder;
    internal LazyViewModel toolTipUI;

    /// <summary>
    /// For subclasses that have no constructor of their own yet; they must fill the fields before
    /// the reference is used.
    /// </summary>
    protected ObjectReferenceViewModel()
    {
    }

    public ObjectReferenceViewModel(IAppWorkspace context, QualifiableObjectReference qualifiableObjectRef, string name, CompilationUnitViewModel compilationUnit, ModuleDefinitionViewModel moduleDefinition, FSharpOption<SourceLocation> sourceLocationOpt)
    {
        this.context = context;
        this.qualifiableObjectRef = qualifiableObjectRef;
        this.name = name;
        this.compilationUnit = compilationUnit;
        this.moduleDefinition = moduleDefinition;
        this.sourceLocationOpt = sourceLocationOpt;
        this.logger = context.Application.Logger;
        this.xamlResources = context.Application.XamlResources;
        this.idBiasedReference = new Lazy<QualifiableObjectReference>(() => context.SymbolIndex.ConvertExactlyOneOrInput(qualifiableObjectRef, ReferenceBias.Id));
        // Without a module the object is looked up in the index; it must be found exactly once.
        this.qualifiedObjectRef = new Lazy<QualifiedObjectReference>(() =>
        {
            if (qualifiableObjectRef.Module.IsSome)
                return new QualifiedObjectReference(qualifiableObjectRef.Module.Value, qualifiableObjectRef.Object);
            var node = context.SymbolIndex.TryExactlyOneObjectNode(qualifiableObjectRef);
            if (node == null)
                throw new InvalidOperationException($"Object reference {qualifiableObjectRef} does not resolve to exactly one object.");
            return node.Value.QualifiedNameReference;
        });
        this.objectTopologicalSortOrder = new Lazy<int>(() => context.SymbolIndex.TopologicalSortOrder(this.qualifiedObjectRef.Value.Module, Vallavan.Index.TopologicalDirection.TopDown));
        this.declarationReference = new Lazy<FSharpOption<DeclarationReference>>(() =>
            qualifiableObjectRef.Module.IsSome || context.SymbolIndex.TryExactlyOneObjectNode(qualifiableObjectRef) != null
                ? FSharpOption<DeclarationReference>.Some(DeclarationReference.NewObjectReference(this.qualifiedObjectRef.Value))
                : null);
        this.toolTipUI = new LazyViewModel(new Lazy<object>(() =>
            this.declarationReference.Value is { } declRef ? context.GetToolTip(declRef.Value, null) : (object)name));
    }

    #region 1. Creation and initialization logic

    /// <summary>
    /// Gets the dynamic tool tip that displays diagnostic information about this object.
    /// </summary>
    /// <value>The tool tip.</value>
    public LazyViewModel ToolTipUI
    {
        get
        {
            return this.toolTipUI;
        }
    }

    /// <summary>
    /// Creates a copy of this view model with the given source location.
    /// </summary>
    /// <param name="sourceLocation">The source location.</param>
    /// <returns>ObjectReferenceViewModel.</returns>
    public ObjectReferenceViewModel WithSourceLocation(SourceLocation sourceLocation)
    {
        // Returns a new instance and leaves this one unchanged. The new instance shares context,
        // reference, name, compilation unit and module, and only the new instance gets the
        // location. GotoLineInVSCodeCommand is enabled only when that location is present.
        return new ObjectReferenceViewModel(context, qualifiableObjectRef, name, compilationUnit, moduleDefinition, FSharpOption<SourceLocation>.Some(sourceLocation));
    }
    #endregion

    #region 2. The reference
    /// <summary>
    /// Gets the identifier reference.
    /// </summary>
    /// <value>The identifier reference.</value>
    public object IdReference
    {
        get
        {
            return this.idBiasedReference.Value;
        }
    }

    /// <summary>Gets the name reference.</summary>
    /// <value>The name reference.</value>
    public object NameReference
    {
        get
        {
            var nameReferenceOpt = this.context.SymbolIndex.TryExactlyOneNameReference(this.qualifiedObjectRef.Value);
            // An absent name reference comes back as a null FSharpOption (None). It is widened to
            // an option of object so that binding sees either the reference value or null.
            var referenceOpt = nameReferenceOpt != null ? FSharpOption<object>.Some(nameReferenceOpt.Value) : null;
            if (referenceOpt == null)
            {
                return null;
            }
            return referenceOpt.Value;
        }
    }

    /// <summary>Gets the object reference.</summary>
    /// <param name="bias">The bias.</param>
    /// <returns>QualifiableObjectReference.</returns>
    public QualifiableObjectReference GetObjectReference(ReferenceBias bias)
    {
        return this.context.SymbolIndex.ConvertExactlyOneOrInput(this.qualifiableObjectRef, bias);
    }

    /// <summary>Tries the convert exactly one.</summary>
    /// <param name="bias">The bias.</param>
    /// <returns>FSharpOption&lt;QualifiedObjectReference&gt;.</returns>
    public FSharpOption<QualifiedObjectReference> TryConvertExactlyOne(ReferenceBias bias)
    {
        var symbolIndex = this.context.SymbolIndex;
        var reference = this.qualifiedObjectRef.Value;
        // Tag 1 selects name-biased lookup. Every other bias tag falls through to id-biased
        // lookup, so adding a new ReferenceBias case silently behaves as id.
        if (bias.Tag == 1)
        {
            return symbolIndex.TryExactlyOneNameReference(reference);
        }
        else
        {
            return symbolIndex.TryExactlyOneIdReference(reference);
        }
    }
    /// <summary>
    /// Gets the hosting module.
    /// </summary>
    /// <value>The module view.</value>
    public ModuleDefinitionViewModel Module
    {
        get
        {
            return this.moduleDefinition;
        }
    }
    /// <summary>
    /// Gets the hosting compilation unit, if any.
    /// </summary>
    /// <value>The compilation unit.</value>
    public CompilationUnitViewModel CompilationUnit
    {
        get
        {
            return this.compilationUnit;
        }
    }
    /// <summary>
    /// Gets object type.
    /// </summary>
    /// <value>The object type.</value>
    public ObjectTypeViewModel ObjectTypeView
    {
        get
        {
            var objectRef = this.qualifiableObjectRef.Object;
            var objectType = objectRef.Type;
            return ObjectTypeViewModel.Lookup(objectType);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is symbol source.
    /// </summary>
    /// <value><c>true</c> if this instance is symbol source; otherwise, <c>false</c>.</value>
    public bool IsSymbolSource
    {
        get
        {
            if (this.compilationUnit == null)
            {
                return false;
            }
            return this.compilationUnit.IsSymbolSource;
        }
    }
    /// <summary>
    /// Gets the compilation unit path.
    /// </summary>
    /// <value>The compilation unit path.</value>
    public string CompilationUnitPath
    {
        get
        {
            if (this.compilationUnit == null)
            {
                return "Unknown";
            }
            var unit = this.compilationUnit;
            var path = unit.cuf.Filestamp.Path;
            return path.Name;
        }
    }
    /// <summary>
    /// Gets the type.
    /// </summary>
    /// <value>The type.</value>
    public string Type
    {
        get
        {
            ObjectReference objectRef;
            var idReference = this.idBiasedReference.Value;
            objectRef = idReference.Object;
            return objectRef.TypeName;
        }
    }
    /// <summary>
    /// Gets the object type.
    /// </summary>
    /// <value>The object type.</value>
    public ObjectType ObjectType
    {
        get
        {
            var objectRef = this.qualifiableObjectRef.Object;
            return objectRef.Type;
        }
    }
    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public Int32 Id
    {
        get
        {
            Reference reference;
            ObjectReference objectRef;
            var idReference = this.idBiasedReference.Value;
            objectRef = idReference.Object;
            reference = objectRef.Reference;
            // Only Tag 0 carries a numeric id. Any other reference kind reports -1, so callers
            // must treat -1 as "no id" rather than a real identifier.
            if (reference.Tag == 0)
            {
                return ((Reference.IdReference)reference).Item;
            }
            return -1;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has identifier.
    /// </summary>
    /// <value><c>true</c> if this instance has identifier; otherwise, <c>false</c>.</value>
    public Boolean HasId
    {
        get
        {
            Reference reference;
            ObjectReference objectRef;
            var idReference = this.idBiasedReference.Value;
            objectRef = idReference.Object;
            reference = objectRef.Reference;
            // This is true for every tag except 1, so it need not agree with Id. A tag other than
            // 0 and 1 gives HasId true while Id returns -1.
            return !(reference.Tag == 1);
        }
    }
    /// <summary>
    /// Gets a value indicating whether this instance has name.
    /// </summary>
    /// <value><c>true</c> if this instance has name; otherwise, <c>false</c>.</value>
    public Boolean HasName
    {
        get
        {
            return !string.IsNullOrWhiteSpace(this.name);
        }
    }
    /// <summary>
    /// Gets the topological sort order of this object.
    /// </summary>
    /// <value>The order.</value>
    public Int32 TopologicalSortOrder
    {
        get
        {
            return this.objectTopologicalSortOrder.Value;
        }
    }

    /// <summary>
    /// Gets the owning module identifier.
    /// </summary>
    /// <value>The module identifier.</value>
    public Guid ModuleId
    {
        get
        {
            return this.moduleDefinition.Id;
        }
    }

    /// <summary>
    /// Gets the name of the module name group.
    /// </summary>
    /// <value>The name of the module name group.</value>
    public string ModuleNameGroup
    {
        get
        {
            var moduleName = this.ModuleName;
            if (this.IsSymbolSource)
            {
                // Appends a marker to group symbol-source modules apart, for example "Sales"
                // becomes "Sales ＊". Non-source modules keep the bare name, so the two appear as
                // separate groups.
                var print = new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("%s ＊");
                FSharpFunc<string, string> formatter = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(print);
                return formatter.Invoke(moduleName);
            }
            else
            {
                return moduleName;
            }
        }
    }

    /// <summary>
    /// Gets the module sort order.
    /// </summary>
    /// <value>The module sort order.</value>
    public Int32 ModuleSortOrder
    {
        get
        {
            // With no hosting module the order is -1, which sorts such references before any
            // module with a real order.
            if (this.moduleDefinition == null)
            {
                return -1;
            }
            else
            {
                return this.context.SymbolIndex.TopologicalSortOrder(this.moduleDefinition.Id, null);
            }
        }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
        get
        {
            return this.name;
        }
    }

    /// <summary>
    /// Gets the name of the explorer.
    /// </summary>
    /// <value>The name of the explorer.</value>
    public string ExplorerName
    {
        get
        {
            return this.Name;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is bookmarked.
    /// </summary>
    /// <value><c>true</c> if this instance is bookmarked; otherwise, <c>false</c>.</value>
    public bool IsBookmarked
    {
        get
        {
            return this.isBookmarked;
        }
        set
        {
            this.Set<bool>(ref this.isBookmarked, value, "IsBookmarked");
        }
    }
    /// <summary>
    /// Gets the index by type.
    /// </summary>
    /// <value>The type index.</value>
    public string TypeIndex
    {
        get
        {
            return this.Type;
        }
    }
    /// <summary>
    /// Gets the type sort order.
    /// </summary>
    /// <value>The type sort order.</value>
    public Int32 TypeSortOrder
    {
        get
        {
            var objectRef = this.qualifiableObjectRef.Object;
            return ObjectTypeExtensions.GetSortOrder(objectRef.Type);
        }
    }
    /// <summary>
    /// Gets the name index.
    /// </summary>
    /// <value>The name index.</value>
    public char NameIndex
    {
        get
        {
            char ch;
            if (this.name == null)
            {
                ch = ' ';
            }
            else
            {
                if (this.name.Length == 0)
                {
                    ch = ' ';
                }
                else
                {
                    // Takes the first character for alphabetic indexing. Null and empty names both
                    // map to a space so every row gets a key.
                    var characters = global::System.Linq.Enumerable.ToArray<char>(this.name);
                    ch = characters[0];
                }
            }
            return ch;
        }
    }

    /// <summary>Gets the full format.</summary>
    /// <value>The full format.</value>
    public string FullFormat
    {
        get
        {
            return this.context.SymbolIndex.FormatObjectReference(this.qualifiableObjectRef, ObjectReferenceFormat.Full);
        }
    }

    /// <summary>Gets the short format.</summary>
    /// <value>The short format.</value>
    public string ShortFormat
    {
        get
        {
            return this.context.SymbolIndex.FormatObjectReference(this.qualifiableObjectRef, ObjectReferenceFormat.Short);
        }
    }

    /// <summary>Gets the reference format.</summary>
    /// <value>The reference format.</value>
    public string ReferenceFormat
    {
        get
        {
            return this.context.SymbolIndex.FormatObjectReference(this.qualifiableObjectRef, ObjectReferenceFormat.Weak);
        }
    }
    /// <summary>Navigates to the referenced object.</summary>
    /// <param name="reloadPolicy">The reload policy.</param>
    /// <param name="sourceLink">The source link.</param>
    public void Dereference(ReloadPolicy reloadPolicy, [OptionalArgument] FSharpOption<Link> sourceLink)
    {
        // TryExactlyOne yields None both when nothing matches and when several qualified matches
        // exist. In either case navigation is skipped without any message to the user.
        var qualifiedReferenceOpt =
            SeqModule.TryExactlyOne(
              this.context.SymbolIndex.FindQualified(this.qualifiableObjectRef)
            );
        if (qualifiedReferenceOpt == null)
        {
            return;
        }
        var qualifiedObjectReference = qualifiedReferenceOpt.Value;
        var navigatorOptions =
          new NavigatorOptions(
            Link.NewExternalObjectLink(
              qualifiedObjectReference,
              FSharpValueOption<ObjectUsageMetadata>.ValueNone
            ),
            sourceLink,
            reloadPolicy,
            NavigationErrorPolicy.Dialog
          );
        // Navigation errors are surfaced through a dialog, as set by NavigationErrorPolicy.Dialog
        // above.
        this.context.Navigator.GoTo(navigatorOptions);
    }

    /// <summary>
    /// Gets a value indicating whether this instance is available.
    /// </summary>
    /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
    public Boolean IsAvailable
    {
        get
        {
            return this.context.SymbolIndex.ContainsObjectNode(this.qualifiableObjectRef);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is parsed ok.
    /// </summary>
    /// <value><c>true</c> if this instance is parsed ok; otherwise, <c>false</c>.</value>
    public bool IsParsedOk
    {
        get
        {
            // ExactlyOneObjectNode is only reached after the containment check, so a missing
            // object reports "not parsed" instead of failing the lookup.
            if (this.IsAvailable)
            {
                var objectNode =
                  this.context.SymbolIndex.ExactlyOneObjectNode(this.qualifiableObjectRef);
                return !objectNode.ParseError;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has graph syntax translation error.
    /// </summary>
    /// <value><c>true</c> if this instance has graph syntax translation error; otherwise, <c>false</c>.</value>
    public bool HasGraphSyntaxTranslationError
    {
        get
        {
            // The same single-match rule as Dereference applies. An ambiguous or missing qualified
            // reference reports no error instead of failing.
            var qualifiedReferenceOpt =
                SeqModule.TryExactlyOne(
                  this.context.SymbolIndex.FindQualified(this.qualifiableObjectRef)
                );
            if (qualifiedReferenceOpt == null)
            {
                return false;
            }
            var qualifiedObjectReference = qualifiedReferenceOpt.Value;
            var graphServiceOpt = this.context.GraphService;
            // Without a graph service there is nothing to query, so the answer is "no error".
            if (graphServiceOpt == null)
            {
                return false;
            }
            var codeGraphService = graphServiceOpt.Value;
            var errorOpt =
              this.LastTranslationErrorOpt(
                codeGraphService,
                qualifiedObjectReference
              );
            return errorOpt != null;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has graph name resolution translation error.
    /// </summary>
    /// <value><c>true</c> if this instance has graph name resolution translation error; otherwise, <c>false</c>.</value>
    public bool HasGraphNameResolutionTranslationError
    {
        get
        {
            var qualifiedReferenceOpt =
                SeqModule.TryExactlyOne(
                  this.context.SymbolIndex.FindQualified(this.qualifiableObjectRef)
                );
            if (qualifiedReferenceOpt == null)
            {
                return false;
            }
            var qualifiedObjectReference = qualifiedReferenceOpt.Value;
            var graphServiceOpt = this.context.GraphService;
            if (graphServiceOpt == null)
            {
                return false;
            }
            var codeGraphService = graphServiceOpt.Value;
            var errorOpt =
              this.LastGraphNameResolutionTranslationErrorOpt(
                codeGraphService,
                qualifiedObjectReference
              );
            return errorOpt != null;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has graph translation error.
    /// </summary>
    /// <value><c>true</c> if this instance has graph translation error; otherwise, <c>false</c>.</value>
    public bool HasGraphTranslationError
    {
        get
        {
            // Short-circuits, so the name-resolution lookup runs only when there is no syntax
            // translation error.
            if (this.HasGraphSyntaxTranslationError)
            {
                return true;
            }
            else
            {
                return this.HasGraphNameResolutionTranslationError;
            }
        }
    }

    public FSharpOption<Link> TryGetLink()
    {
        // This builds the link from the reference itself without consulting the symbol index,
        // unlike Dereference. A link can therefore exist for an object the index does not contain.
        var qualifiedReferenceOpt = this.qualifiableObjectRef.Module.IsSome
            ? FSharpOption<QualifiedObjectReference>.Some(new QualifiedObjectReference(this.qualifiableObjectRef.Module.Value, this.qualifiableObjectRef.Object))
            : null;
        if (qualifiedReferenceOpt == null)
        {
            return null;
        }
        var qualifiedObjectReference = qualifiedReferenceOpt.Value;
        return FSharpOption<Link>.Some(
          Link.NewExternalObjectLink(
            qualifiedObjectReference,
            FSharpValueOption<ObjectUsageMetadata>.ValueNone
          )
        );
    }

    /// <summary>
    /// Gets the identifier status color.
    /// </summary>
    /// <value>The identifier status color.</value>
    public SolidColorBrush IdStatusColor
    {
        get
        {
            bool isUnavailable;
            var idReference = this.idBiasedReference.Value;
            // Unsupported object types count as unavailable, so they show orange even if the index
            // holds a node for them.
            if (Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(idReference.Object))
            {
                isUnavailable = !this.IsAvailable;
            }
            else
            {
                isUnavailable = true;
            }
            if (isUnavailable)
            {
                return Brushes.Orange;
            }
            else if (this.IsParsedOk)
            {
                // A new light-grey brush is made on each read. It is frozen so it is immutable and
                // can be shared across threads like the built-in Brushes.
                var brush = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                brush.Freeze();
                return brush;
            }
            else
            {
                return Brushes.Crimson;
            }
        }
    }

    /// <summary>
    /// Gets the status color.
    /// </summary>
    /// <value>The status color.</value>
    public SolidColorBrush StatusColor
    {
        get
        {
            // Colour rules: supported and parsed gives black, supported with a parse error gives
            // crimson, and missing or unsupported gives dark grey.
            if (Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(this.qualifiableObjectRef.Object))
            {
                if (this.IsAvailable)
                {
                    if (this.IsParsedOk)
                    {
                        return Brushes.Black;
                    }
                    else
                    {
                        return Brushes.Crimson;
                    }
                }
                else
                {
                    return Brushes.DarkGray;
                }
            }
            else
            {
                return Brushes.DarkGray;
            }
        }
    }

    /// <summary>
    /// Gets the simple status text.
    /// </summary>
    /// <value>The simple status text.</value>
    public string SimpleStatusText
    {
        get
        {
            if (Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(this.qualifiableObjectRef.Object))
            {
                // The order matters. IsParsedOk is false both for missing objects and for parse
                // errors, so availability is checked second to tell them apart. A parsed object
                // gives null, meaning no status to show.
                if (this.IsParsedOk)
                {
                    return null;
                }
                else if (this.IsAvailable)
                {
                    return "Parse error";
                }
                else
                {
                    return "Object not found";
                }
            }
            else
            {
                return "Unsupported object type (can only show raw source text)";
            }
        }
    }

    /// <summary>
    /// Gets the status text.
    /// </summary>
    /// <value>The status text.</value>
    public string StatusText
    {
        get
        {
            if (Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(this.qualifiableObjectRef.Object))
            {
                if (this.IsParsedOk)
                {
                    return "Parsed OK";
                }
                else if (this.context.SymbolIndex.ContainsObjectNode(this.qualifiableObjectRef))
                {
                    return "Parse Error";
                }
                else
                {
                    return "Object not found";
                }
            }
            else
            {
                return "Unsupported object type (can only show raw source text)";
            }
        }
    }

    /// <summary>
    /// Gets the diagnostic text.
    /// </summary>
    /// <value>The diagnostic text.</value>
    public string DiagnosticText
    {
        get
        {
            // Fills the cached text on first use. Both DiagnosticText and DiagnosticToolTipLabel
            // go through this and return the same string.
            this.lazyDiagnostics();
            return this.diagnosticText;
        }
    }

    /// <summary>
    /// Gets the color of the diagnostic text.
    /// </summary>
    /// <value>The color of the diagnostic text.</value>
    public SolidColorBrush DiagnosticTextColor
    {
        get
        {
            return Brushes.Crimson;
        }
    }

    /// <summary>
    /// Gets the diagnostic tool tip label.
    /// </summary>
    /// <value>The diagnostic tool tip label.</value>
    public string DiagnosticToolTipLabel
    {
        get
        {
            this.lazyDiagnostics();
            return this.diagnosticText;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is selection enabled.
    /// </summary>
    /// <value><c>true</c> if this instance is selection enabled; otherwise, <c>false</c>.</value>
    public override bool IsSelectionEnabled
    {
        get
        {
            // Only objects present in the index can be selected, which keeps OnSelect from
            // navigating to something missing.
            return this.IsAvailable;
        }
    }

    /// <summary>
    /// Called when [select].
    /// </summary>
    public override void OnSelect()
    {
        // Selecting always navigates with ReloadPolicy.Reload and no source link.
        this.Dereference(ReloadPolicy.Reload, null);
    }
    /// <summary>
    /// Gets the explorer status color.
    /// </summary>
    /// <value>The color of the explorer status.</value>
    public SolidColorBrush ExplorerStatusColor
    {
        get
        {
            // Unlike StatusColor, availability is not checked separately here. A missing supported
            // object shows crimson, the same as a parse error.
            if (Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(this.qualifiableObjectRef.Object))
            {
                if (this.IsParsedOk)
                {
                    return Brushes.Green;
                }
                else
                {
                    return Brushes.Crimson;
                }
            }
            else
            {
                return Brushes.Gray;
            }
        }
    }
    /// <summary>
    /// References the text contents.
    /// </summary>
    /// <param name="format">The format.</param>
    /// <returns>IEnumerable&lt;TextContent&gt;.</returns>
    public IEnumerable<TextContent> ReferenceTextContents([OptionalArgument] FSharpOption<ObjectReferenceFormat> format)
    {
        return this.referenceTextContentsSeq(format);
    }

    /// <summary>
    /// Attempts the add navigation to.
    /// </summary>
    /// <param name="ui">The ui.</param>
    /// <param name="sourceLink">The source link.</param>
    /// <returns><c>true</c> if a declaration was found and navigation was added, <c>false</c> otherwise.</returns>
    public bool TryAddNavigationTo(FrameworkElement ui, [OptionalArgument] FSharpOption<Link> sourceLink)
    {
        // The declaration is resolved once through the lazy and reused. With no declaration the
        // element gets neither the hand cursor nor a handler.
        var declarationOpt = this.declarationReference.Value;
        if (declarationOpt == null)
        {
            return false;
        }
        var declaration = declarationOpt.Value;
        ui.Cursor = Cursors.Hand;
        this.addNavigationHandler(ui, sourceLink, declaration);
        return true;
    }

    /// <summary>Tries the add context menu.</summary>
    /// <param name="ui">The ui.</param>
    /// <returns><c>true</c> if the context menu resource was found, <c>false</c> otherwise.</returns>
    public bool TryAddContextMenuTo(FrameworkElement ui)
    {
        // When the resource is missing the element is left untouched, including its DataContext.
        var contextMenuOpt = this.xamlResources.loader.TryGetResource<ContextMenu>("ObjectReferenceContextMenu");
        if (contextMenuOpt == null)
        {
            return false;
        }
        var ctx_menu = contextMenuOpt.Value;
        // The menu's commands bind against this view model, so DataContext must be set along with
        // the menu.
        ui.DataContext = this;
        ui.ContextMenu = ctx_menu;
        return true;
    }

    public TextBlock ReferenceContainer(
      [OptionalArgument] FSharpOption<Link> sourceLink,
      [OptionalArgument] FSharpOption<bool> navigate
    )
    {
        var textBlock =
            new TextBlock()
            {
              ToolTip = this.ToolTipUI,
              VerticalAlignment = VerticalAlignment.Center
            };
        // Navigation defaults to on when the option is absent. It is skipped only when false is
        // passed explicitly.
        if (navigate == null || navigate.Value)
        {
            this.TryAddNavigationTo(textBlock, sourceLink);
        }
        // The menu is attached regardless of whether navigation could be added.
        this.TryAddContextMenuTo(textBlock);
        return textBlock;
    }
    /// <summary>
    /// Gets the tool tip label.
    /// </summary>
    /// <value>The tool tip label.</value>
    public string ToolTipLabel
    {
        get
        {
            string label;
            // Without a module the unqualified reference is formatted by the index. With a module
            // the lazily qualified reference is used instead.
            if (this.moduleDefinition == null)
            {
                label = this.context.SymbolIndex.FormatObjectReference(this.qualifiableObjectRef, ObjectReferenceFormat.Descriptor);
            }
            else
            {
                label = ObjectReferenceFormatting.Descriptor(this.qualifiedObjectRef.Value, this.context.SymbolIndex);
            }
            return label;
        }
    }

    /// <summary>
    /// Creates the search command.
    /// </summary>
    /// <param name="feature">The feature.</param>
    /// <returns>FeatureCommand.</returns>
    public FeatureCommand CreateSearchCommand(PrismFeature feature)
    {
        // A new command is built on every call, so a binding that reads FindUsagesCommand again
        // gets a new instance.
        return FeatureCommand.New(feature, null, null, null, null)
            .SetCondition<object>(this.searchCondition())
            .SetHandler<object>(this.searchHandler(feature));
    }
    /// <summary>
    /// Gets the find usages command.
    /// </summary>
    /// <value>The find usages command.</value>
    public FeatureCommand FindUsagesCommand
    {
        get
        {
            return this.CreateSearchCommand(PrismFeature.FindObjectUsages);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has selected code lines.
    /// </summary>
    /// <value><c>true</c> if this instance has selected code lines; otherwise, <c>false</c>.</value>
    public bool HasSelectedCodeLines
    {
        get
        {
            return this.hasSelectedCodeLines;
        }
        set
        {
            // Dependent notifications fire only when the value actually changed, so setting the
            // same value again does not refresh the command or the emphasis.
            if (this.SetAndThen<bool>(ref this.hasSelectedCodeLines, value, "HasSelectedCodeLines"))
            {
                this.OnPropertyChanged("ClearCodeLineSelectionsCommand");
                this.OnPropertyChanged("EmphasisColor");
                this.OnPropertyChanged("EmphasisFontWeight");
            }
        }
    }

    /// <summary>Gets the color of the emphasis.</summary>
    /// <value>The color of the emphasis.</value>
    public SolidColorBrush EmphasisColor
    {
        get
        {
            if (this.HasSelectedCodeLines)
            {
                return Brushes.LightGreen;
            }
            return null;
        }
    }

    /// <summary>
    /// Gets the font weight used for emphasis.
    /// </summary>
    /// <value>The emphasis font weight.</value>
    public FontWeight EmphasisFontWeight
    {
        get
        {
            if (this.HasSelectedCodeLines)
            {
                return FontWeights.Bold;
            }
            else
            {
                return FontWeights.Normal;
            }
        }
    }

    /// <summary>
    /// Gets the clear code line selections command.
    /// </summary>
    /// <value>The clear code line selections command.</value>
    public ICommand ClearCodeLineSelectionsCommand
    {
        get
        {
            // The command is rebuilt on each read. The HasSelectedCodeLines setter raises a change
            // for this property so bindings pick up a new instance.
            FSharpFunc<object, bool> canExecute = this.canClearCodeLineSelections();
            FSharpFunc<object, Unit> execute = this.clearCodeLineSelections();
            return new FuncCommand(canExecute, execute);
        }
    }
    /// <summary>
    /// Gets the find system function usages command.
    /// </summary>
    /// <value>The find system function usages command.</value>
    public FeatureCommand FindSystemFunctionUsagesCommand
    {
        get
        {
            // Runs modally, and the validator's status decides whether it may run.
            return FeatureCommand.New(
              PrismFeature.FindSystemFunctionObjectUsages,
              null,
              FSharpOption<FSharpFunc<object, Unit>>.Some(
                this.findSystemFunctionUsagesHandler()
              ),
              FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(
                this.findSystemFunctionUsagesValidator()
              ),
              FSharpOption<CommandModality>.Some(CommandModality.Modal)
            );
        }
    }

    /// <summary>Gets the copy diagnostic information to clipboard command.</summary>
    /// <value>The copy diagnostic information to clipboard command.</value>
    public ICommand CopyDiagnosticInfoToClipboardCommand
    {
        get
        {
            FSharpFunc<object, Unit> execute = this.copyDiagnosticInfoToClipboard();
            return FuncCommand.New(execute);
        }
    }

    /// <summary>
    /// Gets the copy object source code to clipboard command.
    /// </summary>
    /// <value>The copy object source code to clipboard command.</value>
    public FeatureCommand CopyObjectSourceCodeToClipboardCommand
    {
        get
        {
            // An async command. No modality is given, unlike the synchronous feature commands
            // here.
            return FeatureCommand.NewAsync(
              PrismFeature.CopyObjectSourceCodeToClipboard,
              null,
              FSharpOption<FSharpFunc<object, FSharpAsync<Unit>>>.Some(
                this.copyObjectSourceCodeToClipboardHandler()
              ),
              FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(
                this.copyObjectSourceCodeToClipboardValidator()
              ),
              null
            );
        }
    }

    /// <summary>
    /// Gets the open object source code in text editor command.
    /// </summary>
    /// <value>The open object source code in text editor command.</value>
    public FeatureCommand OpenObjectSourceCodeInTextEditorCommand
    {
        get
        {
            return FeatureCommand.NewAsync(
              PrismFeature.OpenObjectSourceCodeInTextEditor,
              null,
              FSharpOption<FSharpFunc<object, FSharpAsync<Unit>>>.Some(
                this.openObjectSourceCodeInTextEditorHandler()
              ),
              FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(
                this.openObjectSourceCodeInTextEditorValidator()
              ),
              null
            );
        }
    }

    /// <summary>
    /// Gets the goto object in VS code label.
    /// </summary>
    /// <value>The goto object in VS code label.</value>
    public string GotoObjectInVSCodeLabel
    {
        get
        {
            return "Go To Object Definition in Visual Studio Code";
        }
    }

    /// <summary>
    /// Gets the goto object in VS code command.
    /// </summary>
    /// <value>The goto object in VS code command.</value>
    public FeatureCommand GotoObjectInVSCodeCommand
    {
        get
        {
            if (this.qualifiableObjectRef.Module.IsNone)
            {
                return FeatureCommand.Disabled(
                  PrismFeature.GoToLineInVisualStudioCode,
                  null
                );
            }
            var sourceLocation =
              new SourceLocation(
                new QualifiedObjectReference(
                  this.qualifiableObjectRef.Module.Value,
                  this.qualifiableObjectRef.Object
                ),
                new Position(0, 0, 0, 0)
              );
            return CommonFeatureCommands.GotoLineInVSCodeCommand(
              this.context,
              sourceLocation
            );
        }
    }

    /// <summary>
    /// Gets the goto object line in VS code command.
    /// </summary>
    /// <value>The goto object line in VS code command.</value>
    public FeatureCommand GotoLineInVSCodeCommand
    {
        get
        {
            var sourceLocationOption = this.sourceLocationOpt;
            // Only instances made with a source location, for example through WithSourceLocation,
            // get a working command. Otherwise the feature is shown disabled.
            if (sourceLocationOption != null)
            {
                var srcLoc = sourceLocationOption.Value;
                return CommonFeatureCommands.GotoLineInVSCodeCommand(
                  this.context,
                  srcLoc
                );
            }
            else
            {
                return FeatureCommand.Disabled(
                  PrismFeature.GoToLineInVisualStudioCode,
                  null
                );
            }
        }
    }
    /// <summary>
    /// Gets the select module command.
    /// </summary>
    /// <value>The select module command.</value>
    public ICommand SelectModuleCommand
    {
        get
        {
            FSharpFunc<object, Unit> execute = this.selectModule();
            return FuncCommand.New(execute);
        }
    }
    /// <summary>
    /// Gets the explore table relations command.
    /// </summary>
    /// <value>The explore table relations command.</value>
    public FeatureCommand ExploreTableRelationsCommand
    {
        get
        {
            return FeatureCommand.New(
              PrismFeature.ExploreTableRelations,
              null,
              FSharpOption<FSharpFunc<object, Unit>>.Some(
                this.exploreTableRelationsHandler()
              ),
              FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(
                this.exploreTableRelationsValidator()
              ),
              FSharpOption<CommandModality>.Some(CommandModality.Modal)
            );
        }
    }

    /// <summary>Gets the navigate command.</summary>
    /// <value>The navigate command.</value>
    public ICommand NavigateCommand
    {
        get
        {
            return FuncCommand.New(
              this.navigate()
            );
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is developer mode.
    /// </summary>
    /// <value><c>true</c> if this instance is developer mode; otherwise, <c>false</c>.</value>
    public bool IsDeveloperMode
    {
        get
        {
            var activeProfile = this.context.Application.ActiveProfile;
            // This is true only when the active profile includes the developer feature.
            // SaveObjectAstCommand is gated on the same feature.
            return activeProfile.Features.Contains(PrismFeature.Developer);
        }
    }

    /// <summary>
    /// Gets the save object AST command.
    /// </summary>
    /// <value>The save object AST command.</value>
    public FeatureCommand SaveObjectAstCommand
    {
        get
        {
            return FeatureCommand.New(
              PrismFeature.Developer,
              null,
              FSharpOption<FSharpFunc<object, Unit>>.Some(
                this.saveObjectAst()
              ),
              null,
              null
            );
        }
    }
    #endregion
    #region 3. Diagnostic support

    internal void lazyDiagnostics()
    {
        // Caches on first call. If the exception message is null, the lookup repeats on every
        // read. The node lookup runs without an availability check, so callers should only ask for
        // diagnostics about objects that are present.
        if (this.diagnosticText == null)
        {
            var objectNode = this.context.SymbolIndex.ExactlyOneObjectNode(this.qualifiableObjectRef);
            var parseException = objectNode.ParseException;
            this.diagnosticText = parseException.Message;
        }
    }

    internal TextContent quote(string str)
    {
        // Colour and weight come from the application's current code style each time a quote is
        // built, so style changes apply to quotes made afterwards.
        var run =
          new Run(str)
          {
              Foreground = this.context.Application.CodeStyle.typeStyles.objectNameQuoteForeground,
              FontWeight = this.context.Application.CodeStyle.typeStyles.objectNameQuoteFontWeight
          };
        return TextContent.NewInline(run);
    }

    internal IEnumerable<TextContent> quoted(string str)
    {
        return this.quotedSeq(str);
    }
    #endregion
}
