/*
 * Provides a wildcard text matcher and two small closed types used with it. TextSearchPattern
 * turns a search string into a whole-input Regex, and a TextSearchKind value chooses whether the
 * string must appear as a substring or only as characters in order. LineToken is a two-case union,
 * newline or text, each wrapping a LineTokenInfo whose range and line number it exposes. Both
 * types order by case tag first; LineToken then compares, hashes and tests equality by the wrapped
 * info.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.Operators;
using z=Microsoft.FSharp.Core.ExtraTopLevelOperators;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

#pragma warning disable 1182

namespace Vallavan.Basis
{
  public static class TextSearchPattern
  {
    /// <summary>
    /// Builds a regex that must match the whole input. The options are F# options, where null means
    /// absent: case is ignored unless ignoreCase is given as false, and RegexOptions.Compiled is
    /// added only when compiled is given as true.
    /// </summary>
    public static System.Text.RegularExpressions.Regex Regex (TextSearchKind kind, string pattern, [OptionalArgument] FSharpOption<bool> ignoreCase, [OptionalArgument] FSharpOption<bool> compiled)
    {
      // Surrounds the pattern with '*' wildcards. A character sequence gets a '*' before, between
      // and after every character (even i yields '*', odd i yields pattern[i/2]), so "ab" becomes
      // "*a*b*"; otherwise the pattern is only framed, giving "*ab*". An empty pattern becomes "*"
      // or "**", and both match any text.
      string escapable =
        kind.IsCharacterSequence ?
          new string(Enumerable.Range(0, pattern.Length*2+1).Select<int, char>(i => i % 2 == 0 ? '*' : pattern[i/2]).ToArray()) :
          $"*{pattern}*";

      // Regex.Escape neutralises every metacharacter, then the escaped '*' and '?' are turned back
      // into ".*" and ".", so wildcards typed by the caller also work. Tracing "ab" as a sequence:
      // "*a*b*" becomes "^.*a.*b.*$", which matches "xaybz" but not "ba".
      return
        new
          System
          .Text
          .RegularExpressions
          .Regex
            ($"^{System.Text.RegularExpressions.Regex.Escape(escapable).Replace(@"\*", ".*").Replace(@"\?", ".")}$",
             ((ignoreCase == null || ignoreCase.Value) ? RegexOptions.IgnoreCase : RegexOptions.None) |
             ((compiled != null && compiled.Value) ? RegexOptions.Compiled : RegexOptions.None));
    }
  }
  
  public static partial class Text {
  /// <summary>
  /// Abstract base for the two token cases, whose constructor is internal so it cannot be called
  /// from outside this assembly. The case tag, 0 for NewlineToken and 1 for TextToken, drives
  /// ordering, hashing and equality.
  /// </summary>
  [System.Serializable]
  [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract class LineToken : IEquatable<LineToken>, System.Collections.IStructuralEquatable, IComparable<LineToken>, System.IComparable, System.Collections.IStructuralComparable
  {
    internal LineToken() {}
    
    /// <summary>
    /// The same info can be wrapped by either factory, and the two tokens are still unequal because
    /// their tags differ.
    /// </summary>
    public static LineToken NewNewlineToken(LineTokenInfo item)
    {
      return new LineToken.NewlineToken(item);
    }
    
    public bool IsNewlineToken
    {
      get
      {
        return this is LineToken.NewlineToken;
      }
    }
    public static LineToken NewTextToken(LineTokenInfo item)
    {
      return new LineToken.TextToken(item);
    }
    
    public bool IsTextToken
    {
      get
      {
        return this is LineToken.TextToken;
      }
    }
    
    public int Tag
    {
      get
      {
        // Found by type test, not stored: anything that is not a TextToken reports 0.
        int ev = this is LineToken.TextToken ? 1 : 0;
        
        return ev;
      }
    }
    
    /// <remarks>Not user code.</remarks>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal object __DebugDisplay()
    {
      // Renders the token with the F# structured format "%+0.8A" for the debugger display
      // attribute on this type and its cases.
      return z.PrintFormatToString<FSharpFunc<LineToken, string>> (new PrintfFormat<FSharpFunc<LineToken, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Case with tag 0; holds its info in a readonly field set once by the constructor.
    /// </summary>
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(LineToken.NewlineTokenDebugView))]
    [System.Runtime.CompilerServices.SpecialName]
    public class NewlineToken : LineToken
    {
      /// <summary>
      /// Read directly by the base type's comparison, hashing and equality members and by the debug
      /// view.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly LineTokenInfo item;
      
      /// <remarks>Not user code.</remarks>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal NewlineToken(LineTokenInfo item) : base()
      {
        this.item = item;
      }
      
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      public LineTokenInfo Item
      {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return this.item;
        }
      }
    }
    /// <summary>
    /// Debugger proxy that shows only the wrapped info as Item, hiding the raw field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class NewlineTokenDebugView
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal LineToken.NewlineToken _obj;
      
      /// <remarks>Not user code.</remarks>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public NewlineTokenDebugView(LineToken.NewlineToken obj)
      {
        this._obj = obj;
      }
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      public LineTokenInfo Item
      {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return _obj.item;
        }
      }
    }
    /// <summary>
    /// Case with tag 1; like NewlineToken it only holds its info.
    /// </summary>
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(LineToken.TextTokenDebugView))]
    [System.Runtime.CompilerServices.SpecialName]
    public class TextToken : LineToken
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly LineTokenInfo item;
      
      /// <remarks>Not user code.</remarks>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal TextToken(LineTokenInfo item) : base()
      {
        this.item = item;
      }
      
      /// <summary>
      /// The mapping metadata marks this as field 0 of case 1, matching the tag TextToken reports.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public LineTokenInfo Item
      {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return this.item;
        }
      }
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal class TextTokenDebugView
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal LineToken.TextToken _obj;
      
      /// <remarks>Not user code.</remarks>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public TextTokenDebugView(LineToken.TextToken obj)
      {
        this._obj = obj;
      }
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public LineTokenInfo Item
      {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return _obj.item;
        }
      }
    }
    /// <summary>
    /// Orders NewlineToken before TextToken, and tokens of the same case by their info through the
    /// F# generic comparer. A null argument sorts before this token and gives 1.
    /// </summary>
    public int CompareTo(LineToken obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int unionTagA = this is LineToken.TextToken ? 1 : 0;
          int unionTagB = obj is LineToken.TextToken ? 1 : 0;
          
          if (unionTagA == unionTagB)
          {
            LineToken thisVar = this;
            
            if (thisVar is LineToken.NewlineToken)
            {
              LineToken.NewlineToken thisNewlineToken = (LineToken.NewlineToken)thisVar;
              LineToken.NewlineToken objNewlineToken = (LineToken.NewlineToken)obj;
              
              return LanguagePrimitives.GenericComparer.Compare(thisNewlineToken.item, objNewlineToken.item);
            }
            
            LineToken.TextToken thisTextToken = (LineToken.TextToken)thisVar;
            LineToken.TextToken objTextToken = (LineToken.TextToken)obj;
            
            return LanguagePrimitives.GenericComparer.Compare(thisTextToken.item, objTextToken.item);
          }
          else
          {
            // Tags differ here, so the result is -1 for newline against text and 1 for text
            // against newline.
            return unionTagA - unionTagB;
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if (obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }
    }
    
    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for any argument that is not a LineToken; null passes
      // through and gives 1.
      return CompareTo((LineToken)obj);
    }
    
    /// <summary>
    /// Same ordering as CompareTo(LineToken), but the caller's comparer is passed down to the
    /// info's own CompareTo.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      LineToken other = (LineToken)obj;
      
      if (this != null)
      {
        if ((LineToken)obj != null)
        {
          int unionTagA = this is LineToken.TextToken ? 1 : 0;
          int unionTagB = (other) is LineToken.TextToken ? 1 : 0;
          
          if (unionTagA == unionTagB)
          {
            LineToken thisVar = this;
            
            if (thisVar is LineToken.NewlineToken)
            {
              LineToken.NewlineToken thisNewlineToken = (LineToken.NewlineToken)thisVar;
              LineToken.NewlineToken objNewlineToken = (LineToken.NewlineToken)other;
              
              return thisNewlineToken.item.CompareTo(objNewlineToken.item, comp);
            }
            
            LineToken.TextToken thisTextToken = (LineToken.TextToken)thisVar;
            LineToken.TextToken objTextToken = (LineToken.TextToken)other;
            
            return thisTextToken.item.CompareTo(objTextToken.item, comp);
          }
          else
          {
            return unionTagA - unionTagB;
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if ((LineToken)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }
    }
    
    /// <summary>
    /// Mixes a per-case value into the info hash. For a newline token hash is 0, so the result is
    /// -1640531527 plus the info hash; for a text token hash is 1 and (1&lt;&lt;6)+(1&gt;&gt;2)
    /// adds 64 more. The same info therefore hashes differently in the two cases.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        LineToken thisVar = this;
        
        if (thisVar is LineToken.NewlineToken)
        {
          LineToken.NewlineToken thisNewlineToken = (LineToken.NewlineToken)thisVar;
          
          hash = 0;
          
          return -1640531527 + thisNewlineToken.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
        }
        
        LineToken.TextToken thisTextToken = (LineToken.TextToken)thisVar;
        
        hash = 1;
        
        return -1640531527 + thisTextToken.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
      }
      else
      {
        return 0;
      }
    }
  
    /// <summary>
    /// Goes through the F# generic equality comparer so that it agrees with Equals(LineToken,
    /// comp).
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    
    /// <summary>
    /// True only when both tokens are the same case and their infos are equal under comp; a null
    /// argument gives false.
    /// </summary>
    public bool Equals(LineToken obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int unionTagA = this is LineToken.TextToken ? 1 : 0;
          int unionTagB = obj is LineToken.TextToken ? 1 : 0;
          
          if (unionTagA == unionTagB)
          {
            LineToken thisVar = this;
            
            if (thisVar is LineToken.NewlineToken)
            {
              LineToken.NewlineToken thisNewlineToken = (LineToken.NewlineToken)thisVar;
              LineToken.NewlineToken objNewlineToken = (LineToken.NewlineToken)obj;
              
              return thisNewlineToken.item.Equals(objNewlineToken.item, comp);
            }
            else
            {
              LineToken.TextToken thisTextToken = (LineToken.TextToken)thisVar;
              LineToken.TextToken objTextToken = (LineToken.TextToken)obj;
              
              return thisTextToken.item.Equals(objTextToken.item, comp);
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    
    /// <summary>
    /// Gives false, without throwing, when obj is null or not a LineToken.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is LineToken other && this.Equals(other, comp);
    
    /// <summary>
    /// Reads the wrapped info from whichever case this is; anything that is not a TextToken is cast
    /// to NewlineToken.
    /// </summary>
    public LineTokenInfo Info
    {
        get
        {
            if (this.IsTextToken)
            {
                return ((LineToken.TextToken)this).item;
            }
            else
            {
                return ((LineToken.NewlineToken)this).item;
            }
        }
    }
    
    /// <summary>
    /// Range and LineNo both read through Info, so they work the same for either case.
    /// </summary>
    public StringRange Range
    {
        get
        {
            LineToken _ = this;

            LineTokenInfo _p = _.Info;

            return _p.range;
        }
    }

    public int LineNo
    {
        get
        {
            LineToken _ = this;

            LineTokenInfo _p = _.Info;

            return _p.lineNumber;
        }
    }

    public override string ToString() => this switch {
      LineToken.TextToken => $"TextToken({this.Info.range.startIndex}..{this.Info.range.stopIndex};#{this.Info.lineNumber})",
      _ => $"NewlineToken({this.Info.range.startIndex}..{this.Info.range.stopIndex};#{this.Info.lineNumber})"
    };

    /// <summary>
    /// Same rules as Equals(LineToken, comp), but uses the info's own Equals without a comparer.
    /// </summary>
    public bool Equals(LineToken obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int unionTagA = this is LineToken.TextToken ? 1 : 0;
          int unionTagB = obj is LineToken.TextToken ? 1 : 0;
          
          if (unionTagA == unionTagB)
          {
            LineToken thisVar = this;
            
            if (thisVar is LineToken.NewlineToken)
            {
              LineToken.NewlineToken thisNewlineToken = (LineToken.NewlineToken)thisVar;
              LineToken.NewlineToken objNewlineToken = (LineToken.NewlineToken)obj;
              
              return thisNewlineToken.item.Equals(objNewlineToken.item);
            }
            
            LineToken.TextToken thisTextToken = (LineToken.TextToken)thisVar;
            LineToken.TextToken objTextToken = (LineToken.TextToken)obj;
            
            return thisTextToken.item.Equals(objTextToken.item);
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    
    /// <summary>
    /// Sealed, like GetHashCode, so the two stay paired; null or a non-LineToken gives false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is LineToken other && this.Equals(other);
  }
  } // Text
  /// <summary>
  /// Two-valued choice between a substring match and an in-order character match, held as an
  /// integer tag. The public properties hand out one shared instance per tag, and comparison,
  /// hashing and equality look only at _tag, so any two instances with the same tag behave alike.
  /// </summary>
  [System.Serializable]
  [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
  [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public sealed class TextSearchKind : IEquatable<TextSearchKind>, System.Collections.IStructuralEquatable, IComparable<TextSearchKind>, System.IComparable, System.Collections.IStructuralComparable
  {
    [System.Diagnostics.DebuggerBrowsableAttribute (DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    
    /// <remarks>Not user code.</remarks>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TextSearchKind(int _tag)
    {
      this._tag = _tag;
    }
    [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal static readonly TextSearchKind _unique_SubstringWithWildcards = new TextSearchKind(0);
    public static TextSearchKind SubstringWithWildcards
    {
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get
      {
        return _unique_SubstringWithWildcards;
      }
    }

    public bool IsSubstringWithWildcards
    {
      get
      {
        return Tag == 0;
      }
    }
    [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal static readonly TextSearchKind _unique_CharacterSequence = new TextSearchKind(1);
    public static TextSearchKind CharacterSequence
    {
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      get
      {
        return _unique_CharacterSequence;
      }
    }
    public bool IsCharacterSequence
    {
      get
      {
        return Tag == 1;
      }
    }
    
    /// <summary>
    /// TextSearchPattern.Regex tests IsCharacterSequence, which reads this tag, to decide where
    /// wildcards go.
    /// </summary>
    public int Tag
    {
      get
      {
        return _tag;
      }
    }
    
    /// <remarks>Not user code.</remarks>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
      return z.PrintFormatToString<FSharpFunc<TextSearchKind, string>> (new PrintfFormat<FSharpFunc<TextSearchKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    
    public override string ToString()
    {
      // Uses the F# "%+A" format, which prints the case name, such as CharacterSequence.
      return z.PrintFormatToString<FSharpFunc<TextSearchKind, string>> (new PrintfFormat<FSharpFunc<TextSearchKind, string>, Unit, string, string, TextSearchKind>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by tag, so SubstringWithWildcards (0) against CharacterSequence (1) gives 0 - 1 = -1;
    /// a null argument gives 1.
    /// </summary>
    public int CompareTo(TextSearchKind obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = _tag;
          int tag2 = obj._tag;
          
          if (tag1 == tag2)
          {
            return 0;
          }
          else
          {
            return tag1 - tag2;
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if (obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }
    }
    
    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for an argument that is not a TextSearchKind.
      return CompareTo((TextSearchKind)obj);
    }
    
    /// <summary>
    /// The comparer is not used; the tags alone decide the order.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      TextSearchKind other = (TextSearchKind)obj;
      
      if (this != null)
      {
        if ((TextSearchKind)obj != null)
        {
          int tag1 = _tag;
          int tag2 = other._tag;
          
          if (tag1 == tag2)
          {
            return 0;
          }
          else
          {
            return tag1 - tag2;
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if ((TextSearchKind)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }
    }
    
    /// <summary>
    /// The hash is the tag itself, 0 or 1.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        return _tag;
      }
      else
      {
        return 0;
      }
    }
  
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    
    public bool Equals(TextSearchKind obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = _tag;
          int tag2 = obj._tag;
          
          return tag1 == tag2;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is TextSearchKind other && this.Equals(other, comp);
    /// <summary>
    /// Default search kind is the plain substring match with wildcards.
    /// </summary>
    public static TextSearchKind Default
    {
      get
      {
        return TextSearchKind.SubstringWithWildcards;
      }
    }

    /// <summary>
    /// Equality is tag equality; a null argument gives false.
    /// </summary>
    public bool Equals(TextSearchKind obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = _tag;
          int tag2 = obj._tag;
          
          return tag1 == tag2;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    
    public sealed override bool Equals(object obj) => obj is TextSearchKind other && this.Equals(other);
  }
}
