/*
 * Four declaration view models stand for links from one object to another: an interface it
 * implements, an implementation of an interface, an extension and a customization. Each keeps a
 * projection context and an object reference. Each constructor hands the new instance to
 * Rendering.BindDeclaration under its own outline node type. The four differ mainly in that node
 * type, and extensions and customizations also build a label from the reference. Outline writes
 * each as a single node, UIClone rebuilds an instance through the constructor, and a small
 * settings view model at the end holds one flag for the dependency view.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed partial class ImplementsInterfaceViewModel : DeclarationLinkableViewModel
    {
        /// <summary>
        /// The interface object this declaration points to; UIClone passes this same reference to
        /// the copy instead of copying the object.
        /// </summary>
        internal ObjectReferenceViewModel interfaceRef;
        /// <summary>
        /// Context used by Outline and by the binding in the constructor; UIClone may substitute
        /// another one.
        /// </summary>
        internal ProjectionContextViewModel context;

        public ImplementsInterfaceViewModel(ProjectionContextViewModel context, ObjectReferenceViewModel interfaceRef)
        {
            this.context = context;
            this.interfaceRef = interfaceRef;
            // Binding comes last, so both fields are already assigned when the instance is handed
            // to Rendering.BindDeclaration.
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ImplementsInterface);
        }

        /// <summary>
        /// The related object is shown as a leaf; its own declarations are not written here.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        /// <summary>
        /// Builds a copy for display, optionally placed in a different projection context.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            var clone1 = this;
            // An F# None option is null in .NET, so an omitted or None argument keeps the original
            // context, while Some(x) uses x.
            var context = replaceContextOpt != null ? replaceContextOpt.Value : clone1.context;
            // Going through the constructor rather than copying fields means the clone is bound
            // again, under the chosen context and the ImplementsInterface node type.
            DeclarationLinkableViewModel clone2 = new ImplementsInterfaceViewModel(context, clone1.interfaceRef);
            // Link is not a constructor parameter, so it is copied here; without this line the
            // clone would keep whatever Link the constructor leaves.
            clone2.Link = clone1.Link;
            return clone2;
        }
    }

    [Serializable]
    public sealed partial class InterfaceImplementationViewModel : DeclarationLinkableViewModel
    {
        internal ProjectionContextViewModel context;
        /// <summary>
        /// The concrete object that implements the interface; like the other reference fields, it
        /// is shared with clones.
        /// </summary>
        internal ObjectReferenceViewModel concreteObjectRef;

        public InterfaceImplementationViewModel(ProjectionContextViewModel context, ObjectReferenceViewModel concreteObjectRef)
        {
            this.context = context;
            this.concreteObjectRef = concreteObjectRef;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.InterfaceImplementation);
        }

        /// <summary>
        /// The related object is shown as a leaf; its own declarations are not written here.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            var clone1 = this;
            var context = replaceContextOpt != null ? replaceContextOpt.Value : clone1.context;
            // Same clone steps as above: the reference passes through unchanged, and Link is
            // copied on the next line.
            DeclarationLinkableViewModel clone2 = new InterfaceImplementationViewModel(context, clone1.concreteObjectRef);
            clone2.Link = clone1.Link;
            return clone2;
        }
    }

    [Serializable]
    public sealed partial class ExtensionViewModel : DeclarationLinkableViewModel
    {
        internal ObjectReferenceViewModel extensionRef;
        internal ProjectionContextViewModel context;

        public ExtensionViewModel(ProjectionContextViewModel context, ObjectReferenceViewModel extensionRef)
        {
            this.context = context;
            this.extensionRef = extensionRef;
            // Binds under ObjectExtension; the Label below joins the reference's Type and Name
            // with one space, so Type "Module" and Name "Audit" give "Module Audit".
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ObjectExtension);
        }

        /// <summary>The extension object's type and name.</summary>
        public override string Label => $"{extensionRef.Type} {extensionRef.Name}";

        /// <summary>
        /// The related object is shown as a leaf; its own declarations are not written here.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            var clone1 = this;
            var context = replaceContextOpt != null ? replaceContextOpt.Value : clone1.context;
            DeclarationLinkableViewModel clone2 = new ExtensionViewModel(context, clone1.extensionRef);
            clone2.Link = clone1.Link;
            return clone2;
        }
    }

    [Serializable]
    public sealed partial class CustomizationViewModel : DeclarationLinkableViewModel
    {
        internal ObjectReferenceViewModel customizationRef;
        internal ProjectionContextViewModel context;

        public CustomizationViewModel(ProjectionContextViewModel context, ObjectReferenceViewModel customizationRef)
        {
            this.context = context;
            this.customizationRef = customizationRef;
            // Same binding step as the other classes, here under the ObjectCustomization node
            // type.
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ObjectCustomization);
        }

        /// <summary>The customization object's type and name.</summary>
        public override string Label => $"{customizationRef.Type} {customizationRef.Name}";

        /// <summary>
        /// The related object is shown as a leaf; its own declarations are not written here.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            var clone1 = this;
            var context = replaceContextOpt != null ? replaceContextOpt.Value : clone1.context;
            DeclarationLinkableViewModel clone2 = new CustomizationViewModel(context, clone1.customizationRef);
            clone2.Link = clone1.Link;
            return clone2;
        }
    }

    [Serializable]
    public sealed class DependencyViewSettingsViewModel : ViewModel
    {
        /// <summary>
        /// Backing field for the flag; only the setter below writes it, and this class declares no
        /// getter.
        /// </summary>
        internal bool areEmptyDependencyViewColumnsShown;

        /// <summary>
        /// The field goes to Set by reference together with the property name, so Set can update it
        /// in place.
        /// </summary>
        public bool AreEmptyDependencyViewColumnsShown { set => Set(ref areEmptyDependencyViewColumnsShown, value, "AreEmptyDependencyViewColumnsShown"); }
    }
}
