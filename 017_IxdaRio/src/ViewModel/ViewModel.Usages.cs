/*
 * View models for dependency listings and free-text search hits. ObjectUsageViewModel wraps one
 * aggregated dependency and exposes a flag per dependency type, read from usage.UsageTypes. Its
 * used-by and using subclasses add commands that show a wait cursor while a window opens.
 * UsageViewModel is a tree node that navigates through the workspace navigator when selected.
 * FreeTextSearchResultViewModel fills those fields from a Link and reads line-number and
 * skipped-code details from an external reference link.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Built from an existing reference view model, copying its context, object reference, name,
    /// compilation unit and module definition, and passing null for the last base argument.
    /// </summary>
    [Serializable]
    public class ObjectUsageViewModel: ObjectReferenceViewModel{
        /// <summary>
        /// Set once by the constructor; every Includes property and GetLink read it.
        /// </summary>
        internal AggregateObjectDependency usage;
        /// <summary>
        /// A row of the dependency view: the object at the other end, named as the workspace's
        /// reference view model names it, with the dependency types aggregated for it.
        /// </summary>
        public ObjectUsageViewModel(ObjectReferenceViewModel reference, AggregateObjectDependency usage)
            : base(reference.context, reference.qualifiableObjectRef, reference.name, reference.compilationUnit, reference.moduleDefinition, null){
          this.usage=usage;}
        public AggregateObjectDependency GetUsage(){return usage;}
        /// <summary>
        /// Each Includes property reads usage.UsageTypes for one dependency type, so an aggregate
        /// holding several kinds of dependency reports true from several properties at once.
        /// </summary>
        public bool IncludesExtendsUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeExtendTable);}
        public bool IncludesCustomizesUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeCustomizePage);}
        public bool IncludesImplementationUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeImplementInterface);}
        public bool IncludesObjectPropertyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeObjectProperty);}
        public bool IncludesSourceTablePropertyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeSourceTableProperty);}
        public bool IncludesInterfaceImplementationUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeInterfaceObjectImplementation);}
        public bool IncludesPageCustomizationUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypePageCustomization);}
        public bool IncludesTableRelationPropertyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTableRelationProperty);}
        public bool IncludesPermissionPropertyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypePermissionProperty);}
        public bool IncludesCalcFormulaPropertyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeCalcFormulaProperty);}
        public bool IncludesFieldUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeField);}
        public bool IncludesVariableUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeResolvedVariableType);}
        public bool IncludesParameterUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeResolvedParameterType);}
        public bool IncludesReturnTypeUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeMethodReturnType);}
        public bool IncludesReportDataItemUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeReportDataItem);}
        public bool IncludesQueryDataItemUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeQueryDataItem);}
        public bool IncludesXmlPortTableElementUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeXmlPortTableElement);}
        public bool IncludesPagePartUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypePagePart);}
        public bool IncludesControlAddInUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeResolvedControlAdd);}
        public bool IncludesCodeObjectNameUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeCodeObjectName);}
        public bool IncludesCodeObjectIdUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeCodeObjectID);}
        public bool IncludesEventSubscriptionUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeEventSubscriber);}
        /// <summary>
        /// The trigger flags follow the same pattern: one before and one after entry for each of
        /// insert, modify, delete, rename and validate.
        /// </summary>
        public bool IncludesOnBeforeInsertUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnBeforeInsert);}
        public bool IncludesOnBeforeModifyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnBeforeModify);}
        public bool IncludesOnBeforeDeleteUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnBeforeDelete);}
        public bool IncludesOnBeforeRenameUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnBeforeRename);}
        public bool IncludesOnBeforeValidateUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnBeforeValidate);}
        public bool IncludesOnAfterInsertUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnAfterInsert);}
        public bool IncludesOnAfterModifyUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnAfterModify);}
        public bool IncludesOnAfterDeleteUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnAfterDelete);}
        public bool IncludesOnAfterRenameUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnAfterRename);}
        public bool IncludesOnAfterValidateUsage{get => usage.UsageTypes.Item(ObjectDependencyType.ObjectDependencyTypeTriggerOnAfterValidate);}
        /// <summary>
        /// Returns an external object link only when the usage names a symbol of the index; a
        /// reference known only by its syntax yields null, which is how F# represents None.
        /// </summary>
        public FSharpOption<Link> GetLink(){
          // Symbol is a value option, so only references resolved to an index symbol reach the
          // symbol index below.
          FSharpValueOption<int> symbol=usage.Reference.Symbol;
          if(symbol.IsSome){
            // The symbol is turned into a qualified object reference through the inherited
            // context's symbol index, and no usage metadata is attached.
            return FSharpOption<Link>.Some(Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(
              context.SymbolIndex.QualifiedObjectReference(symbol.Value),FSharpValueOption<ObjectUsageMetadata>.ValueNone));}
          return null;}
        
        
        /// <summary>
        /// Maps a flag to a text colour, for example pickColor(IncludesFieldUsage) gives black when
        /// the aggregate includes a field dependency and gray otherwise.
        /// </summary>
        internal SolidColorBrush pickColor(bool expr){
            if (expr){return Brushes.Black;}
            return Brushes.Gray;
        }
    }
    
    
    /// <summary>
    /// Sealed; the constructor stores the target and context alongside the usage handled by the
    /// base class.
    /// </summary>
    [Serializable]
     public sealed
      class ObjectUsedByViewModel: ObjectUsageViewModel{
         /// <summary>
         /// Hides the base field, which is why the constructor assigns it again; both fields end up
         /// holding the same aggregate.
         /// </summary>
         internal new AggregateObjectDependency usage;
         /// <summary>
         /// Separate from the inherited context member; code in ObjectUsageViewModel, such as
         /// GetLink, still reads the inherited one.
         /// </summary>
         internal ProjectionContextViewModel context;
         /// <summary>
         /// The object whose users are listed; the open-window action receives this view model and
         /// can read it from there.
         /// </summary>
         internal QualifiedObjectReference targetRef;
         /// <summary>
         /// An object that uses the shown object (targetRef); usage names the using object.
         /// </summary>
         public ObjectUsedByViewModel(ProjectionContextViewModel context, QualifiedObjectReference targetRef, ObjectReferenceViewModel reference, AggregateObjectDependency usage)
            : base(reference, usage){
          this.usage=usage;
          this.context=context;
          this.targetRef=targetRef;}
         /// <summary>
         /// Each call builds a fresh command for the given feature; no condition is set, so
         /// enablement is left to the command's defaults.
         /// </summary>
         public FeatureCommand CreateSearchCommand(PrismFeature feature){
          return
            FeatureCommand.New(feature,null,null,null,null)
            .SetHandler<object>(FuncConvert.FromFunc<FSharpOption<object>,Unit>(unitArg0=>{
              // The previous override cursor is kept so the finally block restores it even when
              // opening the window throws; a null start leaves the cursor under normal
              // control again.
              var start=Mouse.OverrideCursor;
              // Set before the try so the cursor is in wait state during the whole window-opening
              // call.
              Mouse.OverrideCursor=Cursors.Wait;
              try{
          // The used-by search (or the flows window for a flows feature) over every object this
          // reference resolves to.
          new Container.OpenUsedByWindowAction{@this=this,feature=feature}.Invoke(unitArg0);
              }finally{
           // Runs on both normal exit and exception, so a failed open cannot leave the wait cursor
           // stuck.
           Mouse.OverrideCursor=start;
              }
              // The handler is converted to an F# function returning Unit, and null is how unit is
              // returned from C#.
              return null;})
            );}
    }
    
    /// <summary>
    /// Mirror of ObjectUsedByViewModel for the opposite direction, with its own hiding usage,
    /// context and target fields.
    /// </summary>
    [Serializable]
     public sealed
      class ObjectUsingViewModel: ObjectUsageViewModel{
          internal new AggregateObjectDependency usage;
          internal ProjectionContextViewModel context;
          internal QualifiedObjectReference targetRef;
          /// <summary>
          /// An object the shown object (targetRef) uses; usage names the used object.
          /// </summary>
          public ObjectUsingViewModel(ProjectionContextViewModel context, QualifiedObjectReference targetRef, ObjectReferenceViewModel reference, AggregateObjectDependency usage)
            : base(reference, usage){
            // Assigned again because the field hides the base usage set by the base constructor.
            this.usage=usage;
            this.context=context;
            this.targetRef=targetRef;}
          /// <summary>
          /// The command is enabled only when the reference names exactly one object node; the condition
          /// is re-evaluated each time, and each read of this property builds a new command.
          /// </summary>
          public FeatureCommand FindUsagesCommand{get => FeatureCommand.New(PrismFeature.FindObjectUsages,null,null,null,null).SetCondition<object>(new Container.UsingCommandStatus{@this=this}).SetHandler<object>(FuncConvert.FromFunc<FSharpOption<object>,Unit>(unitArg0=>{
            // Same cursor save, wait and restore pattern as the used-by search command.
            var start=Mouse.OverrideCursor;
            Mouse.OverrideCursor=Cursors.Wait;
            try{
          // The usages of the one object node this reference stands for; the condition keeps the
          // command disabled when the reference is ambiguous.
          new Container.OpenUsingUsagesAction{@this=this}.Invoke(unitArg0);
            }finally{
             // Restored in finally so an exception from the usages action still resets the cursor.
             Mouse.OverrideCursor=start;
            }
            // Null stands for F# unit in the converted handler.
            return null;})
          );}
    }
    
    
    /// <summary>
    /// A selectable result line; subclasses fill the fields directly, since no constructor here
    /// sets them.
    /// </summary>
    [Serializable]
    public class UsageViewModel: TreeNodeViewModel{
        /// <summary>
        /// Full link used for navigation; Dereference and the Link property read this field.
        /// </summary>
        internal Link link;
        /// <summary>
        /// Text of the line shown for the hit.
        /// </summary>
        internal string line;
        /// <summary>
        /// Workspace whose navigator performs the navigation.
        /// </summary>
        internal IAppWorkspace context;
        /// <summary>
        /// Passed unchanged into each UsageGroupViewModel, so all groups built from one set of
        /// results share the same UI element cache.
        /// </summary>
        internal Dictionary<string,System.Windows.UIElement> cache;
        /// <summary>
        /// Declarations enclosing the hit; empty when the link carries none.
        /// </summary>
        internal ImmutableArray<DeclarationReference> declarationPath;
        /// <summary>
        /// Localized form of link, kept only for its optional local key.
        /// </summary>
        internal Link localLink;
        /// <summary>
        /// Falls back to 0 when the localized link has no local key, so a missing key and a key of
        /// 0 look the same here.
        /// </summary>
        public int LocalKey{get => ValueOption.DefaultValue(0,localLink.LocalKey);}
        public string Line {get => line;}
        internal void Dereference(){
          // Opens the link with the Load reload policy and reports navigation errors in a dialog;
          // the second option is left null.
          context.Navigator.GoTo(new NavigatorOptions(link,null,ReloadPolicy.Load,NavigationErrorPolicy.Dialog));}
        /// <summary>
        /// Selecting the node navigates at once, so selection and navigation cannot be separated.
        /// </summary>
        public override void OnSelect(){
          Dereference();
        }
        /// <summary>
        /// A new group view model is built on every read, so callers that compare instances see a
        /// different object each time.
        /// </summary>
        public UsageGroupViewModel UsageGroup{get => new UsageGroupViewModel(context,this,this.declarationPath,this.cache);}
        public Link Link{get => link;}
    }
    
    [Serializable]
    public class FreeTextSearchResultViewModel: UsageViewModel{
      /// <summary>
      /// Hides the base link; the constructor sets both because Dereference and the base Link
      /// property read the base field.
      /// </summary>
      internal new Link link;

      /// <summary>
      /// A search hit: the link to the line, the line's text, and the element cache shared by all
      /// hits of one search. The declaration path comes from the link when it carries one.
      /// </summary>
      public FreeTextSearchResultViewModel(IAppWorkspace context, Link link, string line, Dictionary<string, System.Windows.UIElement> cache){
        ((UsageViewModel)this).link=link;
        this.link=link;
        this.line=line;
        this.context=context;
        this.cache=cache;
        // Localize is computed once here; LocalKey reads the stored result.
        this.localLink=link.Localize;
        // Only external reference links carry declaration references; any other link kind yields
        // an empty path, never null.
        this.declarationPath=link is Link.ExternalReferenceLink externalRef
          ? ImmutableArray.CreateRange(externalRef.Item.DeclarationReferences)
          : ImmutableArray<DeclarationReference>.Empty;}
      /// <summary>
      /// Returns 0 for non-external links or links without a line number; an external link with
      /// LineNo 42 returns 42.
      /// </summary>
      public int LineNumber
      {
        get{
          Link link=this.link;
          if(link.IsExternalReferenceLink){
            Link.ExternalReferenceLink externalRef=((Link.ExternalReferenceLink)link);
            var linkInfo=externalRef.Item;
            if(linkInfo.LineNo!=null){
              linkInfo=externalRef.Item;
              var lineNo=linkInfo.LineNo;
              return lineNo.Value;}}
          return 0;}}
      /// <summary>
      /// Pairs with LineNumber so a returned 0 can be told apart from a real line; true only when
      /// LineNo is present.
      /// </summary>
      public bool LineNumberVisible
      {
        get{
          Link link=this.link;
          if(link.IsExternalReferenceLink){
            Link.ExternalReferenceLink externalRef=((Link.ExternalReferenceLink)link);
            var linkInfo=externalRef.Item;
            if(linkInfo.LineNo!=null){
              return true;}}
          return false;}}
      /// <summary>
      /// True only for an external link whose IsSkipped is present and true; absent or false both
      /// give false.
      /// </summary>
      public bool IsSkippedCode
      {
        get{
          Link link=this.link;
          if(link.IsExternalReferenceLink){
            Link.ExternalReferenceLink externalRef=((Link.ExternalReferenceLink)link);
            var linkInfo=externalRef.Item;
            var skipped=linkInfo.IsSkipped;
            if(skipped!=null){
              var isSkipped=skipped.Value;
              if(isSkipped==true){
                return true;}}}
          return false;}}
      /// <summary>
      /// Reports whether IsSkipped is present at all, regardless of its value, so a present false
      /// still makes the flag visible.
      /// </summary>
      public bool IsSkippedCodeVisible
      {
        get{
          Link link=this.link;
          if(link.IsExternalReferenceLink){
            Link.ExternalReferenceLink externalRef=((Link.ExternalReferenceLink)link);
            var linkInfo=externalRef.Item;
            if(linkInfo.IsSkipped!=null){
              return true;}}
          return false;}
      }
    }
}
