/*
 * Holds the helpers behind the window adjustment view model: ordering and equality of window
 * snapshots, predicates over windows, and command predicates and actions that act on the view
 * model's selected window. Ordering uses top, then width, then height, while equality also checks
 * left. Each Can* predicate is false while no window is selected, and its matching action reads
 * selectedWindow without a null check, so it relies on the predicate having been checked. The set
 * of windows with disabled tooltips is created once in the static constructor and guarded by init.
 */
using System;
using Vallavan.Basis;
using IxdaRio.ViewModel;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.FSharp.Core;
using IxdaRio;
using static Microsoft.FSharp.Core.Operators;
using static IxdaRio.ViewModel.WindowsAdjustmentViewModel;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace IxdaRio.ViewModel.Internal;

static class WindowsAdjustment
{
    /// <summary>
    /// Reaches 2 only at the end of the static constructor; the tooltip commands call
    /// FailStaticInit while it is below 2 rather than touch an unset set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int init;
    /// <summary>
    /// Orders two snapshots by top, then width, then height, and ignores left. For example, tops 10
    /// and 20 give -1 at once, and equal tops with widths 300 and 200 give 1 without reading
    /// height.
    /// </summary>
    internal static int CompareSnapshots(WindowSnapshot _this, WindowSnapshot obj, Microsoft.FSharp.Core.Unit unitVar)
    {
        IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        double left = _this.top;
        double right = obj.top;
        int topOrder;
        if (left < right)
        {
            topOrder = -1;
        }
        else if (left > right)
        {
            topOrder = 1;
        }
        else if (left == right)
        {
            topOrder = 0;
        }
        else
        {
            // Reached only when neither <, > nor == holds, that is when one side is NaN; the F#
            // generic comparer then decides the order.
            topOrder = HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, left, right);
        }
        // A non-zero top order decides the result; width is compared only on equal tops.
        if (topOrder < 0)
        {
            return topOrder;
        }
        if (topOrder > 0)
        {
            return topOrder;
        }
        genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        left = _this.width;
        right = obj.width;
        int widthOrder;
        if (left < right)
        {
            widthOrder = -1;
        }
        else if (left > right)
        {
            widthOrder = 1;
        }
        else if (left == right)
        {
            widthOrder = 0;
        }
        else
        {
            widthOrder = HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, left, right);
        }
        if (widthOrder < 0)
        {
            return widthOrder;
        }
        if (widthOrder > 0)
        {
            return widthOrder;
        }
        genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        left = _this.height;
        right = obj.height;
        if (left < right)
        {
            return -1;
        }
        if (left > right)
        {
            return 1;
        }
        if (left == right)
        {
            return 0;
        }
        return HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, left, right);
    }
    /// <summary>
    /// Same order as CompareSnapshots, but the caller's comparer is used for the NaN cases instead
    /// of the default generic comparer.
    /// </summary>
    internal static int CompareSnapshotsWith(IComparer comp, WindowSnapshot _this, WindowSnapshot objTemp, Microsoft.FSharp.Core.Unit unitVar)
    {
        double left = _this.top;
        double right = objTemp.top;
        int topOrder;
        if (left < right)
        {
            topOrder = -1;
        }
        else if (left > right)
        {
            topOrder = 1;
        }
        else if (left == right)
        {
            topOrder = 0;
        }
        else
        {
            topOrder = HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
        }
        if (topOrder < 0)
        {
            return topOrder;
        }
        if (topOrder > 0)
        {
            return topOrder;
        }
        left = _this.width;
        right = objTemp.width;
        int widthOrder;
        if (left < right)
        {
            widthOrder = -1;
        }
        else if (left > right)
        {
            widthOrder = 1;
        }
        else if (left == right)
        {
            widthOrder = 0;
        }
        else
        {
            widthOrder = HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
        }
        if (widthOrder < 0)
        {
            return widthOrder;
        }
        if (widthOrder > 0)
        {
            return widthOrder;
        }
        left = _this.height;
        right = objTemp.height;
        if (left < right)
        {
            return -1;
        }
        if (left > right)
        {
            return 1;
        }
        if (left == right)
        {
            return 0;
        }
        return HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
    }
    /// <summary>
    /// Compares left, top, width and height in turn and stops at the first difference. Unlike ==, a
    /// NaN counts as equal to a NaN: snapshots with NaN width and otherwise equal fields are equal.
    /// </summary>
    internal static bool SnapshotsEqual(WindowSnapshot _this, WindowSnapshot obj, Microsoft.FSharp.Core.Unit unitVar)
    {
        double left = _this.left;
        double right = obj.left;
        bool leftEqual;
        if (left == right)
        {
            leftEqual = true;
        }
        else if (left != left)
        {
            // left != left holds only for NaN, so this is true exactly when both values are NaN.
            leftEqual = (right != right);
        }
        else
        {
            leftEqual = false;
        }
        if (leftEqual)
        {
            left = _this.top;
            right = obj.top;
            bool topEqual;
            if (left == right)
            {
                topEqual = true;
            }
            else if (left != left)
            {
                topEqual = (right != right);
            }
            else
            {
                topEqual = false;
            }
            if (topEqual)
            {
                left = _this.width;
                right = obj.width;
                bool widthEqual;
                if (left == right)
                {
                    widthEqual = true;
                }
                else if (left != left)
                {
                    widthEqual = (right != right);
                }
                else
                {
                    widthEqual = false;
                }
                if (widthEqual)
                {
                    left = _this.height;
                    right = obj.height;
                    if (left == right)
                    {
                        return true;
                    }
                    if (left != left)
                    {
                        return right != right;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// init is set last so that a value below 2 means the set is not ready yet; the tooltip commands
    /// check it before touching the set.
    /// </summary>
    static WindowsAdjustment()
    {
        windowsWithDisabledToolTips = new WeakWindowsSet();
        init = 2;
    }
    /// <summary>
    /// Predicate that tests each window against the captured window with F# generic equality.
    /// </summary>
    [Serializable]
    internal sealed class IsSameWindow : FSharpFunc<Window, bool>
    {
        public Window window;
        [DebuggerNonUserCode]
        internal IsSameWindow(Window window)
        {
            this.window = window;
        }
        public override bool Invoke(Window w)
        {
            return HashCompare.GenericEqualityIntrinsic(w, window);
        }
    }
    /// <summary>
    /// Maps a weak reference to an optional window through the MemoryManagement helper; the single
    /// shared Instance is used since it captures nothing.
    /// </summary>
    [Serializable]
    internal sealed class TryGetWindow : FSharpFunc<WeakReference<Window>, FSharpOption<Window>>
    {
        [DebuggerNonUserCode]
        internal TryGetWindow()
        {
        }
        public override FSharpOption<Window> Invoke(WeakReference<Window> wr)
        {
            return MemoryManagement.__ne20be35c3a4e2bb89e58281a(wr);
        }
        internal static readonly TryGetWindow Instance = new TryGetWindow();
    }
    /// <summary>
    /// Matches the window title with ordinal, case-sensitive equality; a null title never matches.
    /// </summary>
    [Serializable]
    internal sealed class IsAssistantWindow : FSharpFunc<Window, bool>
    {
        [DebuggerNonUserCode]
        internal IsAssistantWindow()
        {
        }
        public override bool Invoke(Window w)
        {
            return string.Equals(w.Title, "Screen Recording Assistant");
        }
        internal static readonly IsAssistantWindow Instance = new IsAssistantWindow();
    }
    /// <summary>
    /// Same test as IsAssistantWindow, kept as a separate function object with its own Instance.
    /// </summary>
    [Serializable]
    internal sealed class FindAssistantWindow : FSharpFunc<Window, bool>
    {
        [DebuggerNonUserCode]
        internal FindAssistantWindow()
        {
        }
        public override bool Invoke(Window w)
        {
            return string.Equals(w.Title, "Screen Recording Assistant");
        }
        internal static readonly FindAssistantWindow Instance = new FindAssistantWindow();
    }
    /// <summary>
    /// Exact negation of the title test, so a window with a null title passes.
    /// </summary>
    [Serializable]
    internal sealed class IsNotAssistantWindow : FSharpFunc<Window, bool>
    {
        [DebuggerNonUserCode]
        internal IsNotAssistantWindow()
        {
        }
        public override bool Invoke(Window w)
        {
            return !string.Equals(w.Title, "Screen Recording Assistant");
        }
        internal static readonly IsNotAssistantWindow Instance = new IsNotAssistantWindow();
    }
    /// <summary>
    /// Enables moving only while a window is selected; MoveWindow dereferences selectedWindow
    /// directly.
    /// </summary>
    [Serializable]
    internal sealed class CanMoveWindow : FSharpFunc<object, bool>
    {
        /// <summary>
        /// Read on each Invoke, so it has to be assigned before the command is first run.
        /// </summary>
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg1)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Copies left and top from the selected snapshot onto the selected window; size is untouched.
    /// It needs selectedWindowSnapshot to hold a value, which the predicate does not check.
    /// </summary>
    [Serializable]
    internal sealed class MoveWindow : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg2)
        {
            Window window = @this.selectedWindow;
            WindowsAdjustmentViewModel windowsAdjustmentViewModel = @this;
            window.Left = windowsAdjustmentViewModel.selectedWindowSnapshot.Value.left;
            window = @this.selectedWindow;
            windowsAdjustmentViewModel = @this;
            window.Top = windowsAdjustmentViewModel.selectedWindowSnapshot.Value.top;
            return null;
        }
    }
    /// <summary>
    /// Same guard as CanMoveWindow, for resizing.
    /// </summary>
    [Serializable]
    internal sealed class CanResizeWindow : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg3)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Copies width and height from the selected snapshot; position is untouched. Like MoveWindow,
    /// it needs a snapshot to be present.
    /// </summary>
    [Serializable]
    internal sealed class ResizeWindow : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg4)
        {
            Window window = @this.selectedWindow;
            WindowsAdjustmentViewModel windowsAdjustmentViewModel = @this;
            window.Width = windowsAdjustmentViewModel.selectedWindowSnapshot.Value.width;
            window = @this.selectedWindow;
            windowsAdjustmentViewModel = @this;
            window.Height = windowsAdjustmentViewModel.selectedWindowSnapshot.Value.height;
            return null;
        }
    }
    /// <summary>
    /// Same selected-window guard, for AutoAdjustSize.
    /// </summary>
    [Serializable]
    internal sealed class CanAutoAdjustSize : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg5)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Delegates the whole adjustment to WindowExtensions.igs with Some(true).
    /// </summary>
    [Serializable]
    internal sealed class AutoAdjustSize : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg6)
        {
            WindowExtensions.igs(@this.selectedWindow, FSharpOption<bool>.Some(true));
            return null;
        }
    }
    /// <summary>
    /// Same selected-window guard, for the 1280 by 720 preset.
    /// </summary>
    [Serializable]
    internal sealed class CanSetSize720 : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg7)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Sets a fixed size in WPF device-independent units; the window keeps its left and top.
    /// </summary>
    [Serializable]
    internal sealed class SetSize720 : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg8)
        {
            @this.selectedWindow.Width = 1280.0;
            @this.selectedWindow.Height = 720.0;
            return null;
        }
    }
    /// <summary>
    /// Same selected-window guard, for the 1920 by 1080 preset.
    /// </summary>
    [Serializable]
    internal sealed class CanSetSize1080 : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg9)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Same as SetSize720 with the 1920 by 1080 preset; position is kept.
    /// </summary>
    [Serializable]
    internal sealed class SetSize1080 : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg10)
        {
            @this.selectedWindow.Width = 1920.0;
            @this.selectedWindow.Height = 1080.0;
            return null;
        }
    }
    /// <summary>
    /// Same selected-window guard, for Enlarge.
    /// </summary>
    [Serializable]
    internal sealed class CanEnlarge : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg11)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Scales both sides by 1.2 from the current size, so 1000 by 500 becomes 1200 by 600. Repeated
    /// use compounds.
    /// </summary>
    [Serializable]
    internal sealed class Enlarge : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg12)
        {
            Window window = @this.selectedWindow;
            window.Width = @this.selectedWindow.Width * 1.2;
            window = @this.selectedWindow;
            window.Height = @this.selectedWindow.Height * 1.2;
            return null;
        }
    }
    /// <summary>
    /// Same selected-window guard, for Shrink.
    /// </summary>
    [Serializable]
    internal sealed class CanShrink : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg13)
        {
            if (@this.selectedWindow == null)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Scales both sides by 0.8. It is not the inverse of Enlarge: 1000 by 500 enlarged then shrunk
    /// ends at 960 by 480, since 1.2 times 0.8 is 0.96.
    /// </summary>
    [Serializable]
    internal sealed class Shrink : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg14)
        {
            Window window = @this.selectedWindow;
            window.Width = @this.selectedWindow.Width * 0.8;
            window = @this.selectedWindow;
            window.Height = @this.selectedWindow.Height * 0.8;
            return null;
        }
    }
    /// <summary>
    /// True only when a window is selected and is not yet in the disabled set. Once DisableToolTips
    /// has added a window, the command stays disabled for that window.
    /// </summary>
    [Serializable]
    internal sealed class CanDisableToolTips : FSharpFunc<object, bool>
    {
        public WindowsAdjustmentViewModel @this;
        public override bool Invoke(object _arg15)
        {
            if (@this.selectedWindow != null)
            {
                if (init < 2)
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                if (!windowsWithDisabledToolTips.Contains(@this.selectedWindow))
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
    /// <summary>
    /// Calls WindowExtensions.igz with false on the selected window, then records that window in
    /// the set that CanDisableToolTips consults.
    /// </summary>
    [Serializable]
    internal sealed class DisableToolTips : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg16)
        {
            WindowExtensions.igz(@this.selectedWindow, false);
            if (init < 2)
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
            }
            windowsWithDisabledToolTips.Add(@this.selectedWindow);
            // Raised after the Add, so bindings that re-read the command see the updated set.
            @this.OnPropertyChanged("DisableToolTipsCommand");
            return null;
        }
    }
    /// <summary>
    /// Changes no state; raising the change for Windows makes bindings re-read the view model's
    /// window list.
    /// </summary>
    [Serializable]
    internal sealed class RefreshWindows : FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public WindowsAdjustmentViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg17)
        {
            WindowsAdjustmentViewModel viewModel = @this;
            viewModel.OnPropertyChanged("Windows");
            return null;
        }
    }
}
