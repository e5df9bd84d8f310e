/*
 * Defines two immutable F# record types that describe windows. WindowInfo holds a window's title,
 * type, width, height, active flag and state text. WindowsResult pairs a process id with a list of
 * WindowInfo values. WindowsResult does all of its comparison and hashing inline, field by field,
 * and reaches each WindowInfo through its list. WindowInfo orders by Title and Type itself and
 * passes any tie, its hashing and its typed equality to AutomationComparers. Its comparer-taking
 * Equals, by contrast, checks all six fields inline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Automation.Comparison;

namespace IxdaRio.Automation
{
    /// <summary>
    /// A record for one window. Ordering starts with Title and then Type, both by ordinal string
    /// comparison, and hands ties to AutomationComparers. The comparer overload of Equals tests all
    /// six fields in declaration order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WindowInfo : IEquatable<WindowInfo>, IStructuralEquatable, IComparable<WindowInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The window title. Null is accepted and sorts before any non-null title.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string windowTitle;

        /// <summary>
        /// The type text, which is the second ordering key after Title.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string windowType;

        /// <summary>
        /// The width as a double. The comparer overload of Equals tests it with ==, so a NaN width
        /// never matches.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double windowWidth;

        /// <summary>
        /// The height, matched with == in the same way as Width.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double windowHeight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool isWindowActive;

        /// <summary>
        /// The state text, the last field checked by the comparer overload of Equals. string.Equals
        /// compares it ordinally and case-sensitively.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string windowState;

        /// <summary>
        /// Stores all six arguments as given, with no range or null checks. The attribute keeps the
        /// fields and properties reachable by reflection after trimming, so %+A printing still
        /// works.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WindowInfo))]
        public WindowInfo(string title, string type, double width, double height, bool isActive, string state)
        {
            this.windowTitle = title;
            this.windowType = type;
            this.windowWidth = width;
            this.windowHeight = height;
            this.isWindowActive = isActive;
            this.windowState = state;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Title
        {
            [DebuggerNonUserCode]
            get
            {
                return this.windowTitle;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Type
        {
            [DebuggerNonUserCode]
            get
            {
                return this.windowType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double Width
        {
            [DebuggerNonUserCode]
            get
            {
                return this.windowWidth;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double Height
        {
            [DebuggerNonUserCode]
            get
            {
                return this.windowHeight;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public bool IsActive
        {
            [DebuggerNonUserCode]
            get
            {
                return this.isWindowActive;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string State
        {
            [DebuggerNonUserCode]
            get
            {
                return this.windowState;
            }
        }

        /// <summary>
        /// Prints the record in F# %+A structured form, with each field listed by name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WindowInfo, string>>(new PrintfFormat<FSharpFunc<WindowInfo, string>, Unit, string, string, WindowInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns at the first difference between Title and then Type. When both tie, the result
        /// comes entirely from AutomationComparers.CompareWindowInfo, which receives this record,
        /// the other record and null.
        /// </summary>
        public int CompareTo(WindowInfo obj)
        {
            if (this != null)
            {
                WindowInfo obj2 = obj;
                if (obj2 != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    num = (string.CompareOrdinal(this.windowTitle, obj2.windowTitle));
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // Reached only when the titles are equal. For example, two "Main" windows with
                    // types "dialog" and "tool" are ordered here, 'd' before 't'.
                    int ds = (string.CompareOrdinal(this.windowType, obj2.windowType));
                    if (ds < 0)
                    {
                        return ds;
                    }
                    if (ds > 0)
                    {
                        return ds;
                    }
                    return AutomationComparers.CompareWindowInfo(this, obj, null);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// An argument that is not a WindowInfo throws from the cast. Null reaches the typed
        /// overload and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((WindowInfo)obj);
        }

        /// <summary>
        /// Keeps the same Title-then-Type order as the typed overload. Ties go to
        /// CompareWindowInfoWithComparer along with the caller's comparer, the other record and
        /// null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            WindowInfo x = (WindowInfo)obj;
            if (this != null)
            {
                WindowInfo windowInfo = (WindowInfo)obj;
                if (windowInfo != null)
                {
                    int num = (string.CompareOrdinal(this.windowTitle, x.windowTitle));
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int ds = (string.CompareOrdinal(this.windowType, x.windowType));
                    if (ds < 0)
                    {
                        return ds;
                    }
                    if (ds > 0)
                    {
                        return ds;
                    }
                    return AutomationComparers.CompareWindowInfoWithComparer(comp, this, x, null);
                }
                return 1;
            }
            if ((WindowInfo)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash comes entirely from AutomationComparers.HashWindowInfo with the given comparer;
        /// none of the fields are read here.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return AutomationComparers.HashWindowInfo(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Routes through the comparer overload with F#'s generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks Title, Type, Width, Height, IsActive and State in that order and returns false at
        /// the first mismatch. The comp argument is not consulted. Doubles use ==, so widths 800.0
        /// and 800.0 match but NaN and NaN do not.
        /// </summary>
        public bool Equals(WindowInfo obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WindowInfo obj2 = obj;
                if (obj2 != null)
                {
                    if (string.Equals(this.windowTitle, obj2.windowTitle))
                    {
                        if (string.Equals(this.windowType, obj2.windowType))
                        {
                            if (this.windowWidth == obj2.windowWidth)
                            {
                                if (this.windowHeight == obj2.windowHeight)
                                {
                                    if (this.isWindowActive == obj2.isWindowActive)
                                    {
                                        return string.Equals(this.windowState, obj2.windowState);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for null or another type before any field check runs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            WindowInfo x = this;
            WindowInfo windowInfo = obj as WindowInfo;
            if (windowInfo != null)
            {
                return x.Equals(windowInfo, comp);
            }
            return false;
        }

        /// <summary>
        /// Typed equality is left to AutomationComparers.EqualWindowInfo, which receives the other
        /// record even when that record is null.
        /// </summary>
        public bool Equals(WindowInfo obj)
        {
            if (this != null)
            {
                return AutomationComparers.EqualWindowInfo(this, obj, null);
            }
            return obj == null;
        }

        /// <summary>
        /// The type test runs first, so null or a foreign type yields false instead of a cast
        /// error.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WindowInfo windowInfo = obj as WindowInfo;
            if (windowInfo != null)
            {
                return this.Equals(windowInfo);
            }
            return false;
        }
    }

    /// <summary>
    /// Pairs a process id with that process's windows. Ordering is by ProcessId numerically and
    /// then by the window list. Equality needs the same id and equal lists in the same order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WindowsResult : IEquatable<WindowsResult>, IStructuralEquatable, IComparable<WindowsResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The process id, which is the first ordering key. Any int is accepted, with no range
        /// check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int owningProcessId;

        /// <summary>
        /// The windows of that process. List order matters for equality, hashing and ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<WindowInfo> windowItems;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WindowsResult))]
        public WindowsResult(int processId, FSharpList<WindowInfo> windows)
        {
            this.owningProcessId = processId;
            this.windowItems = windows;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int ProcessId
        {
            [DebuggerNonUserCode]
            get
            {
                return this.owningProcessId;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<WindowInfo> Windows
        {
            [DebuggerNonUserCode]
            get
            {
                return this.windowItems;
            }
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WindowsResult, string>>(new PrintfFormat<FSharpFunc<WindowsResult, string>, Unit, string, string, WindowsResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns at the first difference: first ProcessId, then the window list, compared element
        /// by element using each WindowInfo's ordering.
        /// </summary>
        public int CompareTo(WindowsResult obj)
        {
            if (this != null)
            {
                WindowsResult obj2 = obj;
                if (obj2 != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    int num2 = this.owningProcessId;
                    int num3 = obj2.owningProcessId;
                    // Produces exactly -1, 0 or 1 without subtracting the ids, which could
                    // overflow for ids far apart. For example, 5 against 9 gives 0 - 1 = -1.
                    num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpList<WindowInfo> obj3 = this.windowItems;
                    FSharpList<WindowInfo> obj4 = obj2.windowItems;
                    // The lists are compared pairwise from the head, and a list that is a prefix
                    // of the other sorts first.
                    return obj3.CompareTo((object)obj4, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((WindowsResult)obj);
        }

        /// <summary>
        /// Follows the typed overload but passes the caller's comparer, instead of the generic one,
        /// to the list comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            WindowsResult windowsResult = (WindowsResult)obj;
            if (this != null)
            {
                WindowsResult windowsResult2 = (WindowsResult)obj;
                if (windowsResult2 != null)
                {
                    int num;
                    int num2 = this.owningProcessId;
                    int num3 = windowsResult.owningProcessId;
                    num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    FSharpList<WindowInfo> obj2 = this.windowItems;
                    FSharpList<WindowInfo> obj3 = windowsResult.windowItems;
                    return obj2.CompareTo((object)obj3, comp);
                }
                return 1;
            }
            if ((WindowsResult)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Hashes the window list first and the process id second. Each step adds a fixed constant
        /// and the running value shifted left by 6 and right by 2. With a list hash h, the first
        /// step gives the constant plus h, and that result is then shifted and added to the id in
        /// the second step.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this.windowItems.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.owningProcessId + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks ProcessId first and compares the lists, using the caller's comparer, only when
        /// the ids match.
        /// </summary>
        public bool Equals(WindowsResult obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WindowsResult windowsResult = obj;
                if (windowsResult != null)
                {
                    if (this.owningProcessId == windowsResult.owningProcessId)
                    {
                        FSharpList<WindowInfo> obj2 = this.windowItems;
                        FSharpList<WindowInfo> obj3 = windowsResult.windowItems;
                        return obj2.Equals((object)obj3, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            WindowsResult x = this;
            WindowsResult windowsResult = obj as WindowsResult;
            if (windowsResult != null)
            {
                return x.Equals(windowsResult, comp);
            }
            return false;
        }

        /// <summary>
        /// Checks ProcessId, then uses F# equality on the list, which compares lengths and then the
        /// WindowInfo records pairwise.
        /// </summary>
        public bool Equals(WindowsResult obj)
        {
            if (this != null)
            {
                WindowsResult windowsResult = obj;
                if (windowsResult != null)
                {
                    if (this.owningProcessId == windowsResult.owningProcessId)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<WindowInfo>>(this.windowItems, windowsResult.windowItems);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// The type test runs first, so null or a foreign type yields false instead of a cast
        /// error.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WindowsResult x = obj as WindowsResult;
            if (x != null)
            {
                return this.Equals(x);
            }
            return false;
        }
    }
}
