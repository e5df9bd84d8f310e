/*
 * Turns the text matched by an FsLexYacc `LexBuffer` into parser tokens, and steps a
 * precompilation state machine when the lexer matches a directive. Word lexemes are looked up in a
 * frozen table held by `ParserBootstrap.TokenTables`; this class only exposes that table,
 * alongside a cache object and an initialization flag from the same object. A hit calls the
 * matching factory and a miss yields an identifier token. Each nested factory is a single-instance
 * `FSharpFunc` that wraps its string argument in one token case. Directive handling reads the full
 * source text and the parse state from the buffer's local store under the key "AlParseState".
 */
using System;
using System.Collections.Frozen;
using System.Text;
using Vallavan.Syntax;
using static Vallavan.Syntax.Parser;
using Vallavan.ALLexYacc;

using static ParserHelper;

using Microsoft.FSharp.Core;
using FSharp.Text.Lexing;
using Position = FSharp.Text.Lexing.Position;

using static Vallavan.Basis.StringTypeExtensions;
using static System.MemoryExtensions;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class LexerHelper
{
  /// <summary>
  /// Interning makes equal lexemes share one string instance, so repeated names cost one allocation
  /// for the life of the process. The intern pool is never emptied.
  /// </summary>
  public static string LexemeIntern(LexBuffer<char> buf) => string.Intern(Lexeme(buf));

  /// <summary>
  /// Hands out the shared token cache typed only as `object`. Each read goes back to
  /// `ParserBootstrap.TokenTables`, so every caller gets the same instance.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static System.Object monitor => ParserBootstrap.TokenTables.TokenCache;

  /// <summary>
  /// Maps a lexeme to the factory that builds its token. The table is frozen, so lookups need no
  /// locking, and it cannot change after it is built. Which spellings match, case included, depends
  /// on the comparer chosen where the table is built.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static FrozenDictionary<string,FSharpFunc<string,token>> IdentifierToToken => ParserBootstrap.TokenTables.TokenMakers;

  /// <summary>
  /// Reads and writes the `IsInitialized` flag on the shared tables, so setting it here changes
  /// what every other user of those tables sees.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  internal static bool ScanFlag { get => ParserBootstrap.TokenTables.IsInitialized; set { ParserBootstrap.TokenTables.IsInitialized = value; } }

  /// <summary>
  /// Chooses between a keyword token and a plain identifier by one dictionary lookup on the exact
  /// lexeme text.
  /// </summary>
  public static token KeywordOrIdentifier(LexBuffer<char> lexbuf)
  {
    var s = Lexeme(lexbuf);
    // For example, if the table holds an entry for "begin" that points to `BeginTokenFactory`, the
    // lexeme "begin" becomes `T_BEGIN("begin")`. A lexeme with no entry, such as "Customer", falls
    // through to `T_ID`.
    if (IdentifierToToken.TryGetValue(s, out var result))
    {
        // The factory gets the original lexeme, so keyword tokens keep the spelling as written in
        // the source.
        return result.Invoke(s);
    }
    else
    {
        return token.NewT_ID(s);
    }
  }

  /// <summary>
  /// Removes the surrounding delimiters, and an optional leading '@', from a quoted literal, and
  /// collapses each doubled single quote into one quote.
  /// </summary>
  public static token CreateStringLiteral(LexBuffer<char> lexbuf)
  {
    // `n` is the index of the last character before the closing delimiter. Because the loop bound
    // is inclusive, index `n` is copied and the final character (index `LexemeLength - 1`) is
    // skipped. For the lexeme `'ab'`, the length is 4, so `n` = 2 and indices 1..2 give "ab".
    int n = lexbuf.LexemeLength - 2;
    bool two = false;
    // `n` is only the starting capacity. Collapsed quotes make the result shorter, which is
    // harmless.
    var sb = new StringBuilder(n);
    // When the first character is '@', copying starts at index 2 to skip both '@' and the opening
    // quote. For `@'ab'`, the length is 5, `n` = 3 and indices 2..3 give "ab". The length check
    // means index 0 is read only for lexemes of at least three characters.
    int pStart = (lexbuf.LexemeLength >= 3 && lexbuf.LexemeChar(0) == '@') ? 2 : 1;
    for (var p = pStart; p <= n; p++)
    {
        var char1 = lexbuf.LexemeChar(p);
        // A quote pair is handled in two steps. The first quote sets `two` and is skipped, and the
        // second quote is appended once. For `'it''s'`, the length is 7 and `n` = 5, so indices
        // 1..5 read i, t, quote (skipped), quote (appended), s, which gives "it's".
        if (char1 == '\'')
        {
            if (two)
            {
                two = false;
            }
            else
            {
                two = true;
                continue;
            }
            sb.Append(char1);
            two = false;
        }
        else
        {
            sb.Append(char1);
        }
    }
    return token.NewT_STRING(sb.ToString());
  }

  /// <summary>
  /// Lexemes that fit in `Int32` become `T_INT`. Anything `int.TryParse` rejects keeps its raw text
  /// in `T_REAL`, for example "3000000000", which overflows `Int32`, or "1.5" if the lexer sends it
  /// here. The parse uses the current culture's number format.
  /// </summary>
  public static token ParseInt(LexBuffer<char> lexbuf)
  {
    var s = Lexeme(lexbuf);
    if (int.TryParse(s, out var result))
    {
      return token.NewT_INT(result);
    }
    else
    {
      return token.NewT_REAL(s);
    }
  }

  /// <summary>
  /// Keeps only the absolute character offsets (`pos_cnum`) of the lexeme's start and end, and
  /// discards line and column. Both offsets count from the start of the whole input.
  /// </summary>
  public static CompilationUnitPosition GetPosition<T>(LexBuffer<T> lexbuf)
  {
    Position startPos = lexbuf.StartPos;
    int pos_cnum = startPos.pos_cnum;
    Position endPos = lexbuf.EndPos;
    int pos_cnum2 = endPos.pos_cnum;
    return new CompilationUnitPosition(pos_cnum, pos_cnum2);
  }

  /// <summary>
  /// Treats the matched lexeme as a compiler directive only when nothing but whitespace comes
  /// before it in the source span checked below. Otherwise the current state comes back unchanged.
  /// </summary>
  public static PrecompilationState CompilerDirectiveTransition(LexBuffer<char> lexbuf, PrecompilationState currentState)
  {
    // The directive is built inside this block, and the later code only checks whether a value was
    // produced.
    FSharpValueOption<CompilerDirective> fSharpValueOption; {
      string text = Lexeme(lexbuf);
      // `num` is the lexeme's absolute offset, which indexes straight into `fullSourceText`
      // because both count from the start of the same input.
      int num = lexbuf.StartPos.pos_cnum;
      // The buffer's local store must hold an `AlParseState` under the key "AlParseState". If the
      // key is absent, the dictionary indexer throws, and if the value is some other type, the
      // cast throws.
      string fullSourceText = ((AlParseState) lexbuf.BufferLocalStore["AlParseState"]).fullSourceText;
      // `num2` is the offset returned by `__n2a319e3d8a97db64fcc9bf7e` for the lexeme's start. The
      // span from `num2` to `num` is what must be whitespace.
      int num2 = __n2a319e3d8a97db64fcc9bf7e(fullSourceText, num);
      FSharpValueOption<CompilerDirective> valueOption;
      // `AsSpan` needs `num2 <= num`, or it throws. When they are equal the span is empty,
      // `IsWhiteSpace` returns true, and the directive is accepted.
      if (MemoryExtensions.IsWhiteSpace(fullSourceText.AsSpan(num2, num - num2)))
      {
        // The position handed to the directive parser covers only the lexeme itself, as two
        // character offsets.
        var item = GetPosition(lexbuf);
        valueOption = FSharpValueOption<CompilerDirective>.NewValueSome(CompilerDirectiveParser.Parse(text, item));
      }
      else {
        // If any non-whitespace character comes before the lexeme in the checked span, no
        // directive is produced and the state does not move.
        valueOption = FSharpValueOption<CompilerDirective>.ValueNone;
      }
      fSharpValueOption = valueOption;
    }
    FSharpValueOption<CompilerDirective> fSharpValueOption2 = fSharpValueOption;
    // Tag 1 is `ValueSome` in `FSharpValueOption`, so any other tag means no directive was
    // recognized and the state passes through unchanged.
    if (fSharpValueOption2.Tag != 1) {
      return currentState;
    }
    CompilerDirective item2 = fSharpValueOption2.Item;
    // The parse state picks the next state from the directive, the current state, and the full
    // start and end positions, which keep line and column. The store is read a second time here,
    // so the same key rule applies.
    return ((AlParseState)lexbuf.BufferLocalStore["AlParseState"]).CompilerDirectiveTransition(item2, currentState, FSharpValueOption<Position>.NewValueSome(lexbuf.StartPos), FSharpValueOption<Position>.NewValueSome(lexbuf.EndPos));
  }

  // token value constructors which are just carrying a string
  [Serializable]
  internal sealed class ActionTokenFactory : FSharpFunc<string,token>
  {
    /// <summary>
    /// Holds the single shared instance that the keyword table can store and call repeatedly. The
    /// factory keeps no state, so sharing it across lookups is harmless.
    /// </summary>
    internal static readonly ActionTokenFactory Instance = new ActionTokenFactory();

    /// <summary>
    /// Because the constructor is internal, only this assembly can create more instances. Callers
    /// outside it use `Instance`.
    /// </summary>
    internal ActionTokenFactory()
    {
    }

    /// <summary>
    /// `Item` is the lexeme exactly as matched. It goes into the token unchanged, so `T_ACTION`
    /// keeps the source spelling. The factories below follow the same pattern, each producing a
    /// different token case.
    /// </summary>
    public override token Invoke(string Item)
    {
      return token.NewT_ACTION(Item);
    }
  }

  [Serializable]
  internal sealed class ActionRefTokenFactory : FSharpFunc<string,token>
  {
    /// <summary>
    /// Like the factory above, this one keeps no state, so one instance can serve every lookup.
    /// </summary>
    internal static readonly ActionRefTokenFactory Instance = new ActionRefTokenFactory();

    internal ActionRefTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ACTIONREF(Item);
    }
  }

  [Serializable]
  internal sealed class ActionsTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ActionsTokenFactory Instance = new ActionsTokenFactory();

    internal ActionsTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ACTIONS(Item);
    }
  }

  [Serializable]
  internal sealed class AddTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AddTokenFactory Instance = new AddTokenFactory();

    internal AddTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      // The `ADD` family (`ADD`, `ADDAFTER`, `ADDBEFORE`, `ADDFIRST`, `ADDLAST`) has one factory
      // per case, so each keyword needs its own table entry that points to the matching instance.
      return token.NewT_ADD(Item);
    }
  }

  [Serializable]
  internal sealed class AddAfterTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AddAfterTokenFactory Instance = new AddAfterTokenFactory();

    internal AddAfterTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ADDAFTER(Item);
    }
  }

  [Serializable]
  internal sealed class AddBeforeTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AddBeforeTokenFactory Instance = new AddBeforeTokenFactory();

    internal AddBeforeTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ADDBEFORE(Item);
    }
  }

  [Serializable]
  internal sealed class AddFirstTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AddFirstTokenFactory Instance = new AddFirstTokenFactory();

    internal AddFirstTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ADDFIRST(Item);
    }
  }

  [Serializable]
  internal sealed class AddLastTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AddLastTokenFactory Instance = new AddLastTokenFactory();

    internal AddLastTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ADDLAST(Item);
    }
  }

  [Serializable]
  internal sealed class AndTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AndTokenFactory Instance = new AndTokenFactory();

    internal AndTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_AND(Item);
    }
  }

  [Serializable]
  internal sealed class AreaTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AreaTokenFactory Instance = new AreaTokenFactory();

    internal AreaTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_AREA(Item);
    }
  }

  [Serializable]
  internal sealed class ArrayTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ArrayTokenFactory Instance = new ArrayTokenFactory();

    internal ArrayTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ARRAY(Item);
    }
  }

  [Serializable]
  internal sealed class AsTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AsTokenFactory Instance = new AsTokenFactory();

    internal AsTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_AS(Item);
    }
  }

  [Serializable]
  internal sealed class AscendingTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AscendingTokenFactory Instance = new AscendingTokenFactory();

    internal AscendingTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ASCENDING(Item);
    }
  }

  [Serializable]
  internal sealed class AssemblyTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AssemblyTokenFactory Instance = new AssemblyTokenFactory();

    internal AssemblyTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ASSEMBLY(Item);
    }
  }

  [Serializable]
  internal sealed class AssertErrorTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AssertErrorTokenFactory Instance = new AssertErrorTokenFactory();

    internal AssertErrorTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ASSERTERROR(Item);
    }
  }

  [Serializable]
  internal sealed class AverageTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly AverageTokenFactory Instance = new AverageTokenFactory();

    internal AverageTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_AVERAGE(Item);
    }
  }

  [Serializable]
  internal sealed class BeginTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly BeginTokenFactory Instance = new BeginTokenFactory();

    internal BeginTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_BEGIN(Item);
    }
  }

  [Serializable]
  internal sealed class BreakTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly BreakTokenFactory Instance = new BreakTokenFactory();

    internal BreakTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_BREAK(Item);
    }
  }

  [Serializable]
  internal sealed class CaseTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CaseTokenFactory Instance = new CaseTokenFactory();

    internal CaseTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CASE(Item);
    }
  }

  [Serializable]
  internal sealed class CharPartTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CharPartTokenFactory Instance = new CharPartTokenFactory();

    internal CharPartTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      // This factory produces the `T_CHARTPART` case, which is the case a table entry for it
      // yields.
      return token.NewT_CHARTPART(Item);
    }
  }

  [Serializable]
  internal sealed class CodeUnitTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CodeUnitTokenFactory Instance = new CodeUnitTokenFactory();

    internal CodeUnitTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CODEUNIT(Item);
    }
  }

  [Serializable]
  internal sealed class ColumnTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ColumnTokenFactory Instance = new ColumnTokenFactory();

    internal ColumnTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_COLUMN(Item);
    }
  }

  [Serializable]
  internal sealed class ConstTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ConstTokenFactory Instance = new ConstTokenFactory();

    internal ConstTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CONST(Item);
    }
  }

  [Serializable]
  internal sealed class ControlAddInTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ControlAddInTokenFactory Instance = new ControlAddInTokenFactory();

    internal ControlAddInTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CONTROLADDIN(Item);
    }
  }

  [Serializable]
  internal sealed class CountTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CountTokenFactory Instance = new CountTokenFactory();

    internal CountTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_COUNT(Item);
    }
  }

  [Serializable]
  internal sealed class CueGroupTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CueGroupTokenFactory Instance = new CueGroupTokenFactory();

    internal CueGroupTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CUEGROUP(Item);
    }
  }

  [Serializable]
  internal sealed class CustomActionTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CustomActionTokenFactory Instance = new CustomActionTokenFactory();

    internal CustomActionTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CUSTOMACTION(Item);
    }
  }

  [Serializable]
  internal sealed class CustomizesTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly CustomizesTokenFactory Instance = new CustomizesTokenFactory();

    internal CustomizesTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_CUSTOMIZES(Item);
    }
  }

  [Serializable]
  internal sealed class DataItemTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DataItemTokenFactory Instance = new DataItemTokenFactory();

    internal DataItemTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_DATAITEM(Item);
    }
  }

  [Serializable]
  internal sealed class DataSetTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DataSetTokenFactory Instance = new DataSetTokenFactory();

    internal DataSetTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_DATASET(Item);
    }
  }

  [Serializable]
  internal sealed class DescendingTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DescendingTokenFactory Instance = new DescendingTokenFactory();

    internal DescendingTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_DESCENDING(Item);
    }
  }

  [Serializable]
  internal sealed class DivTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DivTokenFactory Instance = new DivTokenFactory();

    internal DivTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      // Operator words such as this one are produced through the same lookup as other keywords,
      // carrying their lexeme text.
      return token.NewT_DIV(Item);
    }
  }

  [Serializable]
  internal sealed class DoTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DoTokenFactory Instance = new DoTokenFactory();

    internal DoTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_DO(Item);
    }
  }

  [Serializable]
  internal sealed class DotNetTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DotNetTokenFactory Instance = new DotNetTokenFactory();

    internal DotNetTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_DOTNET(Item);
    }
  }

  [Serializable]
  internal sealed class DownToTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly DownToTokenFactory Instance = new DownToTokenFactory();

    internal DownToTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_DOWNTO(Item);
    }
  }

  [Serializable]
  internal sealed class ElementsTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ElementsTokenFactory Instance = new ElementsTokenFactory();

    internal ElementsTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ELEMENTS(Item);
    }
  }

  [Serializable]
  internal sealed class ElseTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ElseTokenFactory Instance = new ElseTokenFactory();

    internal ElseTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ELSE(Item);
    }
  }

  [Serializable]
  internal sealed class EndTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly EndTokenFactory Instance = new EndTokenFactory();

    internal EndTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_END(Item);
    }
  }

  [Serializable]
  internal sealed class EntitlementTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly EntitlementTokenFactory Instance = new EntitlementTokenFactory();

    internal EntitlementTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ENTITLEMENT(Item);
    }
  }

  [Serializable]
  internal sealed class EnumTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly EnumTokenFactory Instance = new EnumTokenFactory();

    internal EnumTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ENUM(Item);
    }
  }

  [Serializable]
  internal sealed class EnumExtensionTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly EnumExtensionTokenFactory Instance = new EnumExtensionTokenFactory();

    internal EnumExtensionTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_ENUMEXTENSION(Item);
    }
  }

  [Serializable]
  internal sealed class EventTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly EventTokenFactory Instance = new EventTokenFactory();

    internal EventTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_EVENT(Item);
    }
  }

  [Serializable]
  internal sealed class ExistTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ExistTokenFactory Instance = new ExistTokenFactory();

    internal ExistTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_EXIST(Item);
    }
  }

  [Serializable]
  internal sealed class ExitTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ExitTokenFactory Instance = new ExitTokenFactory();

    internal ExitTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_EXIT(Item);
    }
  }

  [Serializable]
  internal sealed class ExtendsTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly ExtendsTokenFactory Instance = new ExtendsTokenFactory();

    internal ExtendsTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      return token.NewT_EXTENDS(Item);
    }
  }

  [Serializable]
  internal sealed class FalseTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly FalseTokenFactory Instance = new FalseTokenFactory();

    internal FalseTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      // Boolean literal words reach the parser as tokens carrying their text, not as parsed
      // values. Turning the text into a value is left to later stages.
      return token.NewT_FALSE(Item);
    }
  }

  [Serializable]
  internal sealed class FieldTokenFactory : FSharpFunc<string,token>
  {
    internal static readonly FieldTokenFactory Instance = new FieldTokenFactory();

    internal FieldTokenFactory()
    {
    }

    public override token Invoke(string Item)
    {
      // This is the last single-instance factory here. Like the others, it ignores nothing and
      // only wraps `Item`.
      return token.NewT_FIELD(Item);
    }
  }

  [Serializable]
  internal sealed partial class DefaultTokenFunction : FSharpFunc<string,token>
  {
    /// <summary>
    /// Unlike the other factories, this class has no shared `Instance` field, so each use must
    /// construct it.
    /// </summary>
    internal DefaultTokenFunction()
    {
    }

    /// <summary>
    /// Always builds the `T_FIELDATTRIBUTE` case from the lexeme, whatever string it is given.
    /// </summary>
    public override token Invoke(string Item)
    {
      return token.NewT_FIELDATTRIBUTE(Item);
    }
  }
}
