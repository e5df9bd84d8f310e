/*
 * Models one table key for display and search. It holds the key's identifier, its field list, its
 * enabled and obsolete state and two index-maintenance flags, and it collects the properties and
 * triggers attached to the key. AddProperty and AddTrigger append to their lists and clear the
 * cached flag. Snapshot then calls Update only when that flag is false, and Update rebuilds the
 * children with properties first and triggers second. Outline reads the same two lists directly,
 * so the cache does not affect it. The field-list text block is built once, and LabelUI appends
 * the key name to that same block.
 */
using String = System.String;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;
using Vallavan.Basis;
using Vallavan.License;

namespace IxdaRio.ViewModel {
    [Serializable]
    public sealed partial class KeyViewModel : DeclarationLinkableViewModel {
        public KeyViewModel(ProjectionContextViewModel context, Identifier keyIdentifier, FSharpList<Identifier> fields, bool enabled, Vallavan.Syntax.ObsoleteState obsoleteState, bool maintainSqlIndex, bool maintainSiftIndex)
        {
            this.keyIdentifier = keyIdentifier;
            this.fields = fields;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.maintainSqlIndex = maintainSqlIndex;
            this.maintainSiftIndex = maintainSiftIndex;
            this.properties = new List<PropertyViewModel>();
            this.triggers = new List<TriggerViewModel>();
            // Builds the field text only on first access of FieldsUI, joining the field names with
            // ", ". For example, fields Code and Name give "Code, Name".
            this.fieldsUI = new LazyCache<UIElement>(FuncConvert.FromFunc<UIElement>(() => Rendering.createTextBlock(string.Join(", ", fields.Select(field => field.Name)))));
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.TableKey);
            this.context = context;
        }

        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal bool maintainSqlIndex;
        internal bool maintainSiftIndex;
        internal Identifier keyIdentifier;
        internal FSharpList<Identifier> fields;
        internal bool enabled;
        internal ProjectionContextViewModel context;
        /// <summary>
        /// False means the children no longer reflect the properties and triggers lists. It starts
        /// false, so the first Snapshot always builds the children.
        /// </summary>
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        internal List<TriggerViewModel> triggers;
        internal LazyCache<UIElement> fieldsUI;
        /// <summary>
        /// Clears the current children and writes properties and then triggers, so properties
        /// always come before triggers in the child list. It then marks the children as current.
        /// </summary>
        internal void Update() {
            this.ClearChildren();
            base.WriteDeclarations(properties);
            base.WriteDeclarations(triggers);
            this.cached = true;
            return;
        }
        /// <summary>
        /// Rebuilds only after an Add call or before the first build. Repeated calls with no
        /// additions leave the children untouched.
        /// </summary>
        public void Snapshot() {
            if (!this.cached) {
                this.Update();
            }
            return;
        }
        /// <summary>
        /// A key matches if the base search matches, or if any one of its fields matches. With an
        /// empty field list the base result alone decides.
        /// </summary>
        /// <summary>
        /// A key field matches the search by its name.
        /// </summary>
        internal bool FieldMatches(OutlineSearchExpressionEvaluator searchExpression, Identifier field) =>
            searchExpression.Matches(field.Name);

