using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol.Data;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;
using static Vallavan.Services.ModelContextProtocol.Data.McpPagination;

namespace Vallavan.Services.ModelContextProtocol.Tools;

public static partial class SymbolMcpData
{
    /// <summary>The request's fields under the names the find_symbols workflow reads them by.</summary>
    public sealed partial record Request
    {
        /// <summary>
        /// Each name reads the record property on every access and adds no state. The optional
        /// fields stay F# options, so an absent value is null rather than an empty option.
        /// </summary>
        internal string queryPattern => QueryRegex;
        internal FSharpOption<FSharpList<ObjectIdRange>> objectIdRangeList => ObjectIdRanges;
        internal FSharpOption<FSharpList<McpSymbolKind>> kindFilter => Kinds;
        internal FSharpOption<string> objectsPattern => ObjectsRegex;
        internal FSharpOption<VersionListFilter> versionFilter => VersionList;
        internal FSharpOption<bool> includeVersionListFlag => IncludeVersionList;
        internal FSharpOption<PageOptions> pagingOptions => Paging;
        internal FSharpOption<McpEventRole> eventRoleFilter => EventRole;
        internal FSharpOption<McpSymbolsLevel> outputLevel => Level;
        internal FSharpOption<bool> includeSignatureFlag => IncludeSignatures;
    }
}
