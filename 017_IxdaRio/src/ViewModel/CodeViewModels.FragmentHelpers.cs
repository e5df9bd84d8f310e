/*
 * Wraps C# lambdas as F# function values for F# APIs, and adds extension methods that build
 * code-view data. makeSourceLines slices a fragment's text by each token's range to produce
 * numbered source lines. Both makeCodeFragment overloads register a deferred source reader on
 * CodeFragment.codeFragmentT before creating a paged fragment; they differ only in whether a full
 * analysis runs first.
 */
using static Vallavan.Basis.Text;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Vallavan.Syntax;
using Vallavan.Basis;
using Vallavan.Semantics;
using Vallavan.Workspace;
namespace IxdaRio.ViewModel
{
  public static partial class CodeViewModels
  {
    /// <summary>
    /// 空白だけの行ではないかどうかを判定する関数です。
    /// </summary>
    public static FSharpFunc<string, bool> whitespaceOrIsnt = FuncConvert.FromFunc<string, bool>((line) => !string.IsNullOrWhiteSpace(line));

    /// <summary>
    /// オペレータ ''範囲¥開始インデックス'' に対応する関数です。
    /// </summary>
    public static FSharpFunc<string, int> rangeOrStartIndex = FuncConvert.FromFunc<string, int>((line) =>
    {
      // The string is converted to a StringRange, and only that range's start index is returned.
      StringRange range = line.ToStringRange();
      return range.StartIndex;
    });

    /// <summary>
    /// オペレータ ''範囲¥開始インデックス'' に対応する関数です。
    /// </summary>
    public static FSharpFunc<string, int> rangeOrStartIndex2 = FuncConvert.FromFunc<string, int>((line) =>
    {
      StringRange range = line.ToStringRange();
      return range.StartIndex;
    });

    /// <summary>
    /// オペレータ ''テキストトークンかどうか'' に対応する関数です。
    /// </summary>
    public static FSharpFunc<LineToken, bool> isTextTokenOrNot = FuncConvert.FromFunc<LineToken, bool>((line) => line is LineToken.TextToken);

    /// <summary>
    /// コンテナを検査する関数です。
    /// </summary>
    public static FSharpFunc<Container, Microsoft.FSharp.Core.Unit> checkContainer = FuncConvert.FromAction<Container>((c) => c.Check());

    /// <summary>
    /// 行トークンシーケンスからソース行シーケンスを作成します。
    /// </summary>
    /// <param name="this">操作対象の <see cref="CodeFragment"/> オブジェクト。</param>
    /// <param name="lines">行トークンシーケンス。</param>
    public static IEnumerable<SourceLine> makeSourceLines(this CodeFragment @this, IEnumerable<LineToken> lines)
    {
      // Runs lazily as an iterator, yielding one SourceLine per token only when enumerated; an
      // empty token sequence yields nothing.
      foreach (LineToken line in lines)
      {
        StringRange range = line.Info.Range;
        // The token range is applied to the fragment's full Text, so each range indexes the whole
        // text, and its StartIndex becomes the line's position.
        yield return new SourceLine(range.StartIndex, range.Apply(@this.Text.AsSpan()).ToString());
      }
    }

    /// <summary>
    /// コードビュー用コード断片を作成します。
    /// </summary>
    /// <param name="sourceFileInfo">操作対象の <see cref="SourceFileInfo"/> オブジェクト。</param>
    public static CodeFragment makeCodeFragment(this SourceFileInfo sourceFileInfo)
    {
      // Reading is deferred: the source text is read only when this getter is invoked, not at
      // registration.
      FSharpFunc<Microsoft.FSharp.Core.Unit, string> get = FuncConvert.FromFunc<string>(() => sourceFileInfo.Source.ReadText());
      // The getter is registered before the fragment is created below.
      CodeFragment.codeFragmentT.RegisterGetText(get);
      // Builds the fragment directly from the cached analysis, with no full analysis step.
      return sourceFileInfo.CachedAnalysis.CreatePagedFragment(FSharpOption<int>.Some(-1), FSharpOption<int>.Some(-1), FSharpOption<int>.Some(100));
    }

    /// <summary>
    /// コードビュー用コード断片を作成します。
    /// </summary>
    /// <param name="sourceFileInfo">操作対象の <see cref="SourceFileInfo"/> オブジェクト。</param>
    /// <param name="projectReferenceCache">プロジェクト参照キャッシュ。</param>
    public static CodeFragment makeCodeFragment(this SourceFileInfo sourceFileInfo, ProjectReferenceCache projectReferenceCache)
    {
      FSharpFunc<Microsoft.FSharp.Core.Unit, string> get = FuncConvert.FromFunc<string>(() => sourceFileInfo.Source.ReadText());
      CodeFragment.codeFragmentT.RegisterGetText(get);
      // Runs FullAnalyse with the reference cache first, then creates the fragment with the same
      // arguments as the other overload.
      return sourceFileInfo.CachedAnalysis.FullAnalyse(projectReferenceCache).CreatePagedFragment(FSharpOption<int>.Some(-1), FSharpOption<int>.Some(-1), FSharpOption<int>.Some(100));
    }
  }
}
