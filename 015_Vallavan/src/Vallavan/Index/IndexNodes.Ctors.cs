/*
 * Internal constructors for page, query and variable index nodes. Each passes the name and context
 * to its base constructor and stores the remaining arguments in fields. Action nodes also pass an
 * empty PageActionIndexNode option (ValueNone) to their base. Action groups and areas, and real
 * actions, copy their child actions into the inherited extendedActions collection instead of
 * keeping the F# list given to them.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

// Constructors of the AL index nodes, in the argument order the symbol indexer builds them with.

public sealed partial class SystemPartControlIndexNode<c>
{
    /// <summary>
    /// Context comes first among the parameters, but the base call takes the name first; callers
    /// must match this parameter order.
    /// </summary>
    internal SystemPartControlIndexNode(FSharpOption<c> context, Identifier name, Identifier systemPartType, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers)
        : base(name, context)
    {
        this.systemPartType = systemPartType;
        this.properties = properties;
        this.triggers = triggers;
    }
}

public sealed partial class PagePartControlIndexNode<c>
{
    internal PagePartControlIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, ObjectReference part)
        : base(name, context)
    {
        this.properties = properties;
        this.poref = part;
    }
}

public sealed partial class PageUserControlIndexNode<c>
{
    internal PageUserControlIndexNode(FSharpOption<c> context, Identifier name, ObjectReference control, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers)
        : base(name, context)
    {
        this.controlObjectRef = control;
        this.properties = properties;
        this.triggers = triggers;
    }
}

public sealed partial class PageRealActionIndexNode<c>
{
    /// <summary>
    /// ValueNone fills the base's PageActionIndexNode option, so a real action starts with that
    /// option unset.
    /// </summary>
    internal PageRealActionIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, FSharpList<PageActionIndexNode<c>> actions, FSharpOption<int> level)
        : base(name, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
    {
        this.properties = properties;
        this.triggers = triggers;
        // Each given action is copied into extendedActions in list order; the F# list itself is
        // not kept.
        this.extendedActions.AddRange(actions);
        // Level stays an option; None means no level was given.
        this.level = level;
    }
}

public sealed partial class PageActionGroupIndexNode<c>
{
    internal PageActionGroupIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, FSharpList<PageActionIndexNode<c>> actions)
        : base(name, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
    {
        this.properties = properties;
        this.extendedActions.AddRange(actions);
    }
}

public sealed partial class SystemActionIndexNode<c>
{
    /// <summary>
    /// Same base call as a real action, but a system action takes no child actions and no level.
    /// </summary>
    internal SystemActionIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers)
        : base(name, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
    {
        this.properties = properties;
        this.triggers = triggers;
    }
}

public sealed partial class PageActionAreaIndexNode<c>
{
    internal PageActionAreaIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, FSharpList<PageActionIndexNode<c>> actions)
        : base(name, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
    {
        this.properties = properties;
        this.extendedActions.AddRange(actions);
    }
}

public sealed partial class PageViewIndexNode<c>
{
    internal PageViewIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, FSharpList<PageControlChangeIndexNode<c>> controlChanges)
        : base(name, context)
    {
        this.properties = properties;
        this.controlChanges = controlChanges;
        // Starts with an empty mutable list of applied changes that is kept apart from the
        // controlChanges passed in, so changes can be added to it later.
        this.appliedChanges = new List<PageViewChangeIndexNode<c>>();
    }
}

public sealed partial class QueryFilterIndexNode<c>
{
    /// <summary>
    /// Properties come before the name here, unlike the other constructors in this file, which take
    /// the name right after the context.
    /// </summary>
    internal QueryFilterIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, Identifier name, Identifier field)
        : base(name, context)
    {
        this.properties = properties;
        this.@field = field;
    }
}

public sealed partial class VariableIndexNode<c>
{
    /// <summary>
    /// The type node goes into VariableType, which the TypeNode accessor reads back.
    /// </summary>
    internal VariableIndexNode(FSharpOption<c> context, FSharpList<AnnotationIndexNode<c>> annotations, Identifier name, TypeDefinitionIndexNode<c> type, VariableScope scope)
        : base(name, context)
    {
        this.annos = annotations;
        this.VariableType = type;
        this.variableScope = scope;
    }
}

public sealed partial class PageActionSeparatorIndexNode<c>
{
    /// <summary>
    /// A separator takes only a name and a context; its properties and triggers are not set here.
    /// </summary>
    internal PageActionSeparatorIndexNode(FSharpOption<c> context, Identifier name)
        : base(name, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
    {
    }
}
