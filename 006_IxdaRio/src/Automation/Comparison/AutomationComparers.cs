/*
 * Defines ordering, hashing and equality for the automation record types: element requests,
 * window-size requests, capture requests, anchors, capture results, screen rectangles, element
 * info and window info. Each ordering walks its fields in a fixed sequence and returns the first
 * nonzero result, so earlier fields outrank later ones. Long records are split into linked pieces
 * (head, lead, middle, tail) that call one another, and some pass the previous result on as n.
 * Hashes fold fields into one int, last-compared fields first, with the same shift-and-add step.
 * Equality has two forms: the forms without a comparer count NaN as equal to NaN, while the other
 * form passes options, lists and maps through a supplied IEqualityComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace Automation.Comparison
{
    /// <summary>
    /// Holds no fields. Every helper depends only on its arguments and on the comparers it is given
    /// or takes from LanguagePrimitives. Each helper also takes a trailing unit argument that it
    /// never reads; callers in this class pass null for it, which is how F# represents unit at run
    /// time.
    /// </summary>
    internal static class AutomationComparers
    {
        /// <summary>
        /// Continues an ElementRequest ordering from an earlier result n. It compares scopeOffset,
        /// within, toggleOn and pages in that order, and each field decides the result only when
        /// the two values differ. The optional fields go through
        /// LanguagePrimitives.GenericComparer. Under that comparer None sorts before any Some, so a
        /// request without a within value orders before one that has it.
        /// </summary>
        internal static int CompareElementRequestChained(IxdaRio.Automation.ElementRequest @this, IxdaRio.Automation.ElementRequest obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
            // Only a positive carried result ends the comparison here. A negative n is not
            // returned: it falls through and is replaced by the field results below. Callers must
            // therefore return a negative result themselves before calling, which is how every
            // link in this class is used.
            if (n > 0) {
                return n;
            }
            else {
                int x;
                int first = @this.scopeOffset;
                int second = obj.scopeOffset;
                // Gives exactly -1, 0 or 1 without subtracting the ints, so extreme values cannot
                // overflow. For first = int.MinValue and second = 1, first - second would wrap to
                // a large positive number; this expression gives 0 - 1 = -1.
                x = ((first > second ? 1 : (0)) - (first < second ? 1 : (0)));
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        // Reuses first to hold the optional-string result. None orders before Some
                        // "x", and two Some values compare by the generic comparer's string
                        // ordering.
                        first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.within, obj.within);
                        if (first < 0) {
                            return first;
                        }
                        else {
                            if (first > 0) {
                                return first;
                            }
                            else {
                                // toggleOn is an optional bool, so its three states sort as None,
                                // then Some false, then Some true. For example, None against Some
                                // false returns a negative value and pages is never read.
                                second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.toggleOn, obj.toggleOn);
                                if (second < 0) {
                                    return second;
                                }
                                else {
                                    if (second > 0) {
                                        return second;
                                    }
                                    else {
                                        int thisPages = @this.pages;
                                        int objPages = obj.pages;
                                        // pages is the last key, so its -1, 0 or 1 is returned
                                        // directly, including 0. Two requests tie under this
                                        // ordering only when every field compared above also tied.
                                        return ((thisPages > objPages ? 1 : (0)) - (thisPages < objPages ? 1 : (0)));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Orders ElementRequest values with a comparer chosen by the caller. scopeList comes
        /// first, then scopeOffset, within, toggleOn and pages, and the first nonzero result is
        /// returned. comp is passed to every option comparison, so a different comparer can change
        /// how the optional fields order. The int fields are compared directly and never consult
        /// comp.
        /// </summary>
        internal static int CompareElementRequestWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.ElementRequest @this, IxdaRio.Automation.ElementRequest objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            // scopeList leads this ordering. The fields after it follow the same sequence as in
            // CompareElementRequestChained, so a change to the field order needs the same edit in
            // both methods.
            int n = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.scopeList, objTemp.scopeList);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int x;
                    int y = @this.scopeOffset;
                    int second = objTemp.scopeOffset;
                    // Same overflow-free -1/0/1 formula for the int scopeOffset. For example,
                    // scopeOffset 5 against 7 gives 0 - 1 = -1 and the method stops here.
                    x = ((y > second ? 1 : (0)) - (y < second ? 1 : (0)));
                    if (x < 0) {
                        return x;
                    }
                    else {
                        if (x > 0) {
                            return x;
                        }
                        else {
                            // within is compared through comp rather than the default comparer, so
                            // the result for two Some strings depends on how comp orders them.
                            y = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.within, objTemp.within);
                            if (y < 0) {
                                return y;
                            }
                            else {
                                if (y > 0) {
                                    return y;
                                }
                                else {
                                    // The optional bool also goes through comp. With a generic
                                    // comparer the order is None, Some false, Some true.
                                    second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.toggleOn, objTemp.toggleOn);
                                    if (second < 0) {
                                        return second;
                                    }
                                    else {
                                        if (second > 0) {
                                            return second;
                                        }
                                        else {
                                            int thisPages = @this.pages;
                                            int objPages = objTemp.pages;
                                            // Final key: the pages result is returned as -1, 0 or
                                            // 1 with no further fallback.
                                            return ((thisPages > objPages ? 1 : (0)) - (thisPages < objPages ? 1 : (0)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Folds seven ElementRequest fields into one int, starting from 0, with pages first and
        /// windowTitle last. Each step computes constant + fieldHash + (n &lt;&lt; 6) + (n &gt;&gt;
        /// 2), so every field is spread by the shifts of the steps after it and the field order
        /// changes the result. Int fields add their own value, options are hashed through comp, and
        /// strings use String.GetHashCode with null counted as 0. Overflow wraps silently under
        /// C#'s default unchecked arithmetic.
        /// </summary>
        internal static int HashElementRequestWithComparer(System.Collections.IEqualityComparer comp, IxdaRio.Automation.ElementRequest @this, Microsoft.FSharp.Core.Unit unitVar) {
            int n = 0;
            // n starts at 0, so the shift terms vanish and this step is just the constant plus
            // pages. For pages = 3 that is -1640531524. From the next step on, a running n of 100
            // would first add (100 << 6) + (100 >> 2) = 6400 + 25 = 6425.
            n = (-1640531527 + (@this.pages + ((n << 6) + (n >> 2))));
            // The optional toggleOn is hashed through comp. The comparer that decides equality for
            // the option therefore also decides its hash contribution.
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.toggleOn) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.within) + ((n << 6) + (n >> 2))));
            // scopeOffset adds its raw int value, just as pages did. The >> in the mix is an
            // arithmetic shift, so a negative running n stays negative after n >> 2.
            n = (-1640531527 + (@this.scopeOffset + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.scopeList) + ((n << 6) + (n >> 2))));
            // Strings skip comp and use their own GetHashCode. On .NET Core string hashes are
            // randomized per process, so the result of this method must not be stored or compared
            // across runs.
            int y = (-1640531527);
            string x = @this.target;
            int targetHash;
            // A null target contributes 0 instead of throwing, so a request without a target still
            // hashes.
            if (x == null) {
                targetHash = 0;
            }
            else {
                // The cast to object only picks the virtual GetHashCode call; the string's own
                // override still runs.
                targetHash = ((object)x).GetHashCode();
            }
            n = (y + (targetHash + ((n << 6) + (n >> 2))));
            int titleSeed = (-1640531527);
            x = @this.windowTitle;
            int titleHash;
            if (x == null) {
                titleHash = 0;
            }
            else {
                titleHash = ((object)x).GetHashCode();
            }
            // windowTitle is folded in last, so its hash is only added and never shifted by a
            // later step.
            n = (titleSeed + (titleHash + ((n << 6) + (n >> 2))));
            return n;
        }
        /// <summary>
        /// Orders window-size requests by windowTitle (ordinal), then width, then height. The title
        /// result comes straight from string.CompareOrdinal, which can be any negative or positive
        /// int rather than only -1 or 1, so callers must test its sign. The doubles are tested with
        /// &lt; and &gt; first; the generic comparer is consulted only when neither holds and the
        /// values are not equal either.
        /// </summary>
        internal static int CompareWindowSizeRequest(IxdaRio.Automation.SetWindowSizeRequest @this, IxdaRio.Automation.SetWindowSizeRequest obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            // Taken at the start but used only by the NaN fallbacks below.
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            // Ordinal comparison works on UTF-16 code units, so "B" sorts before "a" and the
            // culture never matters. A null title sorts before any non-null title.
            n = string.CompareOrdinal(@this.windowTitle, obj.windowTitle);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int y;
                    double first = @this.width;
                    double second = obj.width;
                    int widthOrder;
                    // Example: width 800 against 1024 gives -1 here without reaching the generic
                    // comparer.
                    if (first < second) {
                        widthOrder = -1;
                    }
                    else {
                        if (first > second) {
                            widthOrder = 1;
                        }
                        else {
                            if (first == second) {
                                widthOrder = 0;
                            }
                            else {
                                // Reached only when at least one width is NaN, because any two
                                // ordinary doubles satisfy <, > or ==. Where NaN sorts is left
                                // entirely to the generic comparer.
                                widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, first, second);
                            }
                        }
                    }
                    y = widthOrder;
                    if (y < 0) {
                        return y;
                    }
                    else {
                        if (y > 0) {
                            return y;
                        }
                        else {
                            // The height step only runs when both the titles and the widths tie,
                            // for example two requests for the same title at 800 wide.
                            first = @this.height;
                            second = obj.height;
                            if (first < second) {
                                return -1;
                            }
                            else {
                                if (first > second) {
                                    return 1;
                                }
                                else {
                                    if (first == second) {
                                        return 0;
                                    }
                                    else {
                                        // Same NaN-only fallback for height. Its result, whatever
                                        // it is, is the final answer.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, first, second);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same ordering as CompareWindowSizeRequest (title, then width, then height), except that
        /// the NaN fallbacks use the supplied comp. The title still goes through
        /// string.CompareOrdinal, so comp has no effect on how titles order.
        /// </summary>
        internal static int CompareWindowSizeRequestWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.SetWindowSizeRequest @this, IxdaRio.Automation.SetWindowSizeRequest objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n = string.CompareOrdinal(@this.windowTitle, objTemp.windowTitle);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int x;
                    double y = @this.width;
                    double second = objTemp.width;
                    int widthOrder;
                    if (y < second) {
                        widthOrder = -1;
                    }
                    else {
                        if (y > second) {
                            widthOrder = 1;
                        }
                        else {
                            if (y == second) {
                                widthOrder = 0;
                            }
                            else {
                                // Only NaN widths reach comp. Ordinary widths are settled by the
                                // three tests above, whatever comp would have said.
                                widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, y, second);
                            }
                        }
                    }
                    x = widthOrder;
                    if (x < 0) {
                        return x;
                    }
                    else {
                        if (x > 0) {
                            return x;
                        }
                        else {
                            y = @this.height;
                            second = objTemp.height;
                            if (y < second) {
                                return -1;
                            }
                            else {
                                if (y > second) {
                                    return 1;
                                }
                                else {
                                    if (y == second) {
                                        return 0;
                                    }
                                    else {
                                        // Height fallback through comp for NaN, returned as the
                                        // final result.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, y, second);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Last link of the default CaptureRequest ordering, entered from
        /// CompareCaptureRequestMiddle with the hide result in n. A positive n ends the chain here.
        /// Otherwise collapse, replaceText, clearFocus and anchors are compared in turn. The lists
        /// compare element by element, so ["a"] sorts before ["a"; "b"], and both sort before
        /// ["b"].
        /// </summary>
        internal static int CompareCaptureRequestTail(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                int x;
                System.Collections.IComparer y = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                Microsoft.FSharp.Collections.FSharpList<string> thisList = @this.collapse;
                Microsoft.FSharp.Collections.FSharpList<string> objList = obj.collapse;
                // FSharpList.CompareTo with an IComparer is the list's structural comparison. The
                // same comparer y is used again for anchors at the end of the chain.
                x = thisList.CompareTo(objList, y);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        // The string-to-string map is compared as a whole through the generic
                        // comparer. Only a tie here lets clearFocus decide.
                        int replaceOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.replaceText, obj.replaceText);
                        if (replaceOrder < 0) {
                            return replaceOrder;
                        }
                        else {
                            if (replaceOrder > 0) {
                                return replaceOrder;
                            }
                            else {
                                int focusOrder;
                                bool thisFocus = @this.clearFocus;
                                bool objFocus = obj.clearFocus;
                                // false sorts before true: false against true gives 0 - 1 = -1,
                                // and true against false gives 1.
                                focusOrder = ((thisFocus ? 1 : (0)) - (objFocus ? 1 : (0)));
                                if (focusOrder < 0) {
                                    return focusOrder;
                                }
                                else {
                                    if (focusOrder > 0) {
                                        return focusOrder;
                                    }
                                    else {
                                        thisList = @this.anchors;
                                        objList = obj.anchors;
                                        // anchors is the final key of the whole CaptureRequest
                                        // ordering, so its result, including 0, is the chain's
                                        // answer.
                                        return thisList.CompareTo(objList, y);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Third link of the default chain. It is entered from CompareCaptureRequestLead with the
        /// cropOffsetLeft result in n, and it compares cropWidth, wholeText, cropWithPopups and
        /// hide. A zero or positive hide result is handed to CompareCaptureRequestTail. An optional
        /// cropWidth of None sorts before any Some value.
        /// </summary>
        internal static int CompareCaptureRequestMiddle(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                // cropWidth is an optional double, so None orders before Some 0.0, and two Some
                // values are ordered by the generic comparer.
                int x = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.cropWidth, obj.cropWidth);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        int y;
                        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        bool thisFlag = @this.wholeText;
                        bool objFlag = obj.wholeText;
                        // wholeText uses the bool difference: a request with wholeText false sorts
                        // before one with it true.
                        y = ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                        if (y < 0) {
                            return y;
                        }
                        else {
                            if (y > 0) {
                                return y;
                            }
                            else {
                                thisFlag = @this.cropWithPopups;
                                objFlag = obj.cropWithPopups;
                                // cropWithPopups is compared the same way, false before true.
                                int popupsOrder = ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                                if (popupsOrder < 0) {
                                    return popupsOrder;
                                }
                                else {
                                    if (popupsOrder > 0) {
                                        return popupsOrder;
                                    }
                                    else {
                                        int hideOrder;
                                        Microsoft.FSharp.Collections.FSharpList<string> thisHide = @this.hide;
                                        Microsoft.FSharp.Collections.FSharpList<string> objHide = obj.hide;
                                        // hide is a string list compared element by element
                                        // through the generic comparer.
                                        hideOrder = thisHide.CompareTo(objHide, comparer);
                                        if (hideOrder < 0) {
                                            return hideOrder;
                                        }
                                        else {
                                            // A negative hide result has already been returned, so
                                            // n here is 0 or positive. The tail returns a positive
                                            // value unchanged and continues to collapse only on 0.
                                            return CompareCaptureRequestTail(@this, obj, hideOrder, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Second link of the default chain, reached from CompareCaptureRequestHead once crop,
        /// cropMargin and cropFromSelectedIn tie. It takes no n because the head calls it only on a
        /// zero result. It orders by cropOffsetTop, then the optional cropHeight, then
        /// cropOffsetLeft, and hands a non-negative left result to the middle link.
        /// </summary>
        internal static int CompareCaptureRequestLead(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            double y = @this.cropOffsetTop;
            double second = obj.cropOffsetTop;
            int topOrder;
            if (y < second) {
                topOrder = -1;
            }
            else {
                if (y > second) {
                    topOrder = 1;
                }
                else {
                    if (y == second) {
                        topOrder = 0;
                    }
                    else {
                        // Reached only when a cropOffsetTop value is NaN; the generic comparer
                        // decides that case.
                        topOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                    }
                }
            }
            n = topOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    // cropHeight is optional: a request with no height sorts before any request
                    // that has one, whatever the height value.
                    int heightOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.cropHeight, obj.cropHeight);
                    if (heightOrder < 0) {
                        return heightOrder;
                    }
                    else {
                        if (heightOrder > 0) {
                            return heightOrder;
                        }
                        else {
                            y = @this.cropOffsetLeft;
                            second = obj.cropOffsetLeft;
                            int leftOrder;
                            if (y < second) {
                                leftOrder = -1;
                            }
                            else {
                                if (y > second) {
                                    leftOrder = 1;
                                }
                                else {
                                    if (y == second) {
                                        leftOrder = 0;
                                    }
                                    else {
                                        // NaN-only fallback for cropOffsetLeft through the generic
                                        // comparer.
                                        leftOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                                    }
                                }
                            }
                            int result = leftOrder;
                            if (result < 0) {
                                return result;
                            }
                            else {
                                // Negative left results were returned just above, so the middle
                                // link gets 0 or 1 and returns 1 as is.
                                return CompareCaptureRequestMiddle(@this, obj, result, null);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entered from CompareCaptureRequest with the includePopups result as n. It orders by the
        /// optional crop string, then cropMargin, then the optional cropFromSelectedIn, and calls
        /// CompareCaptureRequestLead on a full tie. A positive n is returned unchanged.
        /// </summary>
        internal static int CompareCaptureRequestHead(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                // crop is an optional string: None sorts before Some, and two Some values compare
                // as strings through the generic comparer.
                int x = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.crop, obj.crop);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        int y;
                        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        double thisMargin = @this.cropMargin;
                        double objMargin = obj.cropMargin;
                        int marginOrder;
                        // Example: cropMargin 4.0 against 8.0 gives -1 and the chain stops; 8.0
                        // against 8.0 moves on to cropFromSelectedIn.
                        if (thisMargin < objMargin) {
                            marginOrder = -1;
                        }
                        else {
                            if (thisMargin > objMargin) {
                                marginOrder = 1;
                            }
                            else {
                                if (thisMargin == objMargin) {
                                    marginOrder = 0;
                                }
                                else {
                                    // NaN-only fallback for cropMargin.
                                    marginOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, thisMargin, objMargin);
                                }
                            }
                        }
                        y = marginOrder;
                        if (y < 0) {
                            return y;
                        }
                        else {
                            if (y > 0) {
                                return y;
                            }
                            else {
                                // cropFromSelectedIn is another optional string, with None sorting
                                // first.
                                int selectedOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.cropFromSelectedIn, obj.cropFromSelectedIn);
                                if (selectedOrder < 0) {
                                    return selectedOrder;
                                }
                                else {
                                    if (selectedOrder > 0) {
                                        return selectedOrder;
                                    }
                                    else {
                                        return CompareCaptureRequestLead(@this, obj, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entry point of the default CaptureRequest ordering. It compares windowTitle and
        /// outputFile ordinally, then scale and includePopups, and passes the popups result to
        /// CompareCaptureRequestHead. The linked methods then cover crop, cropMargin,
        /// cropFromSelectedIn, cropOffsetTop, cropHeight, cropOffsetLeft, cropWidth, wholeText,
        /// cropWithPopups, hide, collapse, replaceText, clearFocus and anchors, in that order.
        /// Option, list, map and NaN comparisons use LanguagePrimitives.GenericComparer.
        /// </summary>
        internal static int CompareCaptureRequest(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            // Requests with different window titles are ordered by title alone, and every later
            // field is skipped.
            n = string.CompareOrdinal(@this.windowTitle, obj.windowTitle);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    // outputFile is the second key, also ordinal. A null path sorts before any
                    // non-null path.
                    int y = string.CompareOrdinal(@this.outputFile, obj.outputFile);
                    if (y < 0) {
                        return y;
                    }
                    else {
                        if (y > 0) {
                            return y;
                        }
                        else {
                            int scaleResult;
                            double thisScale = @this.scale;
                            double objScale = obj.scale;
                            int scaleOrder;
                            // scale is a double. For example, 1.0 against 1.5 gives -1, so a
                            // smaller scale sorts first.
                            if (thisScale < objScale) {
                                scaleOrder = -1;
                            }
                            else {
                                if (thisScale > objScale) {
                                    scaleOrder = 1;
                                }
                                else {
                                    if (thisScale == objScale) {
                                        scaleOrder = 0;
                                    }
                                    else {
                                        // NaN-only fallback for scale through the generic
                                        // comparer.
                                        scaleOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, thisScale, objScale);
                                    }
                                }
                            }
                            scaleResult = scaleOrder;
                            if (scaleResult < 0) {
                                return scaleResult;
                            }
                            else {
                                if (scaleResult > 0) {
                                    return scaleResult;
                                }
                                else {
                                    int popupsOrder;
                                    bool thisPopups = @this.includePopups;
                                    bool objPopups = obj.includePopups;
                                    // includePopups false sorts before true.
                                    popupsOrder = ((thisPopups ? 1 : (0)) - (objPopups ? 1 : (0)));
                                    if (popupsOrder < 0) {
                                        return popupsOrder;
                                    }
                                    else {
                                        // A negative popups result has already been returned, so n
                                        // is 0 or 1 here, and the head returns 1 unchanged.
                                        return CompareCaptureRequestHead(@this, obj, popupsOrder, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Last link of the comparer-driven CaptureRequest ordering, entered from
        /// CompareCaptureRequestMiddleWithComparer after cropWithPopups ties. Unlike
        /// CompareCaptureRequestTail, it compares hide itself. It covers hide, collapse,
        /// replaceText, clearFocus and anchors, and passes comp to every list and map comparison.
        /// </summary>
        internal static int CompareCaptureRequestTailWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            Microsoft.FSharp.Collections.FSharpList<string> x = @this.hide;
            Microsoft.FSharp.Collections.FSharpList<string> y = objTemp.hide;
            // comp is handed to the list's structural comparison, which applies it to the elements
            // in order.
            n = x.CompareTo(y, comp);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    x = @this.collapse;
                    y = objTemp.collapse;
                    int collapseOrder = x.CompareTo(y, comp);
                    if (collapseOrder < 0) {
                        return collapseOrder;
                    }
                    else {
                        if (collapseOrder > 0) {
                            return collapseOrder;
                        }
                        else {
                            // The map is compared through comp as well, so every composite field
                            // in this link follows the caller's comparer.
                            int replaceOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, string>>(comp, @this.replaceText, objTemp.replaceText);
                            if (replaceOrder < 0) {
                                return replaceOrder;
                            }
                            else {
                                if (replaceOrder > 0) {
                                    return replaceOrder;
                                }
                                else {
                                    int focusOrder;
                                    bool thisFocus = @this.clearFocus;
                                    bool objFocus = objTemp.clearFocus;
                                    // clearFocus uses the bool difference: false before true.
                                    focusOrder = ((thisFocus ? 1 : (0)) - (objFocus ? 1 : (0)));
                                    if (focusOrder < 0) {
                                        return focusOrder;
                                    }
                                    else {
                                        if (focusOrder > 0) {
                                            return focusOrder;
                                        }
                                        else {
                                            x = @this.anchors;
                                            y = objTemp.anchors;
                                            // anchors decides last, and its result is returned as
                                            // is, including 0.
                                            return x.CompareTo(y, comp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Third link of the comparer-driven chain, called from
        /// CompareCaptureRequestLeadWithComparer after cropHeight ties, so it takes no n. It
        /// compares cropOffsetLeft, the optional cropWidth, wholeText and cropWithPopups. On a tie
        /// it calls the tail, which begins with hide.
        /// </summary>
        internal static int CompareCaptureRequestMiddleWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            double x = @this.cropOffsetLeft;
            double y = objTemp.cropOffsetLeft;
            int leftOrder;
            if (x < y) {
                leftOrder = -1;
            }
            else {
                if (x > y) {
                    leftOrder = 1;
                }
                else {
                    if (x == y) {
                        leftOrder = 0;
                    }
                    else {
                        // Only NaN offsets reach comp; ordinary values are settled by <, > and ==.
                        leftOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                    }
                }
            }
            n = leftOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    // The optional cropWidth is ordered through comp.
                    int widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(comp, @this.cropWidth, objTemp.cropWidth);
                    if (widthOrder < 0) {
                        return widthOrder;
                    }
                    else {
                        if (widthOrder > 0) {
                            return widthOrder;
                        }
                        else {
                            int textOrder;
                            bool thisFlag = @this.wholeText;
                            bool objFlag = objTemp.wholeText;
                            textOrder = ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                            if (textOrder < 0) {
                                return textOrder;
                            }
                            else {
                                if (textOrder > 0) {
                                    return textOrder;
                                }
                                else {
                                    thisFlag = @this.cropWithPopups;
                                    objFlag = objTemp.cropWithPopups;
                                    int popupsOrder = ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                                    if (popupsOrder < 0) {
                                        return popupsOrder;
                                    }
                                    else {
                                        if (popupsOrder > 0) {
                                            return popupsOrder;
                                        }
                                        else {
                                            // Every negative or positive result above has already
                                            // been returned, so the tail is reached only when all
                                            // four fields tie.
                                            return CompareCaptureRequestTailWithComparer(comp, @this, objTemp, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Second link of the comparer-driven chain, entered from
        /// CompareCaptureRequestHeadWithComparer with the cropMargin result as n. A positive n is
        /// returned. Otherwise cropFromSelectedIn, cropOffsetTop and cropHeight are compared, and a
        /// full tie moves on to the middle link.
        /// </summary>
        internal static int CompareCaptureRequestLeadWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                // The optional cropFromSelectedIn is ordered through comp.
                int x = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.cropFromSelectedIn, objTemp.cropFromSelectedIn);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        int y;
                        double thisTop = @this.cropOffsetTop;
                        double objTop = objTemp.cropOffsetTop;
                        int topOrder;
                        if (thisTop < objTop) {
                            topOrder = -1;
                        }
                        else {
                            if (thisTop > objTop) {
                                topOrder = 1;
                            }
                            else {
                                if (thisTop == objTop) {
                                    topOrder = 0;
                                }
                                else {
                                    // NaN-only fallback for cropOffsetTop through comp.
                                    topOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisTop, objTop);
                                }
                            }
                        }
                        y = topOrder;
                        if (y < 0) {
                            return y;
                        }
                        else {
                            if (y > 0) {
                                return y;
                            }
                            else {
                                // cropHeight is optional and compared through comp. A tie passes
                                // control on with no carried value.
                                int heightOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(comp, @this.cropHeight, objTemp.cropHeight);
                                if (heightOrder < 0) {
                                    return heightOrder;
                                }
                                else {
                                    if (heightOrder > 0) {
                                        return heightOrder;
                                    }
                                    else {
                                        return CompareCaptureRequestMiddleWithComparer(comp, @this, objTemp, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entry point of the comparer-driven CaptureRequest ordering. It starts at scale, then
        /// includePopups, crop and cropMargin, and passes the margin result on to the lead link.
        /// windowTitle and outputFile play no part in this result. The plain doubles use comp only
        /// when a NaN is involved.
        /// </summary>
        internal static int CompareCaptureRequestHeadWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            double x = @this.scale;
            double y = objTemp.scale;
            int scaleOrder;
            if (x < y) {
                scaleOrder = -1;
            }
            else {
                if (x > y) {
                    scaleOrder = 1;
                }
                else {
                    if (x == y) {
                        scaleOrder = 0;
                    }
                    else {
                        // Only a NaN scale reaches comp.
                        scaleOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                    }
                }
            }
            n = scaleOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int popupsOrder;
                    bool thisPopups = @this.includePopups;
                    bool objPopups = objTemp.includePopups;
                    // includePopups false sorts before true.
                    popupsOrder = ((thisPopups ? 1 : (0)) - (objPopups ? 1 : (0)));
                    if (popupsOrder < 0) {
                        return popupsOrder;
                    }
                    else {
                        if (popupsOrder > 0) {
                            return popupsOrder;
                        }
                        else {
                            // crop is an optional string compared through comp.
                            int cropOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.crop, objTemp.crop);
                            if (cropOrder < 0) {
                                return cropOrder;
                            }
                            else {
                                if (cropOrder > 0) {
                                    return cropOrder;
                                }
                                else {
                                    x = @this.cropMargin;
                                    y = objTemp.cropMargin;
                                    int marginOrder;
                                    if (x < y) {
                                        marginOrder = -1;
                                    }
                                    else {
                                        if (x > y) {
                                            marginOrder = 1;
                                        }
                                        else {
                                            if (x == y) {
                                                marginOrder = 0;
                                            }
                                            else {
                                                // NaN-only fallback for cropMargin through comp.
                                                marginOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                                            }
                                        }
                                    }
                                    int result = marginOrder;
                                    if (result < 0) {
                                        return result;
                                    }
                                    else {
                                        // Negative margin results were returned above, so n is 0
                                        // or 1 here, and the lead link returns 1 as is.
                                        return CompareCaptureRequestLeadWithComparer(comp, @this, objTemp, result, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Folds eighteen CaptureRequest fields into one int, starting with anchors and ending with
        /// windowTitle. Lists use their structural GetHashCode with comp, booleans add 1 or 0, and
        /// doubles, options and the map go through comp. outputFile and windowTitle use
        /// String.GetHashCode, with null counted as 0. Any field that equality compares must also
        /// be folded here, or two equal requests could hash differently.
        /// </summary>
        internal static int HashCaptureRequest(System.Collections.IEqualityComparer comp, IxdaRio.Automation.CaptureRequest @this, Microsoft.FSharp.Core.Unit unitVar) {
            int n = 0;
            // n starts at 0, so anchors contributes only the constant plus its list hash. Each
            // later step shifts the running value left by 6 and adds a quarter of it: a running n
            // of 40 becomes 2560 + 10 = 2570 before the next field's hash and the constant are
            // added.
            n = (-1640531527 + (@this.anchors.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            // A boolean adds exactly 1 or 0, so flipping clearFocus changes the running value by 1
            // at this step, and the later shifts then spread that change.
            n = (-1640531527 + ((@this.clearFocus ? 1 : (0)) + ((n << 6) + (n >> 2))));
            // The map hash comes from the F# generic hash through comp, so it depends on the map's
            // contents rather than its reference.
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, string>>(comp, @this.replaceText) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.collapse.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.hide.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + ((@this.cropWithPopups ? 1 : (0)) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + ((@this.wholeText ? 1 : (0)) + ((n << 6) + (n >> 2))));
            // Options such as cropWidth are hashed through comp, whether they hold None or Some.
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(comp, @this.cropWidth) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.cropOffsetLeft) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(comp, @this.cropHeight) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.cropOffsetTop) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.cropFromSelectedIn) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.cropMargin) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.crop) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + ((@this.includePopups ? 1 : (0)) + ((n << 6) + (n >> 2))));
            // scale is the last non-string field folded in, through comp like the other doubles.
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.scale) + ((n << 6) + (n >> 2))));
            int y = (-1640531527);
            string x = @this.outputFile;
            int fileHash;
            if (x == null) {
                fileHash = 0;
            }
            else {
                fileHash = ((object)x).GetHashCode();
            }
            // A null outputFile adds 0, so it hashes like a path whose hash happened to be 0.
            n = (y + (fileHash + ((n << 6) + (n >> 2))));
            int titleSeed = (-1640531527);
            x = @this.windowTitle;
            int titleHash;
            if (x == null) {
                titleHash = 0;
            }
            else {
                titleHash = ((object)x).GetHashCode();
            }
            // windowTitle is folded last, so it is added without any later shifting.
            n = (titleSeed + (titleHash + ((n << 6) + (n >> 2))));
            return n;
        }
        /// <summary>
        /// Second half of comparer-driven CaptureRequest equality, called from
        /// EqualCaptureRequestMiddleWithComparer once cropOffsetLeft matches. It needs cropWidth,
        /// wholeText, cropWithPopups, hide, collapse, replaceText, clearFocus and anchors to match,
        /// and stops at the first mismatch. Options, lists and the map go through comp; booleans
        /// are compared directly. Here comp comes after the two values, unlike in the comparison
        /// helpers.
        /// </summary>
        internal static bool EqualCaptureRequestTailWithComparer(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
            // The optional cropWidth is tested through comp, so whether two Some doubles match is
            // up to that comparer.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(comp, @this.cropWidth, obj.cropWidth)) {
                if (@this.wholeText == obj.wholeText) {
                    if (@this.cropWithPopups == obj.cropWithPopups) {
                        // Lists use their structural Equals with comp, which compares lengths and
                        // elements pairwise.
                        if (@this.hide.Equals(obj.hide, comp)) {
                            if (@this.collapse.Equals(obj.collapse, comp)) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, string>>(comp, @this.replaceText, obj.replaceText)) {
                                    if (@this.clearFocus == obj.clearFocus) {
                                        // anchors is the last check, and its result is the answer.
                                        return @this.anchors.Equals(obj.anchors, comp);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// First half of comparer-driven CaptureRequest equality. scale, includePopups, crop,
        /// cropMargin, cropFromSelectedIn, cropOffsetTop, cropHeight and cropOffsetLeft must all
        /// match before the tail is consulted. The plain double fields use ==, so here a NaN value
        /// never matches, not even NaN. In EqualCaptureRequest, by contrast, NaN matches NaN.
        /// </summary>
        internal static bool EqualCaptureRequestMiddleWithComparer(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
            // Example: scale 1.0 against 1.0 passes, and NaN against NaN fails because == is false
            // whenever either side is NaN.
            if (@this.scale == obj.scale) {
                if (@this.includePopups == obj.includePopups) {
                    // The optional crop string is tested through comp.
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.crop, obj.crop)) {
                        // cropMargin uses plain ==, with the same NaN rule as scale.
                        if (@this.cropMargin == obj.cropMargin) {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.cropFromSelectedIn, obj.cropFromSelectedIn)) {
                                if (@this.cropOffsetTop == obj.cropOffsetTop) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(comp, @this.cropHeight, obj.cropHeight)) {
                                        if (@this.cropOffsetLeft == obj.cropOffsetLeft) {
                                            // Each field up to cropOffsetLeft has matched. The
                                            // tail checks the remaining fields, starting with
                                            // cropWidth.
                                            return EqualCaptureRequestTailWithComparer(@this, obj, comp, null);
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Second half of the default CaptureRequest equality, reached from EqualCaptureRequest
        /// once cropHeight matches. It checks cropOffsetLeft with NaN counted as equal to NaN, then
        /// cropWidth, wholeText, cropWithPopups, hide, collapse, replaceText, clearFocus and
        /// anchors. Options, lists and the map use F# ER generic equality.
        /// </summary>
        internal static bool EqualCaptureRequestTail(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, Microsoft.FSharp.Core.Unit unitVar) {
            double n = @this.cropOffsetLeft;
            double x = obj.cropOffsetLeft;
            bool y;
            // Equivalence test for doubles. Equal values match. Otherwise n != n is true only when
            // n is NaN, and the pair then matches only if x is NaN too, since x == x is false only
            // for NaN. NaN with NaN gives true, NaN with 1.0 gives false, and 1.0 with 2.0 gives
            // false.
            if (n == x) {
                y = true;
            }
            else {
                if (n != n) {
                    y = !(x == x);
                }
                else {
                    y = false;
                }
            }
            if (y) {
                // ER equality is the equivalence-relation form of F# generic equality, so Some NaN
                // inside the option equals Some NaN. This matches the treatment of the plain
                // double above.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(@this.cropWidth, obj.cropWidth)) {
                    if (@this.wholeText == obj.wholeText) {
                        if (@this.cropWithPopups == obj.cropWithPopups) {
                            // The hide lists must have the same length and pairwise-equal strings.
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.hide, obj.hide)) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.collapse, obj.collapse)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, string>>(@this.replaceText, obj.replaceText)) {
                                        if (@this.clearFocus == obj.clearFocus) {
                                            // anchors decides last.
                                            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.anchors, obj.anchors);
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Default CaptureRequest equality. includePopups, crop, cropMargin, cropFromSelectedIn,
        /// cropOffsetTop and cropHeight must match before EqualCaptureRequestTail checks the rest.
        /// Doubles use the NaN-equal test, so two requests whose cropMargin is NaN can still be
        /// equal. The checks stop at the first mismatch.
        /// </summary>
        internal static bool EqualCaptureRequest(IxdaRio.Automation.CaptureRequest @this, IxdaRio.Automation.CaptureRequest obj, Microsoft.FSharp.Core.Unit unitVar) {
            if (@this.includePopups == obj.includePopups) {
                // crop is compared with ER equality: None equals only None, and Some values
                // compare by their strings.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(@this.crop, obj.crop)) {
                    double n = @this.cropMargin;
                    double x = obj.cropMargin;
                    bool y;
                    // Same NaN-equal test as in EqualCaptureRequestTail, applied to cropMargin.
                    if (n == x) {
                        y = true;
                    }
                    else {
                        if (n != n) {
                            y = !(x == x);
                        }
                        else {
                            y = false;
                        }
                    }
                    if (y) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(@this.cropFromSelectedIn, obj.cropFromSelectedIn)) {
                            n = @this.cropOffsetTop;
                            x = obj.cropOffsetTop;
                            bool topEqual;
                            // The NaN-equal test again, for cropOffsetTop, stored in its own flag.
                            if (n == x) {
                                topEqual = true;
                            }
                            else {
                                if (n != n) {
                                    topEqual = !(x == x);
                                }
                                else {
                                    topEqual = false;
                                }
                            }
                            if (topEqual) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(@this.cropHeight, obj.cropHeight)) {
                                    // Everything up to cropHeight has matched; the tail starts at
                                    // cropOffsetLeft.
                                    return EqualCaptureRequestTail(@this, obj, null);
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Orders anchors by AnchorY, then AnchorWidth, then AnchorHeight, returning the first
        /// nonzero result. Each double is tested with &lt; and &gt;, and the generic comparer is
        /// used only when a NaN is involved. Example: AnchorY 10 against 10 ties, then AnchorWidth
        /// 50 against 40 gives 1.
        /// </summary>
        internal static int CompareCaptureAnchor(IxdaRio.Automation.CaptureAnchor @this, IxdaRio.Automation.CaptureAnchor obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            double y = @this.AnchorY;
            double second = obj.AnchorY;
            int anchorYOrder;
            if (y < second) {
                anchorYOrder = -1;
            }
            else {
                if (y > second) {
                    anchorYOrder = 1;
                }
                else {
                    if (y == second) {
                        anchorYOrder = 0;
                    }
                    else {
                        // Reached only when an AnchorY value is NaN.
                        anchorYOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                    }
                }
            }
            n = anchorYOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    y = @this.AnchorWidth;
                    second = obj.AnchorWidth;
                    int widthOrder;
                    if (y < second) {
                        widthOrder = -1;
                    }
                    else {
                        if (y > second) {
                            widthOrder = 1;
                        }
                        else {
                            if (y == second) {
                                widthOrder = 0;
                            }
                            else {
                                // NaN-only fallback for AnchorWidth.
                                widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                            }
                        }
                    }
                    int result = widthOrder;
                    if (result < 0) {
                        return result;
                    }
                    else {
                        if (result > 0) {
                            return result;
                        }
                        else {
                            y = @this.AnchorHeight;
                            second = obj.AnchorHeight;
                            if (y < second) {
                                return -1;
                            }
                            else {
                                if (y > second) {
                                    return 1;
                                }
                                else {
                                    if (y == second) {
                                        return 0;
                                    }
                                    else {
                                        // AnchorHeight is the last key; its NaN fallback result is
                                        // returned directly.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same anchor ordering as CompareCaptureAnchor (AnchorY, then AnchorWidth, then
        /// AnchorHeight), except that the NaN fallbacks use the supplied comp.
        /// </summary>
        internal static int CompareCaptureAnchorWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureAnchor @this, IxdaRio.Automation.CaptureAnchor objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            double x = @this.AnchorY;
            double y = objTemp.AnchorY;
            int anchorYOrder;
            if (x < y) {
                anchorYOrder = -1;
            }
            else {
                if (x > y) {
                    anchorYOrder = 1;
                }
                else {
                    if (x == y) {
                        anchorYOrder = 0;
                    }
                    else {
                        // Only a NaN AnchorY reaches comp.
                        anchorYOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                    }
                }
            }
            n = anchorYOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    x = @this.AnchorWidth;
                    y = objTemp.AnchorWidth;
                    int widthOrder;
                    if (x < y) {
                        widthOrder = -1;
                    }
                    else {
                        if (x > y) {
                            widthOrder = 1;
                        }
                        else {
                            if (x == y) {
                                widthOrder = 0;
                            }
                            else {
                                widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                            }
                        }
                    }
                    int result = widthOrder;
                    if (result < 0) {
                        return result;
                    }
                    else {
                        if (result > 0) {
                            return result;
                        }
                        else {
                            x = @this.AnchorHeight;
                            y = objTemp.AnchorHeight;
                            if (x < y) {
                                return -1;
                            }
                            else {
                                if (x > y) {
                                    return 1;
                                }
                                else {
                                    if (x == y) {
                                        return 0;
                                    }
                                    else {
                                        // Final NaN fallback for AnchorHeight through comp.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Anchors are equal when AnchorX, AnchorY, AnchorWidth and AnchorHeight all match under
        /// the NaN-equal test. They are checked in that order, stopping at the first mismatch.
        /// Example: two anchors with AnchorX NaN and otherwise equal values are equal.
        /// </summary>
        internal static bool EqualCaptureAnchor(IxdaRio.Automation.CaptureAnchor @this, IxdaRio.Automation.CaptureAnchor obj, Microsoft.FSharp.Core.Unit unitVar) {
            double n = @this.AnchorX;
            double x = obj.AnchorX;
            bool y;
            if (n == x) {
                y = true;
            }
            else {
                if (n != n) {
                    y = !(x == x);
                }
                else {
                    y = false;
                }
            }
            if (y) {
                n = @this.AnchorY;
                x = obj.AnchorY;
                bool anchorYEqual;
                // Same NaN-equal test for AnchorY, held in its own flag.
                if (n == x) {
                    anchorYEqual = true;
                }
                else {
                    if (n != n) {
                        anchorYEqual = !(x == x);
                    }
                    else {
                        anchorYEqual = false;
                    }
                }
                if (anchorYEqual) {
                    n = @this.AnchorWidth;
                    x = obj.AnchorWidth;
                    bool widthEqual;
                    if (n == x) {
                        widthEqual = true;
                    }
                    else {
                        if (n != n) {
                            widthEqual = !(x == x);
                        }
                        else {
                            widthEqual = false;
                        }
                    }
                    if (widthEqual) {
                        n = @this.AnchorHeight;
                        x = obj.AnchorHeight;
                        // AnchorHeight is the last field, so the NaN rule gives the answer
                        // directly.
                        if (n == x) {
                            return true;
                        }
                        else {
                            if (n != n) {
                                return !(x == x);
                            }
                            else {
                                return false;
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Last link of the default CaptureResult ordering, called from CompareCaptureResultMiddle
        /// when ResultAnchors tie. It compares four string lists in turn: ResultMissingAnchors,
        /// ResultTexts, ResultLicensees and ResultPreviousLicensees. Each is compared element by
        /// element with the generic comparer, and the last list's result is returned even when it
        /// is 0.
        /// </summary>
        internal static int CompareCaptureResultTail(IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            Microsoft.FSharp.Collections.FSharpList<string> y = @this.ResultMissingAnchors;
            Microsoft.FSharp.Collections.FSharpList<string> other = obj.ResultMissingAnchors;
            // A shorter list that is a prefix of the other sorts first. For example, ["x"] sorts
            // before ["x"; "y"].
            n = y.CompareTo(other, x);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    y = @this.ResultTexts;
                    other = obj.ResultTexts;
                    int textsOrder = y.CompareTo(other, x);
                    if (textsOrder < 0) {
                        return textsOrder;
                    }
                    else {
                        if (textsOrder > 0) {
                            return textsOrder;
                        }
                        else {
                            y = @this.ResultLicensees;
                            other = obj.ResultLicensees;
                            int licenseesOrder = y.CompareTo(other, x);
                            if (licenseesOrder < 0) {
                                return licenseesOrder;
                            }
                            else {
                                if (licenseesOrder > 0) {
                                    return licenseesOrder;
                                }
                                else {
                                    y = @this.ResultPreviousLicensees;
                                    other = obj.ResultPreviousLicensees;
                                    // ResultPreviousLicensees decides last.
                                    return y.CompareTo(other, x);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Called from CompareCaptureResult after the pixel sizes and scale tie. It takes no n
        /// because that caller only reaches it on 0. It orders by ResultWindowTitle, then
        /// ResultPopupCount, then ResultLicense, then the ResultAnchors list, before handing over
        /// to the tail.
        /// </summary>
        internal static int CompareCaptureResultMiddle(IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            // The title is compared ordinally, so the raw result can be any signed int and a null
            // title sorts first.
            n = string.CompareOrdinal(@this.ResultWindowTitle, obj.ResultWindowTitle);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int y;
                    int first = @this.ResultPopupCount;
                    int second = obj.ResultPopupCount;
                    // Overflow-free -1/0/1 comparison of the popup counts. For example, 2 against
                    // 0 gives 1.
                    y = ((first > second ? 1 : (0)) - (first < second ? 1 : (0)));
                    if (y < 0) {
                        return y;
                    }
                    else {
                        if (y > 0) {
                            return y;
                        }
                        else {
                            // The license is also ordinal, reusing first for its result.
                            first = string.CompareOrdinal(@this.ResultLicense, obj.ResultLicense);
                            if (first < 0) {
                                return first;
                            }
                            else {
                                if (first > 0) {
                                    return first;
                                }
                                else {
                                    Microsoft.FSharp.Collections.FSharpList<IxdaRio.Automation.CaptureAnchor> thisAnchors = @this.ResultAnchors;
                                    Microsoft.FSharp.Collections.FSharpList<IxdaRio.Automation.CaptureAnchor> objAnchors = obj.ResultAnchors;
                                    // Anchor lists compare element by element through the generic
                                    // comparer. A shorter list that is a prefix of the other sorts
                                    // first.
                                    second = thisAnchors.CompareTo(objAnchors, x);
                                    if (second < 0) {
                                        return second;
                                    }
                                    else {
                                        if (second > 0) {
                                            return second;
                                        }
                                        else {
                                            return CompareCaptureResultTail(@this, obj, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entry point of the default CaptureResult ordering. It compares ResultPixelWidth,
        /// ResultPixelHeight and ResultScale first, so results sort by size before any text field
        /// is read. Example: 800x600 sorts before 800x601 whatever their titles. A full tie on
        /// these three goes on to CompareCaptureResultMiddle.
        /// </summary>
        internal static int CompareCaptureResult(IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            int y = @this.ResultPixelWidth;
            int first = obj.ResultPixelWidth;
            // Overflow-free comparison of the pixel widths.
            n = ((y > first ? 1 : (0)) - (y < first ? 1 : (0)));
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    first = @this.ResultPixelHeight;
                    int second = obj.ResultPixelHeight;
                    y = ((first > second ? 1 : (0)) - (first < second ? 1 : (0)));
                    if (y < 0) {
                        return y;
                    }
                    else {
                        if (y > 0) {
                            return y;
                        }
                        else {
                            double thisScale = @this.ResultScale;
                            double objScale = obj.ResultScale;
                            int scaleOrder;
                            if (thisScale < objScale) {
                                scaleOrder = -1;
                            }
                            else {
                                if (thisScale > objScale) {
                                    scaleOrder = 1;
                                }
                                else {
                                    if (thisScale == objScale) {
                                        scaleOrder = 0;
                                    }
                                    else {
                                        // NaN-only fallback for ResultScale.
                                        scaleOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, thisScale, objScale);
                                    }
                                }
                            }
                            first = scaleOrder;
                            if (first < 0) {
                                return first;
                            }
                            else {
                                if (first > 0) {
                                    return first;
                                }
                                else {
                                    return CompareCaptureResultMiddle(@this, obj, null);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Last link of the comparer-driven CaptureResult ordering, entered with the ResultAnchors
        /// result as n. A positive n is returned. Otherwise the four string lists are compared
        /// through comp, in the same order as in CompareCaptureResultTail.
        /// </summary>
        internal static int CompareCaptureResultTailWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                int x;
                Microsoft.FSharp.Collections.FSharpList<string> y = @this.ResultMissingAnchors;
                Microsoft.FSharp.Collections.FSharpList<string> other = objTemp.ResultMissingAnchors;
                // comp is passed to the list's structural comparison for its elements.
                x = y.CompareTo(other, comp);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        y = @this.ResultTexts;
                        other = objTemp.ResultTexts;
                        int textsOrder = y.CompareTo(other, comp);
                        if (textsOrder < 0) {
                            return textsOrder;
                        }
                        else {
                            if (textsOrder > 0) {
                                return textsOrder;
                            }
                            else {
                                y = @this.ResultLicensees;
                                other = objTemp.ResultLicensees;
                                int licenseesOrder = y.CompareTo(other, comp);
                                if (licenseesOrder < 0) {
                                    return licenseesOrder;
                                }
                                else {
                                    if (licenseesOrder > 0) {
                                        return licenseesOrder;
                                    }
                                    else {
                                        y = @this.ResultPreviousLicensees;
                                        other = objTemp.ResultPreviousLicensees;
                                        // The last list decides, including a 0 result.
                                        return y.CompareTo(other, comp);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Second link of the comparer-driven chain, entered with the scale result as n. A positive
        /// n is returned. Otherwise it compares the title, popup count, license and anchor list,
        /// and passes a non-negative anchor result to the tail.
        /// </summary>
        internal static int CompareCaptureResultMiddleWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                // The title is ordinal here too, so comp has no effect on it.
                int x = string.CompareOrdinal(@this.ResultWindowTitle, objTemp.ResultWindowTitle);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        int y;
                        int first = @this.ResultPopupCount;
                        int second = objTemp.ResultPopupCount;
                        y = ((first > second ? 1 : (0)) - (first < second ? 1 : (0)));
                        if (y < 0) {
                            return y;
                        }
                        else {
                            if (y > 0) {
                                return y;
                            }
                            else {
                                first = string.CompareOrdinal(@this.ResultLicense, objTemp.ResultLicense);
                                if (first < 0) {
                                    return first;
                                }
                                else {
                                    if (first > 0) {
                                        return first;
                                    }
                                    else {
                                        Microsoft.FSharp.Collections.FSharpList<IxdaRio.Automation.CaptureAnchor> thisAnchors = @this.ResultAnchors;
                                        Microsoft.FSharp.Collections.FSharpList<IxdaRio.Automation.CaptureAnchor> objAnchors = objTemp.ResultAnchors;
                                        // comp is handed to the anchor list's element-by-element
                                        // comparison.
                                        second = thisAnchors.CompareTo(objAnchors, comp);
                                        if (second < 0) {
                                            return second;
                                        }
                                        else {
                                            // Negative anchor results were returned above. The
                                            // tail returns a positive result unchanged and
                                            // continues only on 0.
                                            return CompareCaptureResultTailWithComparer(comp, @this, objTemp, second, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entry point of the comparer-driven CaptureResult ordering. It takes n like the other
        /// links and returns it at once if positive, so a caller with no earlier result must pass 0
        /// (a negative value is ignored). It orders by pixel width, pixel height and scale, then
        /// moves to the middle link.
        /// </summary>
        internal static int CompareCaptureResultHeadWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                int x;
                int y = @this.ResultPixelWidth;
                int first = objTemp.ResultPixelWidth;
                // Overflow-free -1/0/1 comparison of the pixel widths.
                x = ((y > first ? 1 : (0)) - (y < first ? 1 : (0)));
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        first = @this.ResultPixelHeight;
                        int second = objTemp.ResultPixelHeight;
                        y = ((first > second ? 1 : (0)) - (first < second ? 1 : (0)));
                        if (y < 0) {
                            return y;
                        }
                        else {
                            if (y > 0) {
                                return y;
                            }
                            else {
                                double thisScale = @this.ResultScale;
                                double objScale = objTemp.ResultScale;
                                int scaleOrder;
                                if (thisScale < objScale) {
                                    scaleOrder = -1;
                                }
                                else {
                                    if (thisScale > objScale) {
                                        scaleOrder = 1;
                                    }
                                    else {
                                        if (thisScale == objScale) {
                                            scaleOrder = 0;
                                        }
                                        else {
                                            // Only a NaN ResultScale reaches comp.
                                            scaleOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisScale, objScale);
                                        }
                                    }
                                }
                                first = scaleOrder;
                                if (first < 0) {
                                    return first;
                                }
                                else {
                                    // Negative scale results were returned above, so the middle
                                    // link gets 0 or 1.
                                    return CompareCaptureResultMiddleWithComparer(comp, @this, objTemp, first, null);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Folds twelve CaptureResult fields into one int, starting with ResultPreviousLicensees
        /// and ending with ResultFile. Lists use GetHashCode with comp, ResultScale goes through
        /// comp, the ints add their raw values, and the three strings use String.GetHashCode with
        /// null counted as 0. ResultFile is folded in last and is not used by any ordering in this
        /// class.
        /// </summary>
        internal static int HashCaptureResult(System.Collections.IEqualityComparer comp, IxdaRio.Automation.CaptureResult @this, Microsoft.FSharp.Core.Unit unitVar) {
            int n = 0;
            // n starts at 0, so the first list contributes only the constant plus its hash.
            n = (-1640531527 + (@this.ResultPreviousLicensees.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.ResultLicensees.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.ResultTexts.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.ResultMissingAnchors.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.ResultAnchors.GetHashCode(comp) + ((n << 6) + (n >> 2))));
            int y = (-1640531527);
            string x = @this.ResultLicense;
            int licenseHash;
            if (x == null) {
                licenseHash = 0;
            }
            else {
                licenseHash = ((object)x).GetHashCode();
            }
            // A null ResultLicense adds 0 at this step.
            n = (y + (licenseHash + ((n << 6) + (n >> 2))));
            // ResultPopupCount adds its raw value; a count of 2 adds exactly 2 before the
            // constant.
            n = (-1640531527 + (@this.ResultPopupCount + ((n << 6) + (n >> 2))));
            int titleSeed = (-1640531527);
            x = @this.ResultWindowTitle;
            int titleHash;
            if (x == null) {
                titleHash = 0;
            }
            else {
                titleHash = ((object)x).GetHashCode();
            }
            // The title is folded after the popup count, keeping the reverse of the comparison
            // order.
            n = (titleSeed + (titleHash + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.ResultScale) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.ResultPixelHeight + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (@this.ResultPixelWidth + ((n << 6) + (n >> 2))));
            int fileSeed = (-1640531527);
            x = @this.ResultFile;
            int fileHash;
            if (x == null) {
                fileHash = 0;
            }
            else {
                fileHash = ((object)x).GetHashCode();
            }
            // ResultFile is the final step, so the value returned is the constant plus its hash
            // plus the mixed running value.
            n = (fileSeed + (fileHash + ((n << 6) + (n >> 2))));
            return n;
        }
        /// <summary>
        /// Comparer-driven CaptureResult equality for ResultPopupCount, ResultLicense and the five
        /// lists, stopping at the first mismatch. ResultLicense uses string.Equals, which is
        /// ordinal and treats two nulls as equal, so comp has no say over it. The lists receive
        /// comp for their elements.
        /// </summary>
        internal static bool EqualCaptureResultTailWithComparer(IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
            if (@this.ResultPopupCount == obj.ResultPopupCount) {
                if (string.Equals(@this.ResultLicense, obj.ResultLicense)) {
                    // ResultAnchors is compared with the list's structural Equals through comp,
                    // element by element.
                    if (@this.ResultAnchors.Equals(obj.ResultAnchors, comp)) {
                        if (@this.ResultMissingAnchors.Equals(obj.ResultMissingAnchors, comp)) {
                            if (@this.ResultTexts.Equals(obj.ResultTexts, comp)) {
                                if (@this.ResultLicensees.Equals(obj.ResultLicensees, comp)) {
                                    return @this.ResultPreviousLicensees.Equals(obj.ResultPreviousLicensees, comp);
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Default CaptureResult equality. ResultScale is checked with the NaN-equal test, then the
        /// title, popup count and license, then the five lists with ER generic equality. It stops
        /// at the first mismatch, so results with different scales never walk their lists.
        /// </summary>
        internal static bool EqualCaptureResult(IxdaRio.Automation.CaptureResult @this, IxdaRio.Automation.CaptureResult obj, Microsoft.FSharp.Core.Unit unitVar) {
            double n = @this.ResultScale;
            double x = obj.ResultScale;
            bool y;
            // NaN-equal test for ResultScale: NaN matches NaN, and any other pair must be ==.
            if (n == x) {
                y = true;
            }
            else {
                if (n != n) {
                    y = !(x == x);
                }
                else {
                    y = false;
                }
            }
            if (y) {
                // string.Equals is ordinal, and two null titles count as equal.
                if (string.Equals(@this.ResultWindowTitle, obj.ResultWindowTitle)) {
                    if (@this.ResultPopupCount == obj.ResultPopupCount) {
                        if (string.Equals(@this.ResultLicense, obj.ResultLicense)) {
                            // The anchor lists must match element by element under ER equality.
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<IxdaRio.Automation.CaptureAnchor>>(@this.ResultAnchors, obj.ResultAnchors)) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.ResultMissingAnchors, obj.ResultMissingAnchors)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.ResultTexts, obj.ResultTexts)) {
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.ResultLicensees, obj.ResultLicensees)) {
                                            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<string>>(@this.ResultPreviousLicensees, obj.ResultPreviousLicensees);
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Orders rectangles by originY, then extentWidth, then extentHeight, returning the first
        /// nonzero result. The doubles are tested with &lt; and &gt;, and the generic comparer is
        /// used only when a NaN is involved. Example: originY 0 against 0 ties, then extentWidth
        /// 100 against 200 gives -1.
        /// </summary>
        internal static int CompareScreenRect(IxdaRio.Automation.ScreenRect @this, IxdaRio.Automation.ScreenRect obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            double y = @this.originY;
            double second = obj.originY;
            int originYOrder;
            if (y < second) {
                originYOrder = -1;
            }
            else {
                if (y > second) {
                    originYOrder = 1;
                }
                else {
                    if (y == second) {
                        originYOrder = 0;
                    }
                    else {
                        // Reached only when an originY value is NaN.
                        originYOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                    }
                }
            }
            n = originYOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    y = @this.extentWidth;
                    second = obj.extentWidth;
                    int widthOrder;
                    if (y < second) {
                        widthOrder = -1;
                    }
                    else {
                        if (y > second) {
                            widthOrder = 1;
                        }
                        else {
                            if (y == second) {
                                widthOrder = 0;
                            }
                            else {
                                widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                            }
                        }
                    }
                    int result = widthOrder;
                    if (result < 0) {
                        return result;
                    }
                    else {
                        if (result > 0) {
                            return result;
                        }
                        else {
                            y = @this.extentHeight;
                            second = obj.extentHeight;
                            if (y < second) {
                                return -1;
                            }
                            else {
                                if (y > second) {
                                    return 1;
                                }
                                else {
                                    if (y == second) {
                                        return 0;
                                    }
                                    else {
                                        // extentHeight is the last key; its NaN fallback result is
                                        // returned directly.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same rectangle ordering as CompareScreenRect (originY, extentWidth, extentHeight),
        /// except that the NaN fallbacks go through the supplied comp.
        /// </summary>
        internal static int CompareScreenRectWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.ScreenRect @this, IxdaRio.Automation.ScreenRect objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            double x = @this.originY;
            double y = objTemp.originY;
            int originYOrder;
            if (x < y) {
                originYOrder = -1;
            }
            else {
                if (x > y) {
                    originYOrder = 1;
                }
                else {
                    if (x == y) {
                        originYOrder = 0;
                    }
                    else {
                        // Only a NaN originY reaches comp.
                        originYOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                    }
                }
            }
            n = originYOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    x = @this.extentWidth;
                    y = objTemp.extentWidth;
                    int widthOrder;
                    if (x < y) {
                        widthOrder = -1;
                    }
                    else {
                        if (x > y) {
                            widthOrder = 1;
                        }
                        else {
                            if (x == y) {
                                widthOrder = 0;
                            }
                            else {
                                widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                            }
                        }
                    }
                    int result = widthOrder;
                    if (result < 0) {
                        return result;
                    }
                    else {
                        if (result > 0) {
                            return result;
                        }
                        else {
                            x = @this.extentHeight;
                            y = objTemp.extentHeight;
                            if (x < y) {
                                return -1;
                            }
                            else {
                                if (x > y) {
                                    return 1;
                                }
                                else {
                                    if (x == y) {
                                        return 0;
                                    }
                                    else {
                                        // Final NaN fallback for extentHeight through comp.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rectangles are equal when originX, originY, extentWidth and extentHeight all match under
        /// the NaN-equal test. They are checked in that order, stopping at the first mismatch.
        /// </summary>
        internal static bool EqualScreenRect(IxdaRio.Automation.ScreenRect @this, IxdaRio.Automation.ScreenRect obj, Microsoft.FSharp.Core.Unit unitVar) {
            double n = @this.originX;
            double x = obj.originX;
            bool y;
            // NaN-equal test for originX: equal values match, and NaN matches only NaN.
            if (n == x) {
                y = true;
            }
            else {
                if (n != n) {
                    y = !(x == x);
                }
                else {
                    y = false;
                }
            }
            if (y) {
                n = @this.originY;
                x = obj.originY;
                bool originYEqual;
                if (n == x) {
                    originYEqual = true;
                }
                else {
                    if (n != n) {
                        originYEqual = !(x == x);
                    }
                    else {
                        originYEqual = false;
                    }
                }
                if (originYEqual) {
                    n = @this.extentWidth;
                    x = obj.extentWidth;
                    bool widthEqual;
                    if (n == x) {
                        widthEqual = true;
                    }
                    else {
                        if (n != n) {
                            widthEqual = !(x == x);
                        }
                        else {
                            widthEqual = false;
                        }
                    }
                    if (widthEqual) {
                        n = @this.extentHeight;
                        x = obj.extentHeight;
                        // extentHeight is the last field, so the NaN rule gives the answer
                        // directly.
                        if (n == x) {
                            return true;
                        }
                        else {
                            if (n != n) {
                                return !(x == x);
                            }
                            else {
                                return false;
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Second link of the default ElementInfo ordering, called from CompareElementInfoHead
        /// after enabledFlag ties. It orders by the optional checkedState, expandedState and
        /// selectedState, each sorting None, then Some false, then Some true. It then compares
        /// toolTipFlag and contextMenuFlag, with false before true.
        /// </summary>
        internal static int CompareElementInfoTail(IxdaRio.Automation.ElementInfo @this, IxdaRio.Automation.ElementInfo obj, Microsoft.FSharp.Core.Unit unitVar) {
            // checkedState is an optional bool compared with the generic comparer. For example,
            // None against Some true gives a negative value.
            int n = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.checkedState, obj.checkedState);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int x = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.expandedState, obj.expandedState);
                    if (x < 0) {
                        return x;
                    }
                    else {
                        if (x > 0) {
                            return x;
                        }
                        else {
                            int y = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.selectedState, obj.selectedState);
                            if (y < 0) {
                                return y;
                            }
                            else {
                                if (y > 0) {
                                    return y;
                                }
                                else {
                                    int toolTipOrder;
                                    bool thisFlag = @this.toolTipFlag;
                                    bool objFlag = obj.toolTipFlag;
                                    // The toolTipFlag bool difference: 0 - 1 = -1 when only the
                                    // other element has a tooltip.
                                    toolTipOrder = ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                                    if (toolTipOrder < 0) {
                                        return toolTipOrder;
                                    }
                                    else {
                                        if (toolTipOrder > 0) {
                                            return toolTipOrder;
                                        }
                                        else {
                                            thisFlag = @this.contextMenuFlag;
                                            objFlag = obj.contextMenuFlag;
                                            // contextMenuFlag is the last key, so its -1, 0 or 1
                                            // is returned directly.
                                            return ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// First link of the default ElementInfo ordering, taking a carried n. A positive n is
        /// returned. Otherwise automationKey (ordinal), textContent, rectBounds and enabledFlag are
        /// compared before the tail is called.
        /// </summary>
        internal static int CompareElementInfoHead(IxdaRio.Automation.ElementInfo @this, IxdaRio.Automation.ElementInfo obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                int x;
                // The automation key is ordinal, so the raw result can be any signed int and a
                // null key sorts first.
                x = string.CompareOrdinal(@this.automationKey, obj.automationKey);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        // textContent is optional: an element without text sorts before one with
                        // text.
                        int textOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.textContent, obj.textContent);
                        if (textOrder < 0) {
                            return textOrder;
                        }
                        else {
                            if (textOrder > 0) {
                                return textOrder;
                            }
                            else {
                                // rectBounds is an optional ScreenRect. None sorts before any
                                // Some, and two Some values are ordered by the generic comparer.
                                int boundsOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<IxdaRio.Automation.ScreenRect>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.rectBounds, obj.rectBounds);
                                if (boundsOrder < 0) {
                                    return boundsOrder;
                                }
                                else {
                                    if (boundsOrder > 0) {
                                        return boundsOrder;
                                    }
                                    else {
                                        int enabledOrder;
                                        bool thisEnabled = @this.enabledFlag;
                                        bool objEnabled = obj.enabledFlag;
                                        // enabledFlag false sorts before true.
                                        enabledOrder = ((thisEnabled ? 1 : (0)) - (objEnabled ? 1 : (0)));
                                        if (enabledOrder < 0) {
                                            return enabledOrder;
                                        }
                                        else {
                                            if (enabledOrder > 0) {
                                                return enabledOrder;
                                            }
                                            else {
                                                return CompareElementInfoTail(@this, obj, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same tail ordering as CompareElementInfoTail (the three optional states, then
        /// toolTipFlag and contextMenuFlag), except that the optional states go through comp.
        /// </summary>
        internal static int CompareElementInfoTailWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.ElementInfo @this, IxdaRio.Automation.ElementInfo objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            // comp orders the optional checkedState.
            int n = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.checkedState, objTemp.checkedState);
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    int x = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.expandedState, objTemp.expandedState);
                    if (x < 0) {
                        return x;
                    }
                    else {
                        if (x > 0) {
                            return x;
                        }
                        else {
                            int y = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.selectedState, objTemp.selectedState);
                            if (y < 0) {
                                return y;
                            }
                            else {
                                if (y > 0) {
                                    return y;
                                }
                                else {
                                    int toolTipOrder;
                                    bool thisFlag = @this.toolTipFlag;
                                    bool objFlag = objTemp.toolTipFlag;
                                    toolTipOrder = ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                                    if (toolTipOrder < 0) {
                                        return toolTipOrder;
                                    }
                                    else {
                                        if (toolTipOrder > 0) {
                                            return toolTipOrder;
                                        }
                                        else {
                                            thisFlag = @this.contextMenuFlag;
                                            objFlag = objTemp.contextMenuFlag;
                                            // contextMenuFlag decides last, as a plain bool
                                            // difference that ignores comp.
                                            return ((thisFlag ? 1 : (0)) - (objFlag ? 1 : (0)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Comparer-driven version of CompareElementInfoHead. A positive n is returned; otherwise
        /// automationKey is compared ordinally, then textContent and rectBounds through comp, then
        /// enabledFlag, and a full tie moves to the comparer-driven tail.
        /// </summary>
        internal static int CompareElementInfoHeadWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.ElementInfo @this, IxdaRio.Automation.ElementInfo objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
            if (n > 0) {
                return n;
            }
            else {
                int x = string.CompareOrdinal(@this.automationKey, objTemp.automationKey);
                if (x < 0) {
                    return x;
                }
                else {
                    if (x > 0) {
                        return x;
                    }
                    else {
                        int y = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.textContent, objTemp.textContent);
                        if (y < 0) {
                            return y;
                        }
                        else {
                            if (y > 0) {
                                return y;
                            }
                            else {
                                // rectBounds goes through comp, so two Some rectangles are ordered
                                // by whatever comp does with ScreenRect values.
                                int boundsOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<IxdaRio.Automation.ScreenRect>>(comp, @this.rectBounds, objTemp.rectBounds);
                                if (boundsOrder < 0) {
                                    return boundsOrder;
                                }
                                else {
                                    if (boundsOrder > 0) {
                                        return boundsOrder;
                                    }
                                    else {
                                        int enabledOrder;
                                        bool thisEnabled = @this.enabledFlag;
                                        bool objEnabled = objTemp.enabledFlag;
                                        enabledOrder = ((thisEnabled ? 1 : (0)) - (objEnabled ? 1 : (0)));
                                        if (enabledOrder < 0) {
                                            return enabledOrder;
                                        }
                                        else {
                                            if (enabledOrder > 0) {
                                                return enabledOrder;
                                            }
                                            else {
                                                return CompareElementInfoTailWithComparer(comp, @this, objTemp, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Folds eleven ElementInfo fields into one int, starting with contextMenuFlag and ending
        /// with controlType. Flags add 1 or 0, options are hashed through comp, and the three
        /// strings use String.GetHashCode with null counted as 0.
        /// </summary>
        internal static int HashElementInfo(System.Collections.IEqualityComparer comp, IxdaRio.Automation.ElementInfo @this, Microsoft.FSharp.Core.Unit unitVar) {
            int n = 0;
            // n starts at 0, so the first step is just the constant plus 1 or 0 for
            // contextMenuFlag.
            n = (-1640531527 + ((@this.contextMenuFlag ? 1 : (0)) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + ((@this.toolTipFlag ? 1 : (0)) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.selectedState) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.expandedState) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.checkedState) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + ((@this.enabledFlag ? 1 : (0)) + ((n << 6) + (n >> 2))));
            // rectBounds is hashed through comp as an optional ScreenRect, whether it holds None
            // or Some.
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<IxdaRio.Automation.ScreenRect>>(comp, @this.rectBounds) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.textContent) + ((n << 6) + (n >> 2))));
            int y = (-1640531527);
            string x = @this.automationKey;
            int keyHash;
            if (x == null) {
                keyHash = 0;
            }
            else {
                keyHash = ((object)x).GetHashCode();
            }
            // A null automationKey adds 0.
            n = (y + (keyHash + ((n << 6) + (n >> 2))));
            int nameSeed = (-1640531527);
            x = @this.controlName;
            int nameHash;
            if (x == null) {
                nameHash = 0;
            }
            else {
                nameHash = ((object)x).GetHashCode();
            }
            // controlName is folded after automationKey, and a null name also adds 0.
            n = (nameSeed + (nameHash + ((n << 6) + (n >> 2))));
            int typeSeed = (-1640531527);
            x = @this.controlType;
            int typeHash;
            if (x == null) {
                typeHash = 0;
            }
            else {
                typeHash = ((object)x).GetHashCode();
            }
            // controlType is folded last and is added without any later shifting.
            n = (typeSeed + (typeHash + ((n << 6) + (n >> 2))));
            return n;
        }
        /// <summary>
        /// Comparer-driven ElementInfo equality. automationKey is compared with ordinal
        /// string.Equals, textContent and rectBounds through comp, then enabledFlag, then the three
        /// optional states through comp, then toolTipFlag and contextMenuFlag. It stops at the
        /// first mismatch.
        /// </summary>
        internal static bool EqualElementInfoWithComparer(IxdaRio.Automation.ElementInfo @this, IxdaRio.Automation.ElementInfo obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
            if (string.Equals(@this.automationKey, obj.automationKey)) {
                // The optional text is tested through comp, so comp decides whether two Some
                // strings match.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, @this.textContent, obj.textContent)) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<IxdaRio.Automation.ScreenRect>>(comp, @this.rectBounds, obj.rectBounds)) {
                        if (@this.enabledFlag == obj.enabledFlag) {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.checkedState, obj.checkedState)) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.expandedState, obj.expandedState)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, @this.selectedState, obj.selectedState)) {
                                        if (@this.toolTipFlag == obj.toolTipFlag) {
                                            // contextMenuFlag is the last check, and its result is
                                            // the answer.
                                            return @this.contextMenuFlag == obj.contextMenuFlag;
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Default ElementInfo equality. controlName is checked first, then automationKey, then the
        /// optional text, bounds and states with ER generic equality, then the two flags. It stops
        /// at the first mismatch.
        /// </summary>
        internal static bool EqualElementInfo(IxdaRio.Automation.ElementInfo @this, IxdaRio.Automation.ElementInfo obj, Microsoft.FSharp.Core.Unit unitVar) {
            // Ordinal string equality; two null names count as equal.
            if (string.Equals(@this.controlName, obj.controlName)) {
                if (string.Equals(@this.automationKey, obj.automationKey)) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(@this.textContent, obj.textContent)) {
                        // ER equality on the optional bounds: None matches only None.
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<IxdaRio.Automation.ScreenRect>>(@this.rectBounds, obj.rectBounds)) {
                            if (@this.enabledFlag == obj.enabledFlag) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(@this.checkedState, obj.checkedState)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(@this.expandedState, obj.expandedState)) {
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(@this.selectedState, obj.selectedState)) {
                                            if (@this.toolTipFlag == obj.toolTipFlag) {
                                                return @this.contextMenuFlag == obj.contextMenuFlag;
                                            }
                                            else {
                                                return false;
                                            }
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Orders window info by windowWidth, then windowHeight, then isWindowActive (inactive
        /// before active), then windowState compared ordinally. The raw CompareOrdinal value for
        /// the state is returned as the final answer, so it can be any signed int.
        /// </summary>
        internal static int CompareWindowInfo(IxdaRio.Automation.WindowInfo @this, IxdaRio.Automation.WindowInfo obj, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            System.Collections.IComparer x = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            double y = @this.windowWidth;
            double second = obj.windowWidth;
            int widthOrder;
            if (y < second) {
                widthOrder = -1;
            }
            else {
                if (y > second) {
                    widthOrder = 1;
                }
                else {
                    if (y == second) {
                        widthOrder = 0;
                    }
                    else {
                        // Reached only when a windowWidth value is NaN.
                        widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                    }
                }
            }
            n = widthOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    y = @this.windowHeight;
                    second = obj.windowHeight;
                    int heightOrder;
                    if (y < second) {
                        heightOrder = -1;
                    }
                    else {
                        if (y > second) {
                            heightOrder = 1;
                        }
                        else {
                            if (y == second) {
                                heightOrder = 0;
                            }
                            else {
                                heightOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(x, y, second);
                            }
                        }
                    }
                    int result = heightOrder;
                    if (result < 0) {
                        return result;
                    }
                    else {
                        if (result > 0) {
                            return result;
                        }
                        else {
                            int activeOrder;
                            bool thisActive = @this.isWindowActive;
                            bool objActive = obj.isWindowActive;
                            // isWindowActive uses the bool difference: an active window against an
                            // inactive one gives 1.
                            activeOrder = ((thisActive ? 1 : (0)) - (objActive ? 1 : (0)));
                            if (activeOrder < 0) {
                                return activeOrder;
                            }
                            else {
                                if (activeOrder > 0) {
                                    return activeOrder;
                                }
                                else {
                                    // windowState is the last key. A null state sorts before any
                                    // non-null state.
                                    return string.CompareOrdinal(@this.windowState, obj.windowState);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same window ordering as CompareWindowInfo (width, height, active flag, state), except
        /// that the NaN fallbacks use the supplied comp. The state is still compared ordinally.
        /// </summary>
        internal static int CompareWindowInfoWithComparer(System.Collections.IComparer comp, IxdaRio.Automation.WindowInfo @this, IxdaRio.Automation.WindowInfo objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int n;
            double x = @this.windowWidth;
            double y = objTemp.windowWidth;
            int widthOrder;
            if (x < y) {
                widthOrder = -1;
            }
            else {
                if (x > y) {
                    widthOrder = 1;
                }
                else {
                    if (x == y) {
                        widthOrder = 0;
                    }
                    else {
                        // Only a NaN windowWidth reaches comp.
                        widthOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                    }
                }
            }
            n = widthOrder;
            if (n < 0) {
                return n;
            }
            else {
                if (n > 0) {
                    return n;
                }
                else {
                    x = @this.windowHeight;
                    y = objTemp.windowHeight;
                    int heightOrder;
                    if (x < y) {
                        heightOrder = -1;
                    }
                    else {
                        if (x > y) {
                            heightOrder = 1;
                        }
                        else {
                            if (x == y) {
                                heightOrder = 0;
                            }
                            else {
                                heightOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                            }
                        }
                    }
                    int result = heightOrder;
                    if (result < 0) {
                        return result;
                    }
                    else {
                        if (result > 0) {
                            return result;
                        }
                        else {
                            int activeOrder;
                            bool thisActive = @this.isWindowActive;
                            bool objActive = objTemp.isWindowActive;
                            activeOrder = ((thisActive ? 1 : (0)) - (objActive ? 1 : (0)));
                            if (activeOrder < 0) {
                                return activeOrder;
                            }
                            else {
                                if (activeOrder > 0) {
                                    return activeOrder;
                                }
                                else {
                                    // Final key: ordinal comparison of the states, ignoring comp.
                                    return string.CompareOrdinal(@this.windowState, objTemp.windowState);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Folds six WindowInfo fields into one int, starting with windowState and ending with
        /// windowTitle. The doubles go through comp, the flag adds 1 or 0, and the three strings
        /// use String.GetHashCode with null counted as 0.
        /// </summary>
        internal static int HashWindowInfo(System.Collections.IEqualityComparer comp, IxdaRio.Automation.WindowInfo @this, Microsoft.FSharp.Core.Unit unitVar) {
            int n = 0;
            int y = (-1640531527);
            string x = @this.windowState;
            int stateHash;
            if (x == null) {
                stateHash = 0;
            }
            else {
                stateHash = ((object)x).GetHashCode();
            }
            // n starts at 0, so this first step is just the constant plus the state hash, which is
            // 0 for a null state.
            n = (y + (stateHash + ((n << 6) + (n >> 2))));
            n = (-1640531527 + ((@this.isWindowActive ? 1 : (0)) + ((n << 6) + (n >> 2))));
            // The dimensions are hashed through comp, height before width.
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.windowHeight) + ((n << 6) + (n >> 2))));
            n = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.windowWidth) + ((n << 6) + (n >> 2))));
            int typeSeed = (-1640531527);
            x = @this.windowType;
            int typeHash;
            if (x == null) {
                typeHash = 0;
            }
            else {
                typeHash = ((object)x).GetHashCode();
            }
            // windowType is folded after the dimensions.
            n = (typeSeed + (typeHash + ((n << 6) + (n >> 2))));
            int titleSeed = (-1640531527);
            x = @this.windowTitle;
            int titleHash;
            if (x == null) {
                titleHash = 0;
            }
            else {
                titleHash = ((object)x).GetHashCode();
            }
            // windowTitle is folded last.
            n = (titleSeed + (titleHash + ((n << 6) + (n >> 2))));
            return n;
        }
        /// <summary>
        /// WindowInfo equality: windowTitle, windowType, windowWidth, windowHeight, isWindowActive
        /// and windowState must all match, checked in that order. The dimensions use the NaN-equal
        /// test and the strings use ordinal string.Equals.
        /// </summary>
        internal static bool EqualWindowInfo(IxdaRio.Automation.WindowInfo @this, IxdaRio.Automation.WindowInfo obj, Microsoft.FSharp.Core.Unit unitVar) {
            // Only obj is tested for null, and a null obj is unequal. @this is read directly, so
            // callers must pass a non-null receiver.
            if (obj != null) {
                if (string.Equals(@this.windowTitle, obj.windowTitle)) {
                    if (string.Equals(@this.windowType, obj.windowType)) {
                        double n = @this.windowWidth;
                        double x = obj.windowWidth;
                        bool y;
                        // NaN-equal test for windowWidth: NaN matches only NaN.
                        if (n == x) {
                            y = true;
                        }
                        else {
                            if (n != n) {
                                y = !(x == x);
                            }
                            else {
                                y = false;
                            }
                        }
                        if (y) {
                            n = @this.windowHeight;
                            x = obj.windowHeight;
                            bool heightEqual;
                            if (n == x) {
                                heightEqual = true;
                            }
                            else {
                                if (n != n) {
                                    heightEqual = !(x == x);
                                }
                                else {
                                    heightEqual = false;
                                }
                            }
                            if (heightEqual) {
                                if (@this.isWindowActive == obj.isWindowActive) {
                                    // The state comparison is the last check; two null states
                                    // count as equal.
                                    return string.Equals(@this.windowState, obj.windowState);
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
    }
}
