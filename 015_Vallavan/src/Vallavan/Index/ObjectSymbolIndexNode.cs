using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using GraphTraversal;

using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Workspace;

#nullable enable

namespace Vallavan.Index;

/// <summary>
/// An object is an AL symbol typically corresponding to a module-qualified name like <c>Codeunit.Banana</c>.
///
/// For a symbol/object there is an associated node detailing the identifier and location of the AL module in which it is defined in.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ObjectSymbolIndexNode
{
    /// <summary>
    /// The procedure, page control, page action and view arrays are stored as they are passed in.
    /// The by-name lookups read the separate maps in data, so both must describe the same elements.
    /// </summary>
    internal ObjectSymbolIndexNode(bool usesDotNetType, int symbol, ObjectSymbolIndexNodeOptions options, ObjectSymbolIndexNodeData data, ImmutableArray<ProcedureIndexNode<SymbolContext>> procedures, ImmutableArray<PageControlIndexNode<SymbolContext>> pageControls, ImmutableArray<PageActionIndexNode<SymbolContext>> pageActions, ImmutableArray<PageViewIndexNode<SymbolContext>> views)
    {
        this.usesDotNetType = usesDotNetType;
        this.symbol = symbol;
        this.options = options;
        this.data = data;
        this.procedures = procedures;
        this.pageControls = pageControls;
        this.pageActions = pageActions;
        this.views = views;
    }

    internal bool usesDotNetType;

    internal int symbol;

    /// <summary>
    /// The BC server assigned symbol of this object.
    /// </summary>
    public int Symbol { get { return this.symbol; } }

    /// <summary>
    /// This is always 0, so every node ranks the same in any topological ordering.
    /// </summary>
    public int TopologicalSortOrder { get { return 0; } }

    internal ObjectSymbolIndexNodeOptions options;

    internal ObjectSymbolIndexNodeData data;

    internal ImmutableArray<ProcedureIndexNode<SymbolContext>> procedures;

    internal ImmutableArray<PageControlIndexNode<SymbolContext>> pageControls;

    internal ImmutableArray<PageActionIndexNode<SymbolContext>> pageActions;

    internal ImmutableArray<PageViewIndexNode<SymbolContext>> views;

    /// <summary>
    /// The BC server assigned runtime id of this object.
    ///
    /// NOTE: Since tables and table extensions for example share the same runtime id (e.g. <c>42</c>), objects are qualified by their type: <c>TableExtension42.FOO</c>
    /// </summary>
    public FSharpValueOption<int> Id { get { return this.options.id; } }

    /// <summary>
    /// The identifier of this object; its name within AL's scope chain: e.g. <c>Foo</c> in <c>Codeunit.Foo</c> assuming  <c>codeunit Foo</c> is the module metadata contained in the AL module at this node's location.
    /// </summary>
    public string Name { get { return this.options.name; } }

    /// <summary>
    /// The fully-qualified name of this object (e.g. <c>Codeunit::Foo</c>).
    /// </summary>
    public QualifiedName QualifiedName { get { return this.options.nameRef.Reference.TryQualifiedName().Value; } }

    /// <summary>
    /// The optional fully-qualified name of this object (e.g. <c>Codeunit::Foo</c>).
    ///
    /// NOTE: Usually objects are qualified by their name or (name/id), however there are some corner cases, in which the name has been purged. Use this property with caution: Typically, performing kind of lookup is an indication that something is wrong in the consuming code since explicitly qualifying objects by their name or id should yield a safer definition lookup.
    /// </summary>
    public FSharpValueOption<QualifiedName> TryQualifiedName { get { return this.options.nameRef.Reference.TryQualifiedName(); } }

    /// <summary>
    /// An optional object reference by type and id; the inverse of qualifying an object by its name (name/id qualification). See property <c>NameReference</c>. 
    ///
    /// NOTE: Usually objects are qualified by their name or (name/id), however there are some corner cases, in which the name has been purged. Use this property with caution: Typically, performing kind of lookup is an indication that something is wrong in the consuming code since explicitly qualifying objects by their name or id should yield a safer definition lookup.
    /// </summary>
    public FSharpValueOption<ObjectReference> IdReference { get { return this.options.id.IsSome ? FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(this.options.nameRef.Type, Vallavan.Syntax.Reference.NewIdReference(this.options.id.Value))) : FSharpValueOption<ObjectReference>.ValueNone; } }

    /// <summary>
    /// The optional qualifiable reference to the object by type and id. Qualified by the declaring <c>ModuleId</c>.
    ///
    /// NOTE: Usually objects are qualified by their name or (name/id), however there are some corner cases, in which the name has been purged. Use this property with caution: Typically, performing kind of lookup is an indication that something is wrong in the consuming code since explicitly qualifying objects by their name or id should yield a safer definition lookup.
    /// </summary>
    public FSharpValueOption<QualifiableObjectReference> QualifiableIdReference
    {
        // None whenever the object has no id. Otherwise the id reference is wrapped with this
        // object's ModuleId, always as Some.
        get
        {
            ObjectSymbolIndexNode __ = this;
            FSharpValueOption<ObjectReference> matchValue = __.IdReference;
            if (matchValue.IsNone)
            {
                return FSharpValueOption<QualifiableObjectReference>.ValueNone;
            }
            else
            {
                ObjectReference _ = matchValue.Value;
                Guid moduleId = __.ModuleId;
                return FSharpValueOption<QualifiableObjectReference>.NewValueSome(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(moduleId), _));
            }
        }
    }

    /// <summary>
    /// The optional reference to a this object by type and id. Qualified by the declaring <c>ModuleId</c>.
    ///
    /// NOTE: Usually objects are qualified by their name or (name/id), however there are some corner cases, in which the name has been purged. Use this property with caution: Typically, performing kind of lookup is an indication that something is wrong in the consuming code since explicitly qualifying objects by their name or id should yield a safer definition lookup.
    /// </summary>
    public FSharpValueOption<QualifiedObjectReference> QualifiedIdReference
    {
        // None whenever the object has no id. Otherwise the id reference is paired with this
        // object's ModuleId.
        get
        {
            ObjectSymbolIndexNode _ = this;
            FSharpValueOption<ObjectReference> matchValue = _.IdReference;
            if (matchValue.IsNone)
            {
                return FSharpValueOption<QualifiedObjectReference>.ValueNone;
            }
            else
            {
                ObjectReference objectReference = matchValue.Value;
                return FSharpValueOption<QualifiedObjectReference>.NewValueSome(new QualifiedObjectReference(_.ModuleId, objectReference));
            }
        }
    }

    /// <summary>
    /// A reference consisting of this object's type and name.
    ///
    /// NOTE: Usually objects are qualified by their name or (id), however there are some corner cases, in which the name has been purged and there is only a reference to the object by it's id. In that scenario the name of the object is the empty string and the reference cannot be resolved with <c>Workspace.definition</c>. Use either <c>QualifiableNameReference</c> or <c>QualifiableIdReference</c> paired with <c>ReferenceKind.Qualifiable</c> instead.
    /// </summary>
    public ObjectReference NameReference { get { return this.options.nameRef; } }

    /// <summary>
    /// A reference consisting of the owning module's id, this object's type and name.
    /// </summary>
    public QualifiedObjectReference QualifiedNameReference { get { return new QualifiedObjectReference(this.options.moduleId, this.options.nameRef); } }

    /// <summary>
    /// A reference qualifiable by the declaring module's id, consisting of this object's type and name.
    /// </summary>
    public QualifiableObjectReference QualifiableNameReference { get { return new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(this.options.moduleId), this.options.nameRef); } }

    /// <summary>
    /// Optional object reference to an (extended) base object. Only table extensions, page extensions, page customizations, report extensions and permission set extensions have a base object reference.
    /// </summary>
    public FSharpOption<ObjectReference> BaseObjectReference { get { return this.options.baseObjectRef; } }

    /// <summary>
    /// The BC AL type of this object.
    /// </summary>
    public ObjectType ObjectType { get { return this.options.nameRef.Type; } }

    /// <summary>
    /// Reference this object by its name or id.
    /// </summary>
    public Vallavan.Syntax.Reference Reference { get { return this.options.nameRef.Reference; } }

    /// <summary>
    /// An objects unique descriptor: type, (though optional) id and name.
    /// </summary>
    public ObjectDescriptor Descriptor { get { return new ObjectDescriptor(this.symbol, this.ModuleId, this.options.nameRef.Type, FSharpValueOption<string>.NewValueSome(this.options.name), this.options.id); } }

    /// <summary>
    /// The file or directory containing the module where this object is defined in.
    /// </summary>
    public FilePath Path { get { return this.options.path; } }

    /// <summary>
    /// The unique id of the module where this object is defined in. In combination with this objects symbol, this object can be uniquely identified (e.g. by qualifying a reference to this object).
    /// </summary>
    public Guid ModuleId { get { return this.options.moduleId; } }

    /// <summary>
    /// Whether the parsing of this object failed.
    /// </summary>
    public bool ParseError { get { return this.options.parseError; } }

    /// <summary>
    /// The optional exception thrown during parsing this object.
    /// </summary>
    public Exception ParseException { get { return this.options.parseException; } }

    /// <summary>
    /// Checks whether the specified property exists on the object symbol.
    /// </summary>
    public bool HasProperty(string name)
    {
        return this.data.propertyMap.ContainsKey(name);
    }

    /// <summary>
    /// Get an optional property with name <c>name</c> of the parsed object symbol with <c>symbol</c>.
    /// </summary>
    public FSharpOption<PropertyIndexNode<SymbolContext>> TryGetProperty(string name)
    {
        IReadOnlyDictionary<string, PropertyIndexNode<SymbolContext>> _ = this.data.propertyMap;
        PropertyIndexNode<SymbolContext> propertyIndexNode = null;
        if (_.TryGetValue(name, out propertyIndexNode))
        {
            return FSharpOption<PropertyIndexNode<SymbolContext>>.Some(propertyIndexNode);
        }
        else
        {
            // A null FSharpOption is None, so a missing name returns None instead of throwing.
            return null;
        }
    }

    /// <summary>
    /// Returns the object reference held by the named property, or None when the object has no such
    /// property.
    /// </summary>
    public FSharpOption<ObjectReference> TryGetObjectReferenceProperty(string name)
    {
        ObjectSymbolIndexNode _ = this;
        FSharpOption<PropertyIndexNode<SymbolContext>> matchValue = _.TryGetProperty(name);
        if (matchValue == null)
        {
            return null;
        }
        else
        {
            FSharpOption<PropertyIndexNode<SymbolContext>> _1 = matchValue;
            PropertyIndexNode<SymbolContext> _2 = _1.Value;
            Vallavan.Syntax.Property _3 = _2.node;
            ObjectReference __;
            if (_3.IsObjectReferenceProperty)
            {
                Vallavan.Syntax.Property.ObjectReferenceProperty _4 = ((Vallavan.Syntax.Property.ObjectReferenceProperty)_3);
                (Identifier, ObjectReference, ImmutableArray<Position>) _5 = _4.Item;
                __ = _5.Item2;
            }
            else
            {
                // Any property of this name that is not an object reference property fails here
                // with an "Unexpected discriminator" error rather than returning None, so callers
                // must only ask for names known to hold object references.
                __ = PrintfModule.PrintFormatToStringThenFail<ObjectReference, ObjectReference>(new PrintfFormat<ObjectReference, Unit, string, ObjectReference, Vallavan.Syntax.Property>("Unexpected discriminator: %A%P()", new object[] { _2.node }, new Type[] { typeof(Vallavan.Syntax.Property) }));
            }
            return FSharpOption<ObjectReference>.Some(__);
        }
    }

    /// <summary>
    /// Returns the boolean value of the named property, or None when the property is absent.
    /// </summary>
    public FSharpOption<bool> TryGetBooleanProperty(string name)
    {
        ObjectSymbolIndexNode _ = this;
        FSharpOption<PropertyIndexNode<SymbolContext>> matchValue = _.TryGetProperty(name);
        if (matchValue == null)
        {
            return null;
        }
        else
        {
            FSharpOption<PropertyIndexNode<SymbolContext>> _1 = matchValue;
            PropertyIndexNode<SymbolContext> _2 = _1.Value;
            Vallavan.Syntax.Property _3 = _2.node;
            bool __;
            if (_3.IsBooleanProperty)
            {
                Vallavan.Syntax.Property.BooleanProperty _4 = ((Vallavan.Syntax.Property.BooleanProperty)_3);
                (Identifier, bool, ImmutableArray<Position>) _5 = _4.Item;
                __ = _5.Item2;
            }
            else
            {
                // A property of this name that is not a boolean property throws instead of
                // yielding None; None is returned only when the property is absent.
                __ = PrintfModule.PrintFormatToStringThenFail<bool, bool>(new PrintfFormat<bool, Unit, string, bool, Vallavan.Syntax.Property>("Unexpected discriminator: %A%P()", new object[] { _2.node }, new Type[] { typeof(Vallavan.Syntax.Property) }));
            }
            return FSharpOption<bool>.Some(__);
        }
    }

    /// <summary>
    /// Returns the literal text of the named enum-literal property, or None when the property is
    /// absent.
    /// </summary>
    public FSharpOption<string> TryEnumLiteralProperty(string name)
    {
        ObjectSymbolIndexNode _ = this;
        FSharpOption<PropertyIndexNode<SymbolContext>> matchValue = _.TryGetProperty(name);
        if (matchValue == null)
        {
            return null;
        }
        else
        {
            FSharpOption<PropertyIndexNode<SymbolContext>> _1 = matchValue;
            PropertyIndexNode<SymbolContext> _2 = _1.Value;
            Vallavan.Syntax.Property _3 = _2.node;
            string __;
            if (_3.IsEnumLiteralProperty)
            {
                Vallavan.Syntax.Property.EnumLiteralProperty _4 = ((Vallavan.Syntax.Property.EnumLiteralProperty)_3);
                (Identifier, string, ImmutableArray<Position>) _5 = _4.Item;
                __ = _5.Item2;
            }
            else
            {
                // A non-enum-literal property under this name throws; only an absent property
                // yields None.
                __ = PrintfModule.PrintFormatToStringThenFail<string, string>(new PrintfFormat<string, Unit, string, string, Vallavan.Syntax.Property>("Unexpected discriminator: %A%P()", new object[] { _2.node }, new Type[] { typeof(Vallavan.Syntax.Property) }));
            }
            return FSharpOption<string>.Some(__);
        }
    }

    /// <summary>
    /// Tries to get the expression of a literal or enum literal property.
    /// </summary>
    public FSharpOption<Expression> TryGetLiteralOrEnumLiteralProperty(string name)
    {
        ObjectSymbolIndexNode _ = this;
        FSharpOption<PropertyIndexNode<SymbolContext>> matchValue = _.TryGetProperty(name);
        if (matchValue == null)
        {
            return null;
        }
        else
        {
            FSharpOption<PropertyIndexNode<SymbolContext>> _1 = matchValue;
            PropertyIndexNode<SymbolContext> _2 = _1.Value;
            // Whether the expression can be read is left to the property node itself. This method
            // only turns a missing property into None.
            return _2.node.TryLiteralOrEnumLiteralExpression(name);
        }
    }

    /// <summary>
    /// Reads precomputed data; None means no obsolete state was recorded for the object.
    /// </summary>
    public FSharpOption<ObsoleteState> TryObsoleteState()
    {
        return this.data.obsoleteState;
    }

    /// <summary>
    /// None when no codeunit subtype was recorded, for example for objects that are not codeunits.
    /// </summary>
    public FSharpOption<CodeunitSubtype> TryCodeunitSubtype()
    {
        return this.data.codeunitSubtype;
    }

    public bool IsTableTypeTemporary { get { return this.data.isTableTypeTemporary; } }

    /// <summary>
    /// All triggers that exist on the parsed object ssymbol.
    /// </summary>
    public ImmutableArray<TriggerIndexNode<SymbolContext>> Triggers { get { return this.data.triggerMap.Values; } }

    /// <summary>
    /// Checks whether the specified trigger exists on the object.
    /// </summary>
    public bool HasTrigger(string name)
    {
        return this.data.triggerMap.ContainsKey(name);
    }

    /// <summary>
    /// Gets an optional trigger with name <c>name</c> of the parsed object symbol.
    /// </summary>
    public FSharpOption<TriggerIndexNode<SymbolContext>> TryGetTrigger(string name)
    {
        IReadOnlyDictionary<string, TriggerIndexNode<SymbolContext>> _ = this.data.triggerMap;
        TriggerIndexNode<SymbolContext> triggerIndexNode = null;
        if (_.TryGetValue(name, out triggerIndexNode))
        {
            return FSharpOption<TriggerIndexNode<SymbolContext>>.Some(triggerIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// All fields of a table or table extension.
    /// </summary>
    public ImmutableArray<FieldIndexNode<SymbolContext>> Fields { get { return this.data.fieldMap.Values; } }

    /// <summary>
    /// All field modifications parsed from a <c>TableModification</c>.
    /// </summary>
    public ImmutableArray<FieldModificationIndexNode<SymbolContext>> FieldModifications { get { return this.data.fieldModificationMap.Values; } }

    /// <summary>
    /// Checks whether the specified field exists on the parsed object symbol.
    /// </summary>
    public bool HasField(string name)
    {
        return this.data.fieldMap.ContainsKey(name);
    }

    /// <summary>
    /// Checks whether the specified field modification exists on the parsed object symbol.
    /// </summary>
    public bool HasFieldModification(string name)
    {
        return this.data.fieldModificationMap.ContainsKey(name);
    }

    /// <summary>
    /// Gets an optional field with name <c>name</c> of the parsed object symbol.
    /// </summary>
    public FSharpOption<FieldIndexNode<SymbolContext>> TryGetField(string name)
    {
        IReadOnlyDictionary<string, FieldIndexNode<SymbolContext>> _ = this.data.fieldMap;
        FieldIndexNode<SymbolContext> fieldIndexNode = null;
        if (_.TryGetValue(name, out fieldIndexNode))
        {
            return FSharpOption<FieldIndexNode<SymbolContext>>.Some(fieldIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same lookup as TryGetField(name), except that a field whose obsolete state is pending
    /// removal is reported as absent.
    /// </summary>
    public FSharpOption<FieldIndexNode<SymbolContext>> TryGetNonObsoleteField(string name)
    {
        ObjectSymbolIndexNode _ = this;
        FSharpOption<FieldIndexNode<SymbolContext>> matchValue = _.TryGetField(name);
        if (matchValue == null)
        {
            return null;
        }
        else
        {
            FSharpOption<FieldIndexNode<SymbolContext>> _1 = matchValue;
            FieldIndexNode<SymbolContext> _2 = _1.Value;
            FSharpValueOption<ObsoleteState> matchValue_1 = IndexExtensions.GetObsoleteStateOption<SymbolContext>(_2);
            // A field without an obsolete state counts as not obsolete and is returned.
            if (matchValue_1.IsSome)
            {
                ObsoleteState _3 = matchValue_1.Value;
                // Only the pending-removal obsolete state hides a field. Fields in any other
                // obsolete state, or with no state at all, come back unchanged.
                if (_3.IsPending)
                {
                    return null;
                }
                else
                {
                    return matchValue;
                }
            }
            else
            {
                return matchValue;
            }
        }
    }

    /// <summary>
    /// Gets an optional field modification with name <c>name</c> of the parsed object symbol.
    /// </summary>
    public FSharpOption<FieldModificationIndexNode<SymbolContext>> TryGetFieldModification(string name)
    {
        IReadOnlyDictionary<string, FieldModificationIndexNode<SymbolContext>> _ = this.data.fieldModificationMap;
        FieldModificationIndexNode<SymbolContext> node = null;
        if (_.TryGetValue(name, out node))
        {
            return FSharpOption<FieldModificationIndexNode<SymbolContext>>.Some(node);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Gets an optional field by its id of the parsed object symbol.
    /// </summary>
    public FSharpOption<FieldIndexNode<SymbolContext>> TryGetField(int index)
    {
        // This looks up by numeric field id in a separate map from the name map, so a field can be
        // found by id even where its name lookup differs.
        IReadOnlyDictionary<int, FieldIndexNode<SymbolContext>> _ = this.data.fieldsByIndex;
        FieldIndexNode<SymbolContext> fieldIndexNode = null;
        if (_.TryGetValue(index, out fieldIndexNode))
        {
            return FSharpOption<FieldIndexNode<SymbolContext>>.Some(fieldIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Checks whether the specified key exists on the parsed object symbol.
    /// </summary>
    public bool HasKey(string name)
    {
        return this.data.keyMap.ContainsKey(name);
    }

    /// <summary>
    /// Gets an optional key with name <c>name</c> of the parsed object symbol.
    /// </summary>
    public FSharpOption<KeyIndexNode<SymbolContext>> TryGetKey(string name)
    {
        IReadOnlyDictionary<string, KeyIndexNode<SymbolContext>> _ = this.data.keyMap;
        KeyIndexNode<SymbolContext> keyIndexNode = null;
        if (_.TryGetValue(name, out keyIndexNode))
        {
            return FSharpOption<KeyIndexNode<SymbolContext>>.Some(keyIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// If the object is a table or tableextension and has a primary key, property will return the list of names of the key's fields in order.
    /// </summary>
    public ImmutableArray<string> PrimaryKeyFields { get { return this.data.primaryKeyFields; } }

    /// <summary>
    /// Gets an optional field group with name <c>name</c> of the parsed object symbol.
    /// </summary>
    public FSharpOption<FieldGroupIndexNode<SymbolContext>> TryGetFieldGroup(string name)
    {
        IReadOnlyDictionary<string, FieldGroupIndexNode<SymbolContext>> _ = this.data.fieldGroupMap;
        FieldGroupIndexNode<SymbolContext> fieldGroupIndexNode = null;
        if (_.TryGetValue(name, out fieldGroupIndexNode))
        {
            return FSharpOption<FieldGroupIndexNode<SymbolContext>>.Some(fieldGroupIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Gets an optional enum value by its name of the parsed object symbol.
    /// </summary>
    public FSharpOption<EnumValueIndexNode<SymbolContext>> TryGetEnumValue(string name)
    {
        IReadOnlyDictionary<string, EnumValueIndexNode<SymbolContext>> _ = this.data.enumValueMap;
        EnumValueIndexNode<SymbolContext> enumValueIndexNode = null;
        if (_.TryGetValue(name, out enumValueIndexNode))
        {
            return FSharpOption<EnumValueIndexNode<SymbolContext>>.Some(enumValueIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// All dotnet types declared in this object's variables, structure or as parameter types and/or return types of a procedure.
    /// </summary>
    public FrozenDictionary<string, DotNetTypeIndexNode<SymbolContext>> DotNetTypes { get { return this.data.dotNetTypeMap; } }

    /// <summary>
    /// Checks whether this object uses any dotnet type in its variables, structure, procedure parameters or return type(s).
    /// </summary>
    public bool UsesDotNetType { get { return this.usesDotNetType; } }

    /// <summary>
    /// All procedure indices in this object (including procedure indices of event publishers and subscribers, HTML/RequestPage triggers, integration procedures, allows/accesspoints, etc.).
    ///
    /// NOTE: This excludes any trigger definition and field/enum value-bound triggers/closures.
    /// </summary>
    public ImmutableArray<ProcedureIndexNode<SymbolContext>> Procedures { get { return this.procedures; } }

    /// <summary>
    /// Checks whether there is a procedure with the specified name defined in this object's scope.
    /// </summary>
    public bool HasProcedure(string name)
    {
        return this.data.procedureMap.ContainsKey(name);
    }

    /// <summary>
    /// All overloads with name equal to the specified name (or the empty array).
    /// </summary>
    public ImmutableArray<ProcedureIndexNode<SymbolContext>> GetProcedures(string name)
    {
        FrozenDictionary<string, ImmutableArray<ProcedureIndexNode<SymbolContext>>> _ = this.data.procedureMap;
        // default(ImmutableArray) is uninitialized; it is only returned after TryGetValue has
        // assigned it, so a missing name yields Empty and never a default array.
        ImmutableArray<ProcedureIndexNode<SymbolContext>> indices = default(ImmutableArray<ProcedureIndexNode<SymbolContext>>);
        if (_.TryGetValue(name, out indices))
        {
            return indices;
        }
        else
        {
            // Returns an empty array rather than None so callers can iterate over the result
            // directly.
            return ImmutableArray<ProcedureIndexNode<SymbolContext>>.Empty;
        }
    }

    /// <summary>
    /// All page controls in this object.
    /// </summary>
    public ImmutableArray<PageControlIndexNode<SymbolContext>> PageControls { get { return this.pageControls; } }

    /// <summary>
    /// An optional page control with the specified name.
    /// </summary>
    public FSharpOption<PageControlIndexNode<SymbolContext>> TryGetPageControl(string name)
    {
        FrozenDictionary<string, ImmutableArray<PageControlIndexNode<SymbolContext>>> _ = this.data.pageControlsByName;
        ImmutableArray<PageControlIndexNode<SymbolContext>> indices = default(ImmutableArray<PageControlIndexNode<SymbolContext>>);
        if (!_.TryGetValue(name, out indices))
        {
            return null;
        }
        // The name maps to an array of controls, and only the first one is returned. An entry with
        // an empty array is treated the same as a missing name.
        if (indices.Length > 0)
        {
            return FSharpOption<PageControlIndexNode<SymbolContext>>.Some(indices[0]);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// All page actions in this object.
    /// </summary>
    public ImmutableArray<PageActionIndexNode<SymbolContext>> PageActions { get { return this.pageActions; } }

    /// <summary>
    /// All page action changes in this object.
    /// </summary>
    public ImmutableArray<PageActionChangeIndexNode<SymbolContext>> ActionChanges { get { return this.data.actionChanges; } }

    /// <summary>
    /// All page control changes in this object.
    /// </summary>
    public ImmutableArray<PageControlChangeIndexNode<SymbolContext>> ControlChanges { get { return this.data.controlChanges; } }

    /// <summary>
    /// All page views in this object.
    /// </summary>
    public ImmutableArray<PageViewIndexNode<SymbolContext>> Views { get { return this.views; } }

    /// <summary>
    /// All page view changes in this object.
    /// </summary>
    public ImmutableArray<PageViewChangeIndexNode<SymbolContext>> ViewChanges { get { return this.data.viewChanges; } }

    /// <summary>
    /// An optional page view with the specified name.
    /// </summary>
    public FSharpOption<PageViewIndexNode<SymbolContext>> TryGetPageView(string name)
    {
        FrozenDictionary<string, ImmutableArray<PageViewIndexNode<SymbolContext>>> _ = this.data.pageViewsByName;
        ImmutableArray<PageViewIndexNode<SymbolContext>> indices = default(ImmutableArray<PageViewIndexNode<SymbolContext>>);
        if (!_.TryGetValue(name, out indices))
        {
            return null;
        }
        // Only the first view stored under the name is returned. An empty array gives None, just
        // as a missing name does.
        if (indices.Length > 0)
        {
            return FSharpOption<PageViewIndexNode<SymbolContext>>.Some(indices[0]);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional page action with the specified name.
    /// </summary>
    public FSharpOption<PageActionIndexNode<SymbolContext>> TryGetPageAction(string name)
    {
        FrozenDictionary<string, ImmutableArray<PageActionIndexNode<SymbolContext>>> _ = this.data.pageActionsByName;
        ImmutableArray<PageActionIndexNode<SymbolContext>> indices = default(ImmutableArray<PageActionIndexNode<SymbolContext>>);
        if (!_.TryGetValue(name, out indices))
        {
            return null;
        }
        // Only the first action stored under the name is returned. An empty array gives None, just
        // as a missing name does.
        if (indices.Length > 0)
        {
            return FSharpOption<PageActionIndexNode<SymbolContext>>.Some(indices[0]);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// All report dataitems in this object.
    /// </summary>
    public ImmutableArray<ReportDataItemIndexNode<SymbolContext>> GetReportDataItems()
    {
        return this.data.reportDataItemMap.Values;
    }

    /// <summary>
    /// An optional report dataitem with the specified name.
    /// </summary>
    public FSharpOption<ReportDataItemIndexNode<SymbolContext>> TryGetReportDataItem(string name)
    {
        IReadOnlyDictionary<string, ReportDataItemIndexNode<SymbolContext>> _ = this.data.reportDataItemMap;
        ReportDataItemIndexNode<SymbolContext> reportDataItemIndexNode = null;
        if (_.TryGetValue(name, out reportDataItemIndexNode))
        {
            return FSharpOption<ReportDataItemIndexNode<SymbolContext>>.Some(reportDataItemIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional report column with the specified name.
    /// </summary>
    public FSharpOption<ReportColumnIndexNode<SymbolContext>> TryGetReportColumn(string name)
    {
        IReadOnlyDictionary<string, ReportColumnIndexNode<SymbolContext>> _ = this.data.reportColumnMap;
        ReportColumnIndexNode<SymbolContext> reportColumnIndexNode = null;
        if (_.TryGetValue(name, out reportColumnIndexNode))
        {
            return FSharpOption<ReportColumnIndexNode<SymbolContext>>.Some(reportColumnIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional query dataitem with the specified name.
    /// </summary>
    public FSharpOption<QueryDataItemIndexNode<SymbolContext>> TryGetQueryDataItem(string name)
    {
        IReadOnlyDictionary<string, QueryDataItemIndexNode<SymbolContext>> _ = this.data.queryDataItemMap;
        QueryDataItemIndexNode<SymbolContext> queryDataItemIndexNode = null;
        if (_.TryGetValue(name, out queryDataItemIndexNode))
        {
            return FSharpOption<QueryDataItemIndexNode<SymbolContext>>.Some(queryDataItemIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional query column with the specified name.
    /// </summary>
    public FSharpOption<QueryColumnIndexNode<SymbolContext>> TryGetQueryColumn(string name)
    {
        IReadOnlyDictionary<string, QueryColumnIndexNode<SymbolContext>> _ = this.data.queryColumnMap;
        QueryColumnIndexNode<SymbolContext> queryColumnIndexNode = null;
        if (_.TryGetValue(name, out queryColumnIndexNode))
        {
            return FSharpOption<QueryColumnIndexNode<SymbolContext>>.Some(queryColumnIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional query filter with the specified name.
    /// </summary>
    public FSharpOption<QueryFilterIndexNode<SymbolContext>> TryGetQueryFilter(string name)
    {
        IReadOnlyDictionary<string, QueryFilterIndexNode<SymbolContext>> _ = this.data.queryFilterMap;
        QueryFilterIndexNode<SymbolContext> queryFilterIndexNode = null;
        if (_.TryGetValue(name, out queryFilterIndexNode))
        {
            return FSharpOption<QueryFilterIndexNode<SymbolContext>>.Some(queryFilterIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional XmlPort table element with the specified name.
    /// </summary>
    public FSharpOption<XmlPortTableElementIndexNode<SymbolContext>> TryGetXmlPortTableElement(string name)
    {
        IReadOnlyDictionary<string, XmlPortTableElementIndexNode<SymbolContext>> _ = this.data.xmlPortTableElementMap;
        XmlPortTableElementIndexNode<SymbolContext> xmlPortTableElementIndexNode = null;
        if (_.TryGetValue(name, out xmlPortTableElementIndexNode))
        {
            return FSharpOption<XmlPortTableElementIndexNode<SymbolContext>>.Some(xmlPortTableElementIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional XmlPort text element with the specified name.
    /// </summary>
    public FSharpOption<XmlPortTextElementIndexNode<SymbolContext>> TryGetXmlPortTextElement(string name)
    {
        IReadOnlyDictionary<string, XmlPortTextElementIndexNode<SymbolContext>> _ = this.data.xmlPortTextElementMap;
        XmlPortTextElementIndexNode<SymbolContext> xmlPortTextElementIndexNode = null;
        if (_.TryGetValue(name, out xmlPortTextElementIndexNode))
        {
            return FSharpOption<XmlPortTextElementIndexNode<SymbolContext>>.Some(xmlPortTextElementIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An optional XmlPort text attribute with the specified name.
    /// </summary>
    public FSharpOption<XmlPortTextAttributeIndexNode<SymbolContext>> TryGetXmlPortTextAttribute(string name)
    {
        IReadOnlyDictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> _ = this.data.xmlPortTextAttributeMap;
        XmlPortTextAttributeIndexNode<SymbolContext> xmlPortTextAttributeIndexNode = null;
        if (_.TryGetValue(name, out xmlPortTextAttributeIndexNode))
        {
            return FSharpOption<XmlPortTextAttributeIndexNode<SymbolContext>>.Some(xmlPortTextAttributeIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// All XmlPort field elements in this object.
    /// </summary>
    public ImmutableArray<XmlPortFieldElementIndexNode<SymbolContext>> XmlPortFieldElements { get { return this.data.xmlPortFieldElementMap.Values; } }

    /// <summary>
    /// All XmlPort field attributes in this object.
    /// </summary>
    public ImmutableArray<XmlPortFieldAttributeIndexNode<SymbolContext>> XmlPortFieldAttributes { get { return this.data.xmlPortFieldAttributeMap.Values; } }

    /// <summary>
    /// An optional protected variable with the specified name.
    /// </summary>
    public FSharpOption<VariableIndexNode<SymbolContext>> TryGetProtectedVariable(string name)
    {
        IReadOnlyDictionary<string, VariableIndexNode<SymbolContext>> _ = this.data.protectedVariableMap;
        VariableIndexNode<SymbolContext> variableIndexNode = null;
        if (_.TryGetValue(name, out variableIndexNode))
        {
            return FSharpOption<VariableIndexNode<SymbolContext>>.Some(variableIndexNode);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// None when the object declares no request page.
    /// </summary>
    public FSharpOption<RequestPageIndexNode<SymbolContext>> RequestPage { get { return this.data.requestPage; } }

    /// <summary>
    /// Search nodes in this object.
    /// </summary>
    public IEnumerable<ObjectIndexSearchResult<SymbolContext>> Search(ObjectIndexSearch search)
    {
        // Only the field searches make use of this option-to-sequence converter. The other cases
        // wrap their single optional result through OptionToSeq.
        FSharpTypeFunc optionToSeq = IndexSearchHelpers.OptionToSeqFactory.Instance;
        switch (search)
        {
            case ObjectIndexSearch.KeySearch keySearch:
                {
                    // A key is matched by the text of its identifiers, taken in order, so the
                    // identifiers are mapped to strings first.
                    FSharpList<Identifier> key = keySearch.item;
                    FSharpFunc<Identifier, string> identifierText = IndexSearchHelpers.IdentifierTextSelector.Instance;
                    FSharpList<string> nameKey = ListModule.Map(identifierText, key);
                    return new IndexSearchHelpers.KeySearchResultSequence(this, identifierText, nameKey, null, 0, null);
                }

            case ObjectIndexSearch.ProcedureSearch procedureSearch:
                {
                    ProcedureSearchScope scope = procedureSearch.item2;
                    string name = procedureSearch.item1;
                    return new IndexSearchHelpers.ProcedureSearchResultSequence(this, scope, name, null, 0, null);
                }

            case ObjectIndexSearch.PropertySearch propertySearch:
                {
                    string name = propertySearch.item;
                    FSharpOption<PropertyIndexNode<SymbolContext>> property = this.TryGetProperty(name);
                    // Each single-name search returns a sequence of zero or one result, depending
                    // on whether the lookup found anything.
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = property == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewPropertyIndex(property.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            case ObjectIndexSearch.TriggerSearch triggerSearch:
                {
                    string name = triggerSearch.item;
                    FSharpOption<TriggerIndexNode<SymbolContext>> trigger = this.TryGetTrigger(name);
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = trigger == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewTriggerIndex(trigger.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            case ObjectIndexSearch.FieldSearch fieldSearch:
                {
                    string name = fieldSearch.item;
                    return new IndexSearchHelpers.FieldSearchResultSequence(this, optionToSeq, name, null, 0, null);
                }

            case ObjectIndexSearch.FieldNumberSearch fieldNumberSearch:
                {
                    int id = fieldNumberSearch.item;
                    return new IndexSearchHelpers.FieldIndexSearchResultSequence(this, optionToSeq, id, null, 0, null);
                }

            case ObjectIndexSearch.PageControlSearch pageControlSearch:
                {
                    string name = pageControlSearch.item;
                    return new IndexSearchHelpers.PageControlSearchResultSequence(this, name, 0, null);
                }

            case ObjectIndexSearch.PageControlChangeSearch pageControlChangeSearch:
                {
                    string name = pageControlChangeSearch.item;
                    return new IndexSearchHelpers.PageControlChangeSearchResultSequence(this, name, null, 0, null);
                }

            case ObjectIndexSearch.PageActionSearch pageActionSearch:
                {
                    string name = pageActionSearch.item;
                    return new IndexSearchHelpers.PageActionSearchResultSequence(this, name, 0, null);
                }

            case ObjectIndexSearch.PageActionChangeSearch pageActionChange:
                {
                    string name = pageActionChange.item;
                    return new IndexSearchHelpers.PageActionChangeSearchResultSequence(this, name, null, 0, null);
                }

            // A request page search carries no name. It matches on the case flag and yields the
            // object's request page, if there is one.
            case ObjectIndexSearch when search.IsRequestPageSearch:
                {
                    FSharpOption<RequestPageIndexNode<SymbolContext>> requestPage = this.data.requestPage;
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = requestPage == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewRequestPageIndex(requestPage.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            case ObjectIndexSearch.ReportDataItemSearch reportDataItemSearch:
                {
                    string name = reportDataItemSearch.item;
                    FSharpOption<ReportDataItemIndexNode<SymbolContext>> dataItem = this.TryGetReportDataItem(name);
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = dataItem == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewReportDataItemIndex(dataItem.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            case ObjectIndexSearch.QueryColumnSearch queryColumnSearch:
                {
                    string name = queryColumnSearch.item;
                    FSharpOption<QueryColumnIndexNode<SymbolContext>> column = this.TryGetQueryColumn(name);
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = column == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewQueryColumnIndex(column.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            case ObjectIndexSearch.QueryFilterSearch queryFilterSearch:
                {
                    string name = queryFilterSearch.item;
                    FSharpOption<QueryFilterIndexNode<SymbolContext>> filter = this.TryGetQueryFilter(name);
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = filter == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewQueryFilterIndex(filter.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            case ObjectIndexSearch.EnumValueSearch enumValueSearch:
                {
                    string name = enumValueSearch.item;
                    FSharpOption<EnumValueIndexNode<SymbolContext>> enumValue = this.TryGetEnumValue(name);
                    FSharpOption<ObjectIndexSearchResult<SymbolContext>> result = enumValue == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewEnumValueIndex(enumValue.Value));
                    return IndexSearchHelpers.OptionToSeq<ObjectIndexSearchResult<SymbolContext>>(result);
                }

            // This searches by name across every element kind the name search sequence covers, not
            // just one kind.
            case ObjectIndexSearch.ExternallyReachableSearch s:
                {
                    string name = s.item;
                    return new IndexSearchHelpers.NameSearchResultSequence(this, name, null, null, null, null, null, 0, null);
                }

            // A search kind with no matching case returns an empty sequence instead of throwing.
            default:
                {
                    return SeqModule.Empty<ObjectIndexSearchResult<SymbolContext>>();
                }
        }
    }
}
