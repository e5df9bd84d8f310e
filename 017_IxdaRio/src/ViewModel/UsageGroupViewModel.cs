/*
 * Represents one group in a usage tree: a usage object and the declaration path that leads to it,
 * wrapping a single UsageViewModel. Snapshot attaches that usage as the group's child. The text
 * columns are read from the symbol index on each access. The Level2 path element is built once per
 * object and path text and then kept in the cache dictionary. Selection and the selectable flag
 * are passed through to the wrapped usage.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using Vallavan.Semantics;
    using Vallavan.Syntax;
    using Vallavan.Workspace;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;

    [Serializable()]
    public sealed partial class UsageGroupViewModel : TreeNodeViewModel
    {
        internal ImmutableArray<SemanticAnalysis.DeclarationReference> declarationPath;
        internal IxdaRio.IAppWorkspace context;
        internal UsageViewModel content;
        /// <summary>
        /// Maps the key that Level2 builds to its finished element. This class only adds entries
        /// and never removes any.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, UIElement> cache;
        internal IxdaRio.XamlResources xamlResources;
        internal QualifiedObjectReference usageObject;
        internal string usageObjectString;
        internal string declarationPathString;
        
        /// <summary>
        /// Adds the wrapped usage as this node's child; nothing else in this class attaches it.
        /// </summary>
        public void Snapshot()
        {
            this.AddChild(this.content);
            return;
        }
        
        public IxdaRio.IAppWorkspace Context
        {
            get
            {
                return this.context;
            }
        }
        
        public int ModuleTopologicalSortOrder
        {
            get
            {
                return this.context.SymbolIndex.TopologicalSortOrder(this.usageObject.Module, null);
            }
        }
        
        public int ObjectType
        {
            get
            {
                // Exposes the object's type as its underlying integer value.
                return ((int)(this.usageObject.Object.Type));
            }
        }
        
        public string ObjectName
        {
            get
            {
                return ReferenceExtensions.DisplayName(this.usageObject.Object.Reference);
            }
        }
        
        public string Level0
        {
            get
            {
                var moduleReference = this.context.SymbolIndex.Formattable(this.usageObject.Module);
                // When the index cannot format the module, a fixed placeholder is shown instead of
                // a name.
                return ((moduleReference) != null)? moduleReference.Value.Name: "Unknown module";
            }
        }
        
        public string Level1
        {
            get
            {
                return this.context.SymbolIndex.FormatObjectReference(this.usageObject, ObjectReferenceFormat.Default);
            }
        }
        
        public UIElement Level2
        {
            get
            {
                UsageGroupViewModel _this = this;
                // For example, object text "A" and path text "B.C" give the key "A|B.C", and any
                // lookup with the same two texts gets the same element.
                string cacheKey = string.Concat(this.usageObjectString, "|", this.declarationPathString);
                UIElement cachedElement;
                if(this.cache.TryGetValue(cacheKey, out cachedElement))
                {
                    return cachedElement;
                }
                var uiElement = _this.declarationPathUI();
                // The lookup above has just missed, so Add does not meet an existing key here.
                this.cache.Add(cacheKey, uiElement);
                return uiElement;
            }
        }
        
        /// <summary>The declarations the usage lies in, as text (the Declaration column of Copy).</summary>
        public string DeclarationPath
        {
            get
            {
                return this.declarationPathString;
            }
        }
        
        public UsageViewModel Content
        {
            get
            {
                return this.content;
            }
        }
        
        public override bool IsSelectionEnabled
        {
            get
            {
                return this.content.IsSelectionEnabled;
            }
        }

        /// <summary>Choosing the group goes to its usage.</summary>
        public override void OnSelect()
        {
            this.content.OnSelect();
        }
        
        internal UIElement declarationPathUI()
        {
            var text1 = new TextBlock();
            // A path of one entry counts as ungrouped, and entry 0 is never rendered in either
            // branch.
            if((this.declarationPath.Length == 1))
            {
                text1.Inlines.Add(new Run("Ungrouped"));
            }
            else
            {
                int last;
                int index = 1;
                last = (this.declarationPath.Length - 1);
                // For an empty path, last is -1 and the loop is skipped, which leaves an empty
                // TextBlock.
                if(index < (last + 1))
                {
                    do
                    {
                        // Entries run from index 1 to the last, separated by " - ". For example, a
                        // path of length 3 renders entry 1, " - ", entry 2.
                        text1.Inlines.AddRange(inlines(this, this.declarationPath[index]));
                        if((index != (this.declarationPath.Length - 1)))
                        {
                            text1.Inlines.Add(new Run(" - "));
                        }
                        index = (index + 1);
                    } while(index != (last + 1));
                }
            }
            return text1;
        }
    }
}
