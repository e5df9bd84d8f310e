/*
 * Defines a run of token subclasses nested in Parser.token, one per token kind, each holding the
 * source string it was built from. Every class follows one shape: an internal constructor passes a
 * fixed integer to the base token constructor and stores the string in a readonly field, so a
 * token's kind and text are set once and never change afterwards. Only code in this assembly can
 * create these tokens, because the constructors are internal. The integers rise by one per class,
 * from 87 for T_TESTPAGE to 107 for T_QUERY, while the names run in reverse alphabetical order.
 */
namespace Vallavan.Syntax;

public static partial class Parser
{
  public partial class token : System.IEquatable<Parser.token>, System.Collections.IStructuralEquatable, System.IComparable<Parser.token>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Serializable lets formatter-based serializers write the item field. DebuggerDisplay shows
    /// whatever __DebugDisplay() returns, and nq drops the surrounding quotes, so the debugger
    /// shows that text instead of the field list.
    /// </summary>
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TESTPAGE : Parser.token
    {
      /// <summary>
      /// Readonly, so the string captured at construction is the only value this token ever
      /// carries. It is internal, so code in the assembly may read it directly instead of through
      /// Item.
      /// </summary>
      internal readonly string item;

      /// <summary>
      /// Passes 87, the fixed integer for this kind. No two classes here pass the same value, so
      /// editing one number can make two kinds share a value. item is stored without a null check,
      /// so a null string is kept as it is.
      /// </summary>
      internal T_TESTPAGE(string item) : base(87)
      {
        this.item = item;
      }

      /// <summary>
      /// Getter with no setter, so code outside the assembly can read the text but never replace
      /// it.
      /// </summary>
      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TEMPORARY : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 88, one above T_TESTPAGE, which keeps the run of values contiguous.
      /// </summary>
      internal T_TEMPORARY(string item) : base(88)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TABLEEXTENSION : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 89. The stored string is whatever the caller supplies, and that includes an empty
      /// string.
      /// </summary>
      internal T_TABLEEXTENSION(string item) : base(89)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TABLEELEMENT : Parser.token
    {
      internal readonly string item;

      internal T_TABLEELEMENT(string item) : base(90)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TABLEDATA : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// T_TABLEDATA and T_TABLE are separate classes with their own values, 91 and 92, so the name
      /// prefix they share does not merge them.
      /// </summary>
      internal T_TABLEDATA(string item) : base(91)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_TABLE : Parser.token
    {
      internal readonly string item;

      internal T_TABLE(string item) : base(92)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SYSTEMPART : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 93. T_SYSTEMPART, T_SYSTEMACTION and T_SYSTEM take 93, 94 and 95 in declaration
      /// order.
      /// </summary>
      internal T_SYSTEMPART(string item) : base(93)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SYSTEMACTION : Parser.token
    {
      internal readonly string item;

      internal T_SYSTEMACTION(string item) : base(94)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SYSTEM : Parser.token
    {
      internal readonly string item;

      internal T_SYSTEM(string item) : base(95)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SUM : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 96. A new kind inserted here would need every later value shifted to keep the run
      /// free of gaps.
      /// </summary>
      internal T_SUM(string item) : base(96)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SORTING : Parser.token
    {
      internal readonly string item;

      internal T_SORTING(string item) : base(97)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SEPARATOR : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 98. The string is kept exactly as passed, with no trimming or case change.
      /// </summary>
      internal T_SEPARATOR(string item) : base(98)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_SCHEMA : Parser.token
    {
      internal readonly string item;

      internal T_SCHEMA(string item) : base(99)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_REQUESTPAGE : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 100, the only three-digit value so far, and it follows T_SCHEMA's 99.
      /// </summary>
      internal T_REQUESTPAGE(string item) : base(100)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_REPORTEXTENSION : Parser.token
    {
      internal readonly string item;

      internal T_REPORTEXTENSION(string item) : base(101)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_REPORT : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 102, one above T_REPORTEXTENSION's 101.
      /// </summary>
      internal T_REPORT(string item) : base(102)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_REPEATER : Parser.token
    {
      internal readonly string item;

      internal T_REPEATER(string item) : base(103)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_REPEAT : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 104. T_REPEATER, declared before it, takes 103.
      /// </summary>
      internal T_REPEAT(string item) : base(104)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_RENDERING : Parser.token
    {
      internal readonly string item;

      internal T_RENDERING(string item) : base(105)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_RECORD : Parser.token
    {
      internal readonly string item;

      /// <summary>
      /// Passes 106, the last value before T_QUERY's 107.
      /// </summary>
      internal T_RECORD(string item) : base(106)
      {
        this.item = item;
      }

      public string Item
      {
        get
        {
          return item;
        }
      }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public partial class T_QUERY : Parser.token
    {
      /// <summary>
      /// T_QUERY is declared partial, and this declaration gives it no Item property, so its text
      /// is reached here only through this internal field.
      /// </summary>
      internal readonly string item;

      /// <summary>
      /// Passes 107, which closes the run begun at 87. The twenty-one classes here use 87 through
      /// 107 with no gaps and no repeats.
      /// </summary>
      internal T_QUERY(string item) : base(107)
      {
        this.item = item;
      }
    }
  }
}
