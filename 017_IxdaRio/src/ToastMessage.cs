/*
 * ToastMessage holds a toast's content as either a plain string (the Text case) or a WPF UIElement
 * (the UI case). It is a closed two-case union: an abstract base with two nested subclasses, built
 * through NewText and NewUI because every constructor is internal. Callers tell the cases apart
 * with IsText, IsUI or Tag, and read the payload through each case's Item. IsEmpty lets a caller
 * skip content with nothing to show. Equals is not overridden here, so two messages with the same
 * content are still different objects.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  [CompilationMapping(SourceConstructFlags.SumType)]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [NoComparison]
  [NoEquality]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class ToastMessage
  {
    /// <summary>
    /// Accepts null or blank text without a check; IsEmpty later reports such a message as empty.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ToastMessage NewText(string item)
    {
      return new ToastMessage.Text(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsText
    {
      [DebuggerNonUserCode]
      get
      {
        return (object)this is ToastMessage.Text;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ToastMessage NewUI(UIElement item)
    {
      return new ToastMessage.UI(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsUI
    {
      [DebuggerNonUserCode]
      get
      {
        return (object)this is ToastMessage.UI;
      }
    }

    /// <summary>
    /// Tag is 1 for UI and 0 for anything else, so Text gets 0; this matches the case indices on
    /// NewText (0) and NewUI (1).
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        int result;
        if ((object)this is ToastMessage.UI)
        {
          result = 1;
        }
        else
        {
          result = 0;
        }
        return result;
      }
    }

    [DynamicDependency(
      DynamicallyAccessedMemberTypes.NonPublicFields |
      DynamicallyAccessedMemberTypes.PublicFields |
      DynamicallyAccessedMemberTypes.PublicNestedTypes |
      DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
      DynamicallyAccessedMemberTypes.PublicProperties |
      DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToastMessage))]
    [DebuggerNonUserCode]
    internal ToastMessage()
    {
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // Formats the value with F# structured printf formatting for the DebuggerDisplay attributes;
      // ToString below uses the plain "%+A" format.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ToastMessage, string>>(new PrintfFormat<FSharpFunc<ToastMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ToastMessage, string>>(new PrintfFormat<FSharpFunc<ToastMessage, string>, Unit, string, string, ToastMessage>("%+A")).Invoke(this);
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ToastMessage.TextDebugTypeProxy))]
    [Serializable]
    [SpecialName]
    public class Text : ToastMessage
    {
      /// <summary>
      /// The payload is readonly and is assigned once, in the constructor.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToastMessage))]
      [DebuggerNonUserCode]
      internal Text(string item)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ToastMessage.UIDebugTypeProxy))]
    [Serializable]
    [SpecialName]
    public class UI : ToastMessage
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly UIElement item;
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToastMessage))]
      [DebuggerNonUserCode]
      internal UI(UIElement item)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public UIElement Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// The debugger shows this proxy in place of a Text value, because of the DebuggerTypeProxy
    /// attribute, so the hidden item field appears as Item.
    /// </summary>
    [SpecialName]
    internal class TextDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Text _obj;
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToastMessage))]
      [DebuggerNonUserCode]
      public TextDebugTypeProxy(Text obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// This is the matching debugger proxy for the UI case; it exposes the element through Item.
    /// </summary>
    [SpecialName]
    internal class UIDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal UI _obj;
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToastMessage))]
      [DebuggerNonUserCode]
      public UIDebugTypeProxy(UI obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public UIElement Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// A UI message is empty only when its element is null; a Text message is empty when its string
    /// is null, "" or only whitespace, so "  \t" counts as empty and " a " does not.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if (this is ToastMessage.UI)
        {
          ToastMessage.UI messageUI = (ToastMessage.UI)this;
          if (messageUI.item == null)
          {
            return true;
          }
        }
        else
        {
          // Any message that is not UI is cast to Text here, so a third subclass would throw
          // InvalidCastException.
          ToastMessage.Text messageText = (ToastMessage.Text)this;
          return string.IsNullOrWhiteSpace(messageText.item);
        }

        // Only a UI message whose element is not null gets here.
        return false;
      }
    }
  }
}
