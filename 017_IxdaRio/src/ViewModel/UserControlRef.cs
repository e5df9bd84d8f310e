/*
 * Loads a user control named by a XAML path into a UserControl and keeps it as the single child.
 * Setting XamlPath fires a change callback, which loads the control with a loader shared by every
 * instance, clears the old content and adds the new control. A separate exception type reports an
 * exceeded feedback size; any two of its instances compare equal and share one hash code.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
/// <summary>
/// A user-control that contains a reference to another user-control.
/// The reference user-control is specified in right Xaml file path, as a string.
/// </summary>
[Serializable]
[Sealed]
public sealed class UserControlRef : UserControl
{
    /// <summary>
    /// Static, so one loader serves every UserControlRef.
    /// </summary>
    internal static XamlLoader xamlLoader = XamlLoader.NewXamlLoader();

    /// <summary>
    /// The callback runs on each change of the value, whether it comes from the XamlPath setter or
    /// from XAML, so the loaded control follows the path.
    /// </summary>
    internal static DependencyProperty XamlPathProperty =
        DependencyProperty.RegisterAttached(
            "XamlPath", typeof(string), typeof(UserControlRef), new UIPropertyMetadata(OnXamlPathChanged));

    /// Returns the reference path to the Xaml user-control user-control.
    public String XamlPath
    {
        get
        {
            return (String)GetValue(XamlPathProperty);
        }
        set
        {
            SetValue(XamlPathProperty, value);
        }
    }
        
    /// <summary>
    /// Callback-method that is invoked after the XamlPathProperty has changed.
    /// </summary>
    internal static void OnXamlPathChanged(DependencyObject dep, DependencyPropertyChangedEventArgs ev)
    {
        // The new value must be a string and the target must be a UserControlRef, or these casts
        // throw.
        var xamlPath = (string)ev.NewValue;
        var ucr = (UserControlRef)dep;
        // The previous content is cleared before the loaded control is added as a child, so setting
        // the path again replaces the old one.
        var uc  = xamlLoader.LoadUserControl(xamlPath);
        ucr.Content = null;
        ucr.AddChildItem(uc);
    }

    /// <summary>
    /// Wraps the protected base AddChild, so the static change callback can add a child to an
    /// instance.
    /// </summary>
    public void AddChildItem(object child) 
    {
        base.AddChild(child);
    }
}
}
namespace Vallavan.Basis.Application
{
using String = System.String;
[Serializable]
public class FeedbackSizeExceededException : Exception, IStructuralEquatable
{
    public FeedbackSizeExceededException ()
    {
    }

    protected FeedbackSizeExceededException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    public override String Message
    {
        get
        {
            // Builds the message by formatting the exception itself with the F# "%+A" format.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FeedbackSizeExceededException, String>>(new PrintfFormat<FSharpFunc<FeedbackSizeExceededException, String>, Unit, String, String, FeedbackSizeExceededException>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Returns 0, which fits Equals treating every instance as equal.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            return 0;
        }
        return 0;
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns true for any FeedbackSizeExceededException and false for other exceptions and for
    /// non-exception objects.
    /// </summary>
    public bool Equals(Object obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            var exnObj = obj as Exception;
            if (exnObj != null)
            {
                if (exnObj is FeedbackSizeExceededException)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            {
                return false;
            }
        }
        {
            return obj == null;
        }
    }

    public bool Equals(Exception obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (obj is FeedbackSizeExceededException)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            {
                return false;
            }
        }
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Objects that are not exceptions give false; exceptions go to Equals(Exception), so the
    /// result matches it.
    /// </summary>
    public override Boolean Equals(Object obj){
            var exnObj = this;
            var other = obj as Exception;
            if (other != null)
            {
                return exnObj.Equals(other);
            }
            {
                return false;
            }
        }
}
}
