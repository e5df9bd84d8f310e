using System.Text;
namespace Diagnostics;

/// <summary>
/// Shared across callers; builders come from BuilderPool and go back there after use.
/// </summary>
internal static class StringBuilderPools {
/// <summary>
/// Pool behaviour on rent and return is set by ObjectLexerHelper.StringBuilderPoolPolicy.
/// </summary>
internal static readonly Microsoft.Extensions.ObjectPool.ObjectPool<StringBuilder> BuilderPool= new Microsoft.Extensions.ObjectPool.DefaultObjectPoolProvider().Create (new ObjectLexerHelper.StringBuilderPoolPolicy ());
internal static int Counter;
}
