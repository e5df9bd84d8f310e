/*
 * Builds a fresh pool of XliffPathBuilder objects through the default pool provider, with the
 * default value of XliffPathBuilderPoolPolicy governing creation and return.
 */
using Microsoft.Extensions.ObjectPool;
using static Prelude;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff;

[AutoOpen, CompilationMapping(SourceConstructFlags.Module)]
public static class XliffPathBuilderExtensions
{
    public static ObjectPool<XliffPathBuilder> CreatePathBuilderPool() =>
        new DefaultObjectPoolProvider().Create<XliffPathBuilder>(default(XliffPathBuilderPoolPolicy));
}