        public override Boolean Matches(OutlineSearchExpressionEvaluator searchExpression) {
            if (!base.Matches(searchExpression)) {
                var a = this.fields;
                // Reached only when the base match fails. Seq.exists stops at the first field
                // whose name matches, and an empty list returns false.
                return SeqModule.Exists(FuncConvert.FromFunc<Identifier, bool>(field => this.FieldMatches(searchExpression, field)), a);
            }
            else {
                return true;
            }
        }
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            // A null option keeps this key's own context. Any other option supplies the context
            // for the copy.
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            // The copy goes through the constructor, so its properties and triggers lists start
            // empty and its cache starts stale. Only the scalar state, the same field list and
            // Link are carried over.
            return new KeyViewModel(a, this.keyIdentifier, this.fields, this.enabled, this.obsoleteState, this.maintainSqlIndex, this.maintainSiftIndex) { Link = this.Link };
        }
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            this.WriteItemsOutline<TriggerViewModel>(writer, this.triggers);
            writer.StopWriteOutline();
            return;
        }
        public Vallavan.Syntax.Identifier Identifier { get { return keyIdentifier; } }
        public String KeyName { get { return this.keyIdentifier.Name; } }
        public UIElement FieldsUI { get { return this.fieldsUI.Value; } }
        public UIElement LabelUI {
            get {
                // The cast assumes the lazily built element is a TextBlock. LabelUI changes that
                // shared block, so FieldsUI shows the appended name too once LabelUI has been
                // read.
                TextBlock textBlock = (TextBlock)this.FieldsUI;
                var last = textBlock.Inlines.LastInline as Run;
                // A blank or whitespace-only name adds nothing. A last run tagged with this key
                // means the name is already there, so repeated reads do not append it again. For
                // example, fields "Code" and name "PK" give "Code (PK)".
                if (!this.keyIdentifier.Name.Trim().Equals("") && (last == null || last.Tag != (object)this)) {
                    var run = new Run(" (" + this.keyIdentifier.Name + ")");
                    run.Foreground = Brushes.Black;
                    run.Tag = this;
                    textBlock.Inlines.Add(run);    
                }
                return textBlock;
            }
        }
        public override FSharpOption<DeclarationReference> DeclarationReference {
            get {
                var ouri = this.context.DefinedInObject;
                var keyRef = Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewKeyDeclarationReference(this.Identifier);
                // Always Some: the key reference is wrapped in an external reference to the object
                // the key is defined in.
                return FSharpOption<DeclarationReference>.Some(Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewExternalReference(ouri, keyRef));
            }
        }
        public override Boolean IsDeclarationEnabled {
            get { return this.enabled; }
        }
        public override Vallavan.Syntax.ObsoleteState ObsoleteState {
            get {
                return this.obsoleteState;
            }
        }
        /// <summary>
        /// Both Not properties return the negation of the matching constructor flag.
        /// </summary>
        public Boolean NotMaintainSiftIndex {
            get {
                return !maintainSiftIndex;
            }
        }
        public Boolean NotMaintainSqlIndex {
            get {
                return !maintainSqlIndex;
            }
        }
        /// <summary>
        /// Enabled keys use the declaration colour from the context's code style, and disabled keys
        /// are shown in crimson.
        /// </summary>
        public Brush KeyForeground {
            get {
                if (this.enabled) {
                    return this.context.fgo.CodeStyle.declarationIdForeground;
                }
                else {
                    return Brushes.Crimson;
                }
            }
        }
        public Brush KeyExplorerForeground {
            get {
                if (this.enabled) {
                    return Brushes.Black;
                } else {
                    return Brushes.Gray;
                }
            }
        }
        /// <summary>
        /// The licensed search for the key's declaration in the object it is defined in.
        /// </summary>
        public FeatureCommand CreateSearchCommand(Vallavan.License.PrismFeature feature) {
            return DefaultSearchCommand(feature, DeclarationReference, FSharpOption<Vallavan.Workspace.QualifiedObjectReference>.Some(context.DefinedInObject), null);
        }
        public override FeatureCommand FindUsagesCommand {
            get {
                // Creates a new command on every read, using the FindKeyUsages feature and the
                // scope set by CreateSearchCommand.
                return this.CreateSearchCommand(Vallavan.License.PrismFeature.FindKeyUsages);
            }
        }
        /// <summary>
        /// Each addition marks the children stale, so the next Snapshot rebuilds them with the new
        /// item included.
        /// </summary>
        public void AddProperty(PropertyViewModel property) {
            this.properties.Add(property);
            this.cached = false;
        }
        public void AddTrigger(TriggerViewModel trigger) {
            this.triggers.Add(trigger);
            this.cached = false;
        }
    }
}
