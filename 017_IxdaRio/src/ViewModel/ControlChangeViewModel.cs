/*
 * Abstract base for outline nodes that describe a change to page controls, exposing the control's
 * name from its identifier field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Vallavan.Syntax;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

[Serializable]
[global::Microsoft.FSharp.Core.AbstractClassAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public abstract class ControlChangeViewModel : DeclarationLinkableViewModel
{

    internal Identifier identifier;

    public string FieldControlName
    {
        get
        {
            return this.identifier.Name;
        }
    }
}
