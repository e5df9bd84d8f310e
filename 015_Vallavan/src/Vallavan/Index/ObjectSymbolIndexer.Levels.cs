using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSymbolIndexer
{
    /// <summary>Moves the fold context one container level down.</summary>
    internal sealed class LowerLevel : FSharpFunc<ContainerLevel, ContainerLevel>
    {
        internal static readonly LowerLevel Instance = new();
        public override ContainerLevel Invoke(ContainerLevel level) => ContainerLevel.NewContainerLevelLower(level);
    }

    /// <summary>Entering a Statement node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForStatement : FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForStatement Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>> node) => LowerLevel.Instance;
    }

    /// <summary>Entering a PageLayout node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForPageLayout : FSharpFunc<PageLayout, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForPageLayout Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(PageLayout node) => LowerLevel.Instance;
    }

    /// <summary>Entering a PageActions node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForPageActions : FSharpFunc<PageActions, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForPageActions Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(PageActions node) => LowerLevel.Instance;
    }

    /// <summary>Entering a Keys node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForKeys : FSharpFunc<Keys, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForKeys Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(Keys node) => LowerLevel.Instance;
    }

    /// <summary>Entering a Fields node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForFields : FSharpFunc<Fields, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForFields Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(Fields node) => LowerLevel.Instance;
    }

    /// <summary>Entering a FieldGroups node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForFieldGroups : FSharpFunc<FieldGroups, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForFieldGroups Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(FieldGroups node) => LowerLevel.Instance;
    }

    /// <summary>Entering a PropertyContext node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForPropertyContext : FSharpFunc<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForPropertyContext Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>> node) => LowerLevel.Instance;
    }

    /// <summary>Entering a QueryElements node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForQueryElements : FSharpFunc<QueryElements, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForQueryElements Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(QueryElements node) => LowerLevel.Instance;
    }

    /// <summary>Entering a XmlPortSchema node lowers the container level for what it holds.</summary>
    internal sealed class LowerLevelForXmlPortSchema : FSharpFunc<XmlPortSchema, FSharpFunc<ContainerLevel, ContainerLevel>>
    {
        internal static readonly LowerLevelForXmlPortSchema Instance = new();
        public override FSharpFunc<ContainerLevel, ContainerLevel> Invoke(XmlPortSchema node) => LowerLevel.Instance;
    }
}
