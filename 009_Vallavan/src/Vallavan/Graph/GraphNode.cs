/*
 * Represents a node in a graph as one of three kinds: a module, a named object, or a syntax
 * element. Callers create nodes through the static New factories, because the base constructor and
 * the case constructors are internal. Each kind stores a numeric node id and its own readonly
 * fields. The base class answers kind-specific questions uniformly and returns ValueNone where a
 * kind lacks the data. Equality, hashing and ordering first rank the kinds as Module 0, Object 1
 * and Syntax 2, and only same-kind pairs are passed to Support.GraphNodeHelpers. SortKey walks a
 * Forest through the same helpers to collect the enclosing context, and IsEquivalentTo gives a
 * looser, field-by-field match.
 */
namespace Vallavan.Graph
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using Microsoft.FSharp.Core;
    using Vallavan.Basis;
    using Vallavan.Syntax;
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

    /// <summary>
    /// Abstract base of the three node kinds. The F# attributes present it to F# code as a union
    /// that must be matched with qualified case names. DebuggerDisplay shows only the Id in
    /// debugger windows.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplay("{Id}")]
    public abstract class GraphNode : global::System.IEquatable<GraphNode>, global::System.Collections.IStructuralEquatable, global::System.IComparable<GraphNode>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Internal, so only types in this assembly can derive from it; the three nested kinds are
        /// the subclasses used throughout this file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
        internal GraphNode()
        {
        }
        /// <summary>
        /// Creates the Module kind, which has union case index 0 and the lowest tag in every
        /// ordering. It stores the node id and the module Guid as given.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Graph.GraphNode NewModule(long _nodeId, global::System.Guid _moduleId) => new global::Vallavan.Graph.GraphNode.Module(_nodeId, _moduleId);
        /// <summary>
        /// A plain type test that is true only for Module. Like the other Is properties and Tag, it
        /// is hidden from the debugger's browse view.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsModule
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is global::Vallavan.Graph.GraphNode.Module;
            }
        }
        /// <summary>
        /// Creates the Object kind, which has case index 1. The name is stored without checks, so
        /// null or empty names are kept as passed in.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Graph.GraphNode NewObject(long _nodeId, ObjectType _objectType, string _name) => new global::Vallavan.Graph.GraphNode.Object(_nodeId, _objectType, _name);
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsObject
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is global::Vallavan.Graph.GraphNode.Object;
            }
        }
        /// <summary>
        /// Creates the Syntax kind, which has case index 2. Name, position and the publisher flag
        /// are optional value options, while the flow-node flag is always present.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Graph.GraphNode NewSyntax(long _nodeId, NodeLabel _label, FSharpValueOption<string> _name, FSharpValueOption<int> _position, bool _isFlowNode, FSharpValueOption<bool> _isPublisher) => new global::Vallavan.Graph.GraphNode.Syntax(_nodeId, _label, _name, _position, _isFlowNode, _isPublisher);
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSyntax
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is global::Vallavan.Graph.GraphNode.Syntax;
            }
        }
        /// <summary>
        /// Maps the kind to 0, 1 or 2 by testing Syntax first and then Object. Any other subclass
        /// falls through to 0, which for the nested kinds means Module. The same three-step test is
        /// repeated in the comparison and equality methods below, so a change here must be made
        /// there too.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                int tag;
                if (this is global::Vallavan.Graph.GraphNode.Syntax)
                {
                    tag = 2;
                }
                else if (this is global::Vallavan.Graph.GraphNode.Object)
                {
                    tag = 1;
                }
                else
                {
                    tag = 0;
                }
                return tag;
            }
        }
        /// <summary>
        /// Formats the node with F#'s %+A structured printer, which renders the case name and its
        /// fields. This is fuller than the Id-only DebuggerDisplay text.
        /// </summary>
        public override string ToString() => PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.GraphNode, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Graph.GraphNode>("%+A")).Invoke(this);
        /// <summary>
        /// Orders nodes by kind tag first, so every Module sorts before every Object and every
        /// Object before every Syntax. Only same-kind pairs reach CompareNodes. For example, a
        /// Syntax (tag 2) compared with an Object (tag 1) returns 2 - 1 = 1 without reading any
        /// fields.
        /// </summary>
        public int CompareTo(global::Vallavan.Graph.GraphNode obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int tag;
                    if (this is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag = 2;
                    }
                    else if (this is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int tag2;
                    if (obj is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag2 = 2;
                    }
                    else if (obj is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    // Equal tags mean both nodes are the same nested class, which the helper's
                    // field comparison depends on.
                    if (tag == tag2)
                    {
                        return global::Support.GraphNodeHelpers.CompareNodes(this, obj, null);
                    }
                    // The difference ranges from -2 to 2. Callers should read only its sign.
                    return tag - tag2;
                }
                // A non-null node compares greater than a null argument, so null sorts first.
                return 1;
            }
            else
            {
                // This branch follows F# comparison rules: null is less than any node and equal to
                // another null.
                if (obj is not null)
                {
                    return -1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Uses a direct cast, so an argument that is not a GraphNode throws InvalidCastException
        /// instead of returning a result. A null argument casts to null and follows the null rules
        /// of the typed overload.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((global::Vallavan.Graph.GraphNode)obj);
        /// <summary>
        /// The IStructuralComparable form. It uses the same tag-first ordering as the typed
        /// CompareTo, but same-kind pairs go to CompareNodesWithComparer along with the caller's
        /// comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws for a non-GraphNode argument before any null check runs.
            var objTyped = (global::Vallavan.Graph.GraphNode)obj;
            if (this is not null)
            {
                if ((global::Vallavan.Graph.GraphNode)obj is not null)
                {
                    int tag;
                    if (this is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag = 2;
                    }
                    else if (this is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int tag2;
                    if (objTyped is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag2 = 2;
                    }
                    else if (objTyped is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    if (tag == tag2)
                    {
                        return global::Support.GraphNodeHelpers.CompareNodesWithComparer(comp, this, objTyped, null);
                    }
                    // Kinds that differ are ordered by tag alone, exactly as in the typed
                    // overload, so both overloads agree on cross-kind order.
                    return tag - tag2;
                }
                return 1;
            }
            else
            {
                if ((global::Vallavan.Graph.GraphNode)obj is not null)
                {
                    return -1;
                }
                return 0;
            }
        }
        /// <summary>
        /// The IStructuralEquatable hash delegates entirely to HashNodeWithComparer. It must stay
        /// consistent with Equals(GraphNode, IEqualityComparer): nodes that compare equal under a
        /// comparer must hash alike under that comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                return global::Support.GraphNodeHelpers.HashNodeWithComparer(comp, this, null);
            }
            return 0;
        }
        /// <summary>
        /// Sealed so no subclass can change it. It routes through F#'s GenericEqualityComparer, so
        /// the plain hash and the comparer-based hash follow one rule.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Nodes of different kinds are never equal. Same-kind pairs go to NodeEqualsWithComparer
        /// with the supplied comparer, and two null references count as equal.
        /// </summary>
        public bool Equals(global::Vallavan.Graph.GraphNode obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int tag;
                    if (this is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag = 2;
                    }
                    else if (this is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int tag2;
                    if (obj is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag2 = 2;
                    }
                    else if (obj is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    if (tag == tag2)
                    {
                        return global::Support.GraphNodeHelpers.NodeEqualsWithComparer(this, obj, comp, null);
                    }
                    return false;
                }
                return false;
            }
            // Reached only with a null receiver; it returns true exactly when the argument is also
            // null.
            return !(obj is not null);
        }
        /// <summary>
        /// The object overload returns false for null or any non-GraphNode value instead of
        /// throwing, unlike CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is global::Vallavan.Graph.GraphNode graphNode && this.Equals(graphNode, comp);
        /// <summary>
        /// Determines whether the two nodes are equivalent.
        /// </summary>
        /// <param name="other">The other node to compare to.</param>
        public bool IsEquivalentTo(global::Vallavan.Graph.GraphNode other)
        {
            // Each case returns a result only when other has the same kind. A different kind or a
            // null other breaks out to the final false, so cross-kind nodes are never equivalent.
            switch (this)
            {
                case GraphNode.Object _this:
                    if (other is GraphNode.Object _other)
                    {
                        // Object nodes need the same id and object type, but names compare
                        // ordinally and ignore case. For example, "Customer" and "CUSTOMER" are
                        // equivalent, and two null names also match.
                        return _this._nodeId == _other._nodeId && _this._objectType == _other._objectType && string.Equals(_this._name, _other._name, StringComparison.OrdinalIgnoreCase);
                    }
                    break;
                case GraphNode.Syntax _this:
                    if (other is GraphNode.Syntax _otherSyntax)
                    {
                        // Arguments go other-first, then this, for each field pair. The publisher
                        // flag is not passed, so two syntax nodes that differ only in that flag
                        // can still match.
                        return global::Support.GraphNodeHelpers.MatchesSyntaxNode(_otherSyntax._position, _this._position, _otherSyntax._label, _this._label, _otherSyntax._nodeId, _this._nodeId, _otherSyntax._name, _this._name, _otherSyntax._isFlowNode, _this._isFlowNode, null);
                    }
                    break;
                case GraphNode.Module _this:
                    if (other is GraphNode.Module _otherModule)
                    {
                        // Module nodes need both the same node id and the same module Guid.
                        return _this._nodeId == _otherModule._nodeId && _this._moduleId.Equals(_otherModule._moduleId);
                    }
                    break;
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// Reads the node id from whichever kind this is. The default branch casts to Module, so
        /// any subclass other than the three nested kinds would throw InvalidCastException here.
        /// </summary>
        public long Id
        {
            get
            {
                long id;
                switch (this)
                {
                    case GraphNode.Object object0:
                        {
                            id = object0._nodeId;
                            break;
                        }
                    case GraphNode.Syntax syntax:
                        {
                            id = syntax._nodeId;
                            break;
                        }
                    default:
                        {
                            id = ((GraphNode.Module)this)._nodeId;
                            break;
                        }
                }
                return id;
            }
        }
        /// <summary>
        /// True only for Module nodes, the same test as IsModule. Object and Syntax nodes are never
        /// top.
        /// </summary>
        public bool IsTop
        {
            get
            {
                return this is GraphNode.Module;
            }
        }
        /// <summary>
        /// Only a Module returns ValueSome with its Guid. An Object returns ValueNone directly, and
        /// a Syntax breaks out of the switch to the trailing ValueNone.
        /// </summary>
        public FSharpValueOption<Guid> ModuleId
        {
            get
            {
                GraphNode.Module module;
                switch (this)
                {
                    case GraphNode.Object:
                        return FSharpValueOption<global::System.Guid>.ValueNone;
                    default:
                        {
                            // Without this break, a Syntax node would fall into the Module cast
                            // below and throw.
                            if (this is GraphNode.Syntax)
                            {
                                break;
                            }
                        }
                        {
                            module = (GraphNode.Module)this;
                            return FSharpValueOption<global::System.Guid>.NewValueSome(module._moduleId);
                        }
                }
                return FSharpValueOption<global::System.Guid>.ValueNone;
            }
        }
        /// <summary>
        /// Only Object nodes carry an object type. The Label property maps the same value onto a
        /// NodeLabel.
        /// </summary>
        public FSharpValueOption<ObjectType> ObjectType
        {
            get
            {
                GraphNode.Object @object;
                switch (this)
                {
                    case GraphNode.Object object0:
                        {
                            @object = object0;
                            return FSharpValueOption<global::Vallavan.Syntax.ObjectType>.NewValueSome(@object._objectType);
                        }
                    default:
                        return FSharpValueOption<global::Vallavan.Syntax.ObjectType>.ValueNone;
                }
            }
        }
        /// <summary>
        /// Wraps the stored name as it is, so an Object built with a null name gives
        /// ValueSome(null), not ValueNone.
        /// </summary>
        public FSharpValueOption<string> ObjectName
        {
            get
            {
                GraphNode.Object @object;
                switch (this)
                {
                    case GraphNode.Object object0:
                        {
                            @object = object0;
                            return FSharpValueOption<string>.NewValueSome(@object._name);
                        }
                    default:
                        return FSharpValueOption<string>.ValueNone;
                }
            }
        }
        /// <summary>
        /// Returns a Syntax node's position unchanged, which may itself be ValueNone. For example,
        /// a Syntax node built with position ValueSome 7 yields ValueSome 7. Object and Module
        /// nodes always yield ValueNone.
        /// </summary>
        public FSharpValueOption<int> LocalKey
        {
            get
            {
                switch (this)
                {
                    case GraphNode.Object:
                        return FSharpValueOption<global::System.Int32>.ValueNone;
                    default:
                        {
                            // Breaking out of the switch is how the Syntax case reaches the return
                            // below; a Module node returns ValueNone in the next step.
                            if (this is GraphNode.Syntax)
                            {
                                break;
                            }
                        }
                        return FSharpValueOption<global::System.Int32>.ValueNone;
                }
                return ((GraphNode.Syntax)this)._position;
            }
        }
        /// <summary>
        /// Same shape as LocalKey. A Syntax node passes through its optional publisher flag, and
        /// every other kind yields ValueNone.
        /// </summary>
        public FSharpValueOption<bool> IsPublisher
        {
            get
            {
                switch (this)
                {
                    case GraphNode.Object:
                        return FSharpValueOption<global::System.Boolean>.ValueNone;
                    default:
                        {
                            if (this is GraphNode.Syntax)
                            {
                                break;
                            }
                        }
                        return FSharpValueOption<bool>.ValueNone;
                }
                return ((GraphNode.Syntax)this)._isPublisher;
            }
        }
        /// <summary>
        /// Object nodes map their ObjectType onto a NodeLabel, and each type maps to the label of
        /// the same name except DotNet, which becomes DotNetPackage. Syntax nodes return their
        /// stored label, and Module nodes always return NodeLabel.Module.
        /// </summary>
        public NodeLabel Label
        {
            get
            {
                NodeLabel label;
                switch (this)
                {
                    case GraphNode.Object @object:
                        {
                            var objectKind = @object._objectType;
                            switch (objectKind)
                            {
                                case global::Vallavan.Syntax.ObjectType.Table:
                                    label = NodeLabel.Table;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.TableExtension:
                                    label = NodeLabel.TableExtension;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.Page:
                                    label = NodeLabel.Page;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.PageExtension:
                                    label = NodeLabel.PageExtension;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.Report:
                                    label = NodeLabel.Report;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.ReportExtension:
                                    label = NodeLabel.ReportExtension;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.Codeunit:
                                    label = NodeLabel.Codeunit;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.XmlPort:
                                    label = NodeLabel.XmlPort;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.Query:
                                    label = NodeLabel.Query;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.ControlAddIn:
                                    label = NodeLabel.ControlAddIn;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.Enum:
                                    label = NodeLabel.Enum;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.EnumExtension:
                                    label = NodeLabel.EnumExtension;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.PageCustomization:
                                    label = NodeLabel.PageCustomization;
                                    break;
                                case global::Vallavan.Syntax.ObjectType.Profile:
                                    label = NodeLabel.Profile;
                                    break;
                                // Object types not matched above are handled by a second switch. A
                                // type matched by neither switch throws, so every new ObjectType
                                // value needs a case here before Label works for it.
                                default:
                                    {
                                        switch (objectKind)
                                        {
                                            // This is the one type whose label name differs from
                                            // its ObjectType name.
                                            case global::Vallavan.Syntax.ObjectType.DotNet:
                                                label = NodeLabel.DotNetPackage;
                                                break;
                                            case global::Vallavan.Syntax.ObjectType.Interface:
                                                label = NodeLabel.Interface;
                                                break;
                                            case global::Vallavan.Syntax.ObjectType.PermissionSet:
                                                label = NodeLabel.PermissionSet;
                                                break;
                                            case global::Vallavan.Syntax.ObjectType.PermissionSetExtension:
                                                label = NodeLabel.PermissionSetExtension;
                                                break;
                                            case global::Vallavan.Syntax.ObjectType.Entitlement:
                                                label = NodeLabel.Entitlement;
                                                break;
                                            default:
                                                // Throws a plain Exception, not an argument
                                                // exception, so callers catching narrower types will
                                                // not intercept it.
                                                throw new global::System.Exception("Unknown object type");
                                        }
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            // Non-Object nodes: a Syntax returns the label it was built with, and
                            // anything else is treated as a Module.
                            if (this is GraphNode.Syntax)
                            {
                                label = ((GraphNode.Syntax)this)._label;
                            }
                            else
                            {
                                label = NodeLabel.Module;
                            }
                            break;
                        }
                }
                return label;
            }
        }
        /// <summary>
        /// Creates four FSharpRef cells set to ValueNone and lets CollectEnclosingContext fill them
        /// from the forest, starting at this node. The cells are then read into a tuple of module
        /// id, object type, name and position. Any slot the helper does not set stays ValueNone in
        /// the result.
        /// </summary>
        public global::System.Tuple<FSharpValueOption<Guid>, FSharpValueOption<ObjectType>, FSharpValueOption<string>, FSharpValueOption<int>> SortKey(Forest<long, global::Vallavan.Graph.GraphNode> forest)
        {
            var moduleId = new global::Microsoft.FSharp.Core.FSharpRef<FSharpValueOption<Guid>>(FSharpValueOption<Guid>.ValueNone);
            var objectType = new global::Microsoft.FSharp.Core.FSharpRef<FSharpValueOption<ObjectType>>(FSharpValueOption<ObjectType>.ValueNone);
            var name = new global::Microsoft.FSharp.Core.FSharpRef<FSharpValueOption<string>>(FSharpValueOption<string>.ValueNone);
            var position = new global::Microsoft.FSharp.Core.FSharpRef<FSharpValueOption<int>>(FSharpValueOption<int>.ValueNone);
            // The helper writes through the ref cells, so they must exist before this call and be
            // read only after it returns.
            global::Support.GraphNodeHelpers.CollectEnclosingContext(forest, moduleId, objectType, name, position, this);
            // Reads the contents after the helper has run; reading them earlier would give four
            // ValueNone values.
            return new global::System.Tuple<FSharpValueOption<Guid>, FSharpValueOption<ObjectType>, FSharpValueOption<string>, FSharpValueOption<int>>(moduleId.contents, objectType.contents, name.contents, position.contents);
        }
        /// <summary>
        /// The IEquatable form. It uses the same tag gate as the comparer overload, then NodeEquals
        /// without a comparer, and two nulls are equal. This method, GetHashCode and CompareTo are
        /// expected to agree on which nodes are the same.
        /// </summary>
        public bool Equals(global::Vallavan.Graph.GraphNode obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int tag;
                    if (this is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag = 2;
                    }
                    else if (this is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int tag2;
                    if (obj is global::Vallavan.Graph.GraphNode.Syntax)
                    {
                        tag2 = 2;
                    }
                    else if (obj is global::Vallavan.Graph.GraphNode.Object)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    if (tag == tag2)
                    {
                        return global::Support.GraphNodeHelpers.NodeEquals(this, obj, null);
                    }
                    return false;
                }
                return false;
            }
            return !(obj is not null);
        }
        /// <summary>
        /// Sealed so all three kinds share one equality. A null or non-GraphNode argument returns
        /// false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is global::Vallavan.Graph.GraphNode graphNode && this.Equals(graphNode);
        /// <summary>
        /// The Module kind holds a node id and the module Guid. It is the only kind that reports
        /// IsTop and a ModuleId, and its label is always Module.
        /// </summary>
        [Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Graph.GraphNode.ModuleDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{Id}")]
        public class Module : global::Vallavan.Graph.GraphNode
        {
            /// <summary>
            /// The backing fields are hidden from debugger browsing; the debug view shows them
            /// through nodeId and moduleId instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly long _nodeId;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::System.Guid _moduleId;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
            internal Module(long _nodeId, global::System.Guid _moduleId)
            {
                this._nodeId = _nodeId;
                this._moduleId = _moduleId;
            }
            /// <summary>
            /// A public read-only view of the id, tagged as field 0 of case 0 for F# reflection.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public long nodeId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._nodeId;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::System.Guid moduleId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._moduleId;
                }
            }
        }
        /// <summary>
        /// The Object kind holds a node id, an object type and a name. The object type determines
        /// its Label through the mapping in the base class.
        /// </summary>
        [Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Graph.GraphNode.ObjectDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{Id}")]
        public class Object : global::Vallavan.Graph.GraphNode
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly long _nodeId;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly ObjectType _objectType;
            /// <summary>
            /// Stored as given and compared case-insensitively in IsEquivalentTo. ObjectName wraps
            /// it without checking for null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string _name;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
            internal Object(long _nodeId, ObjectType _objectType, string _name)
            {
                this._nodeId = _nodeId;
                this._objectType = _objectType;
                this._name = _name;
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public long nodeId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._nodeId;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public ObjectType objectType
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._objectType;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string name
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._name;
                }
            }
        }
        /// <summary>
        /// The Syntax kind holds a node id, an explicit label, an optional name and position, a
        /// flow-node flag and an optional publisher flag.
        /// </summary>
        [Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Graph.GraphNode.SyntaxDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{Id}")]
        public class Syntax : global::Vallavan.Graph.GraphNode
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly long _nodeId;
            /// <summary>
            /// Returned as is by Label. Unlike the Object kind, this label is not derived from an
            /// object type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly NodeLabel _label;
            /// <summary>
            /// Optional, unlike the Object kind's name, which is always present though possibly
            /// null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpValueOption<string> _name;
            /// <summary>
            /// Exposed on the base class as LocalKey and compared in IsEquivalentTo.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpValueOption<int> _position;
            /// <summary>
            /// A plain bool that is always present and is compared in IsEquivalentTo.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool _isFlowNode;
            /// <summary>
            /// Exposed on the base class through IsPublisher but left out of IsEquivalentTo.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpValueOption<bool> _isPublisher;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
            internal Syntax(long _nodeId, NodeLabel _label, FSharpValueOption<string> _name, FSharpValueOption<int> _position, bool _isFlowNode, FSharpValueOption<bool> _isPublisher)
            {
                this._nodeId = _nodeId;
                this._label = _label;
                this._name = _name;
                this._position = _position;
                this._isFlowNode = _isFlowNode;
                this._isPublisher = _isPublisher;
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public long nodeId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._nodeId;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public NodeLabel label
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._label;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public FSharpValueOption<string> name
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._name;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 3)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public FSharpValueOption<int> position
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._position;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 4)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool isFlowNode
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._isFlowNode;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 5)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public FSharpValueOption<bool> isPublisher
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._isPublisher;
                }
            }
        }
        /// <summary>
        /// A debugger proxy for Module, named by its DebuggerTypeProxy attribute. It keeps the node
        /// and re-exposes its fields, because the backing fields are hidden from the debugger.
        /// </summary>
        internal class ModuleDebugView
        {
            /// <summary>
            /// Read directly by the properties below, so the proxy shows the node's current field
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.Graph.GraphNode.Module _obj;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
            public ModuleDebugView(global::Vallavan.Graph.GraphNode.Module obj)
            {
                this._obj = obj;
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public long nodeId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._nodeId;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::System.Guid moduleId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._moduleId;
                }
            }
        }
        /// <summary>
        /// A debugger proxy for Object that shows the id, object type and name in place of the
        /// hidden backing fields.
        /// </summary>
        internal class ObjectDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.Graph.GraphNode.Object _obj;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
            public ObjectDebugView(global::Vallavan.Graph.GraphNode.Object obj)
            {
                this._obj = obj;
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public long nodeId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._nodeId;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public ObjectType objectType
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._objectType;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string name
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._name;
                }
            }
        }
        /// <summary>
        /// A debugger proxy for Syntax that shows all six fields, including the optional ones as
        /// value options.
        /// </summary>
        internal class SyntaxDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.Graph.GraphNode.Syntax _obj;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNode))]
            public SyntaxDebugView(global::Vallavan.Graph.GraphNode.Syntax obj)
            {
                this._obj = obj;
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public long nodeId
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._nodeId;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public NodeLabel label
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._label;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public FSharpValueOption<string> name
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._name;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 3)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public FSharpValueOption<int> position
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._position;
                }
            }
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 4)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool isFlowNode
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._isFlowNode;
                }
            }
            /// <summary>
            /// The publisher flag stays visible in the debugger even though IsEquivalentTo ignores
            /// it.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 5)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public FSharpValueOption<bool> isPublisher
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._isPublisher;
                }
            }
        }
    }
}
