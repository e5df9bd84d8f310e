/*
 * Models one page-action syntax node as a closed set of seven cases, each a nested subclass of an
 * abstract base that records an integer tag fixed by the case constructor. Callers build values
 * only through the static New* factories, test the case with Tag or the Is* properties, then cast
 * to the nested class to read its fields. CompilationMapping attributes mark the base as an F# sum
 * type and number every case and field, so FSharp.Core reflection and %A printing can walk the
 * shape. ToString and the debugger display both format through FSharp.Core, and per-case proxy
 * classes feed the debugger's field view.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax{[global::System.Serializable, StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto), NoEquality, NoComparison, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]public abstract class ConcretePageAction{private const global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes CaseMembers = global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties;
    /// <summary>
    /// UnionMembers adds nested types to CaseMembers and is used only on the base constructor, so
    /// trimming keeps the seven case classes and their proxies as well as the base's own fields and
    /// properties.
    /// </summary>
    private const global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes UnionMembers = CaseMembers | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes;
    /// <summary>
    /// _tag holds the case number, 0 for RealPageAction through 6 for FileUploadAction, and each
    /// case class fixes it through base(n). The base constructor is internal, so only this assembly
    /// can derive from the class. Below it, ToString formats the whole value with the "%+A" pattern
    /// and __DebugDisplay uses the "%+0.8A" pattern for the debugger.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly int _tag;[DynamicDependency(UnionMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal ConcretePageAction(int _tag)
    {this._tag=_tag;}public override string ToString()
    {return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ConcretePageAction,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ConcretePageAction,string>,global::Microsoft.FSharp.Core.Unit,string,string,ConcretePageAction>("%+A")).Invoke(this);}[SpecialName, DebuggerNonUserCode]internal object __DebugDisplay()
    {return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ConcretePageAction,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ConcretePageAction,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);}
/// <summary>
/// Returns the base type rather than RealPageAction, so callers dispatch on Tag or a type test
/// before reading fields; name and properties are stored as passed, with no check on either
/// argument.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]public static ConcretePageAction NewRealPageAction(Identifier name, Property properties){return new ConcretePageAction.RealPageAction(name, properties);}
/// <summary>
/// Compares Tag with 0 rather than testing the runtime type; the two agree because RealPageAction's
/// constructor always passes 0 to the base.
/// </summary>
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsRealPageAction
    {[DebuggerNonUserCode]get
        {return Tag==(0);}}
    /// <summary>
    /// The class is public so callers can cast to it and read its fields, but its constructor is
    /// internal, so code outside the assembly has to go through NewRealPageAction. The base(0) call
    /// ties it to the tag that IsRealPageAction checks.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(RealPageActionDebugProxy))]public class RealPageAction:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Property properties;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal RealPageAction(Identifier name, Property properties)
        :base((0))
    {
        this.name=name;
        this.properties=properties;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}
/// <summary>
/// Field(0, 1) means case 0, field 1; these indices follow constructor parameter order, so
/// reordering the parameters without updating the attributes would misalign reflection and printed
/// output.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return properties;}}}
/// <summary>
/// ActionSeparator is the only case that carries just a name and no Property value, so code that
/// reads Properties for every action must handle tag 1 separately.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]public static ConcretePageAction NewActionSeparator(Identifier name){return new ConcretePageAction.ActionSeparator(name);}
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsActionSeparator
    {[DebuggerNonUserCode]get
        {return Tag==(1);}}
    /// <summary>
    /// Single-field case tied to tag 1 by base(1); like the other cases, its field is readonly and
    /// is set only in the constructor.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ActionSeparatorDebugProxy))]public class ActionSeparator:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal ActionSeparator(Identifier name)
        :base((1))
    {
        this.name=name;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}}
/// <summary>
/// PageActionGroup is the only case holding a PageAction field, so any walk that must reach actions
/// inside a group has to read Actions from this case. The three arguments are stored in the order
/// name, properties, actions.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode]public static ConcretePageAction NewPageActionGroup(Identifier name, Property properties, PageAction actions){return new ConcretePageAction.PageActionGroup(name, properties, actions);}
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsPageActionGroup
    {[DebuggerNonUserCode]get
        {return Tag==(2);}}
    /// <summary>
    /// Three-field case tied to tag 2; the field indices 0, 1 and 2 in the attributes on its
    /// properties match the constructor order name, properties, actions.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(PageActionGroupDebugProxy))]public class PageActionGroup:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Property properties;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly PageAction actions;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal PageActionGroup(Identifier name, Property properties, PageAction actions)
        :base((2))
    {
        this.name=name;
        this.properties=properties;
        this.actions=actions;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return properties;}}
/// <summary>
/// Field(2, 2) marks Actions as the third field of case 2, the last one %A printing and reflection
/// visit for a group.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2), DebuggerNonUserCode]public PageAction Actions
    {[DebuggerNonUserCode]get
        {return actions;}}}
/// <summary>
/// name and action are both Identifier, so swapping them at a call site still compiles. For
/// NewActionRef(a, b, p), Name returns a, Action returns b and Tag is 3.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3), DebuggerNonUserCode]public static ConcretePageAction NewActionRef(Identifier name, Identifier action, Property properties){return new ConcretePageAction.ActionRef(name, action, properties);}
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsActionRef
    {[DebuggerNonUserCode]get
        {return Tag==(3);}}
    /// <summary>
    /// Case tied to tag 3 and the only one with two Identifier fields; Properties sits at field
    /// index 2 here, while every other case that has properties puts them at index 1.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ActionRefDebugProxy))]public class ActionRef:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier action;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Property properties;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal ActionRef(Identifier name, Identifier action, Property properties)
        :base((3))
    {
        this.name=name;
        this.action=action;
        this.properties=properties;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}
/// <summary>
/// Field(3, 1) places Action between Name and Properties, matching the constructor parameter order.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1), DebuggerNonUserCode]public Identifier Action
    {[DebuggerNonUserCode]get
        {return action;}}
/// <summary>
/// Field index 2 for Properties is particular to ActionRef; code that reads fields by index through
/// FSharp.Core reflection must not assume Properties is always index 1.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 2), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return properties;}}}
/// <summary>
/// CustomAction, SystemAction and FileUploadAction take the same (name, properties) arguments and
/// differ only in tags 4, 5 and 6. Code that tells them apart must use Tag or the runtime type,
/// because their field shapes are identical.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4), DebuggerNonUserCode]public static ConcretePageAction NewCustomAction(Identifier name, Property properties){return new ConcretePageAction.CustomAction(name, properties);}
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsCustomAction
    {[DebuggerNonUserCode]get
        {return Tag==(4);}}
    /// <summary>
    /// Two-field case tied to tag 4 by base(4); its constructor is internal, so NewCustomAction is
    /// the entry point from outside the assembly.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(CustomActionDebugProxy))]public class CustomAction:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Property properties;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal CustomAction(Identifier name, Property properties)
        :base((4))
    {
        this.name=name;
        this.properties=properties;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return properties;}}}
/// <summary>
/// Builds the tag 5 case; for example NewSystemAction(n, p).IsSystemAction is true and its
/// IsCustomAction is false, although both cases hold the same two fields.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5), DebuggerNonUserCode]public static ConcretePageAction NewSystemAction(Identifier name, Property properties){return new ConcretePageAction.SystemAction(name, properties);}
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsSystemAction
    {[DebuggerNonUserCode]get
        {return Tag==(5);}}
    /// <summary>
    /// Two-field case tied to tag 5, with the same field layout as CustomAction and
    /// FileUploadAction.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(SystemActionDebugProxy))]public class SystemAction:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Property properties;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal SystemAction(Identifier name, Property properties)
        :base((5))
    {
        this.name=name;
        this.properties=properties;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return properties;}}}
/// <summary>
/// Builds the tag 6 case, the highest tag, so a switch over Tag covers every case with the values 0
/// through 6.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6), DebuggerNonUserCode]public static ConcretePageAction NewFileUploadAction(Identifier name, Property properties){return new ConcretePageAction.FileUploadAction(name, properties);}
[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public bool IsFileUploadAction
    {[DebuggerNonUserCode]get
        {return Tag==(6);}}
    /// <summary>
    /// Two-field case tied to tag 6; its Field attributes use case index 6, which has to stay in
    /// step with the UnionCase index on NewFileUploadAction.
    /// </summary>
    [global::System.Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(FileUploadActionDebugProxy))]public class FileUploadAction:ConcretePageAction{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Identifier name;[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal readonly Property properties;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]internal FileUploadAction(Identifier name, Property properties)
        :base((6))
    {
        this.name=name;
        this.properties=properties;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return name;}}
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return properties;}}}
    /// <summary>
    /// Tag exposes _tag, which is read-only after construction, for dispatch. A switch on it is the
    /// cheap alternative to type tests, and each Is* property is simply Tag compared with a
    /// constant.
    /// </summary>
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), DebuggerNonUserCode]public int Tag
    {[DebuggerNonUserCode]get
        {return _tag;}}
/// <summary>
/// Each case's DebuggerTypeProxy attribute points at one of these proxy classes. The proxy receives
/// the case object and reads its internal fields directly, because those fields are hidden from the
/// debugger with DebuggerBrowsable Never; if a field is added to a case, its proxy needs a matching
/// property for the field to show in the debugger.
/// </summary>
[SpecialName]internal class RealPageActionDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.RealPageAction _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public RealPageActionDebugProxy(ConcretePageAction.RealPageAction obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
/// <summary>
/// The proxy repeats the case's Field attributes so the debugger view lists fields with the same
/// case and field indices as the case class itself.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return _obj.properties;}}
}[SpecialName]internal class ActionSeparatorDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.ActionSeparator _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public ActionSeparatorDebugProxy(ConcretePageAction.ActionSeparator obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
}[SpecialName]internal class PageActionGroupDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.PageActionGroup _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public PageActionGroupDebugProxy(ConcretePageAction.PageActionGroup obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
/// <summary>
/// Reads the group's properties through the internal field rather than the public Properties
/// property; both return the same readonly value.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return _obj.properties;}}
/// <summary>
/// Exposing Actions lets the debugger expand a group's nested PageAction value from the group node.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2), DebuggerNonUserCode]public PageAction Actions
    {[DebuggerNonUserCode]get
        {return _obj.actions;}}
}[SpecialName]internal class ActionRefDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.ActionRef _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public ActionRefDebugProxy(ConcretePageAction.ActionRef obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
/// <summary>
/// Keeps ActionRef's middle field at index 1 in the debugger view, matching the case's own
/// attribute order.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1), DebuggerNonUserCode]public Identifier Action
    {[DebuggerNonUserCode]get
        {return _obj.action;}}
/// <summary>
/// Properties stays at index 2 here, matching ActionRef rather than the other cases.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 2), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return _obj.properties;}}
}[SpecialName]internal class CustomActionDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.CustomAction _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public CustomActionDebugProxy(ConcretePageAction.CustomAction obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
/// <summary>
/// CustomAction's proxy shows the same two fields as the SystemAction and FileUploadAction proxies;
/// in the debugger these cases are told apart by their tag or runtime type, not by their fields.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return _obj.properties;}}
}[SpecialName]internal class SystemActionDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.SystemAction _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public SystemActionDebugProxy(ConcretePageAction.SystemAction obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
/// <summary>
/// Reads the internal properties field of the SystemAction held in _obj.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return _obj.properties;}}
}[SpecialName]internal class FileUploadActionDebugProxy{[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]internal ConcretePageAction.FileUploadAction _obj;[DynamicDependency(CaseMembers, typeof(ConcretePageAction)), DebuggerNonUserCode]public FileUploadActionDebugProxy(ConcretePageAction.FileUploadAction obj)
    {this._obj=obj;}[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0), DebuggerNonUserCode]public Identifier Name
    {[DebuggerNonUserCode]get
        {return _obj.name;}}
/// <summary>
/// Last proxy property, for case 6 field 1; together with the Name property above it, this covers
/// both fields of FileUploadAction.
/// </summary>
[CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 1), DebuggerNonUserCode]public Property Properties
    {[DebuggerNonUserCode]get
        {return _obj.properties;}}
}
}}
