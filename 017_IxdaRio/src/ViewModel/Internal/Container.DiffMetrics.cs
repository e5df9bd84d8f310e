/*
 * Orders, compares for equality and hashes DiffMetrics values field by field. gte and gth each
 * start a lexicographic chain: fik, fil, fim and fin first, then fio through fir, then fis, fit,
 * fiu and fiv, so the first field that differs decides the result. gte hands ties on through gtd
 * and gtc, and gth through gtg and gtf. Every comparison step yields only -1, 0 or 1. gti folds
 * thirteen fields, fij through fiv, into one hash, and gtj tests the nine fields fin through fiv
 * for equality, stopping at the first mismatch.
 */
using static Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData;
using System;
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;
namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Last step of the gte chain, which gtd calls only after fik through fir all tie. It
        /// compares fis, then fit, then fiu, then fiv, and returns the first non-zero sign, or else
        /// the fiv result, which is 0 when everything ties.
        /// </summary>
        internal static int gtc(DiffMetrics @this, DiffMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int traceRuleDiffCount = @this.fis;
            int traceRuleDiffCount2 = obj.fis;
            // The two comparisons, each turned into 0 or 1, give a sign without subtracting the
            // ints, so extreme values such as int.MinValue against int.MaxValue cannot overflow.
            // For fis 3 against 7 this is 0 - 1 = -1, so @this orders first.
            num = ((traceRuleDiffCount > traceRuleDiffCount2) ? 1 : 0) - ((traceRuleDiffCount < traceRuleDiffCount2) ? 1 : 0);
            // A negative or positive sign ends the chain at once; only 0 falls through to the next
            // field.
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            traceRuleDiffCount2 = @this.fit;
            int traceDestinationDiffCount = obj.fit;
            traceRuleDiffCount = ((traceRuleDiffCount2 > traceDestinationDiffCount) ? 1 : 0) - ((traceRuleDiffCount2 < traceDestinationDiffCount) ? 1 : 0);
            if (traceRuleDiffCount < 0)
            {
                return traceRuleDiffCount;
            }
            if (traceRuleDiffCount > 0)
            {
                return traceRuleDiffCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            bool traceInnerDiff = @this.fiu;
            bool traceInnerDiff2 = obj.fiu;
            // Booleans compare as 0 and 1, so false orders before true: @this.fiu true against
            // obj.fiu false gives 1 - 0 = 1.
            traceDestinationDiffCount = (traceInnerDiff ? 1 : 0) - (traceInnerDiff2 ? 1 : 0);
            if (traceDestinationDiffCount < 0)
            {
                return traceDestinationDiffCount;
            }
            if (traceDestinationDiffCount > 0)
            {
                return traceDestinationDiffCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            traceDestinationDiffCount = @this.fiv;
            int orderableTagValue = obj.fiv;
            // The last field's sign is returned as is, so two values that tie on fis, fit and fiu
            // and are equal in fiv give 0.
            return ((traceDestinationDiffCount > orderableTagValue) ? 1 : 0) - ((traceDestinationDiffCount < orderableTagValue) ? 1 : 0);
        }

        /// <summary>
        /// Middle step of the gte chain. It compares fio, fip, fiq and fir in turn, and passes on
        /// to gtc only if all four tie.
        /// </summary>
        internal static int gtd(DiffMetrics @this, DiffMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int comDiffCount = @this.fio;
            int comDiffCount2 = obj.fio;
            num = ((comDiffCount > comDiffCount2) ? 1 : 0) - ((comDiffCount < comDiffCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            comDiffCount2 = @this.fip;
            int stackTraceDiffCount = obj.fip;
            comDiffCount = ((comDiffCount2 > stackTraceDiffCount) ? 1 : 0) - ((comDiffCount2 < stackTraceDiffCount) ? 1 : 0);
            if (comDiffCount < 0)
            {
                return comDiffCount;
            }
            if (comDiffCount > 0)
            {
                return comDiffCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            stackTraceDiffCount = @this.fiq;
            int callDiffCount = obj.fiq;
            comDiffCount2 = ((stackTraceDiffCount > callDiffCount) ? 1 : 0) - ((stackTraceDiffCount < callDiffCount) ? 1 : 0);
            if (comDiffCount2 < 0)
            {
                return comDiffCount2;
            }
            if (comDiffCount2 > 0)
            {
                return comDiffCount2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            callDiffCount = @this.fir;
            int status = obj.fir;
            stackTraceDiffCount = ((callDiffCount > status) ? 1 : 0) - ((callDiffCount < status) ? 1 : 0);
            if (stackTraceDiffCount < 0)
            {
                return stackTraceDiffCount;
            }
            if (stackTraceDiffCount > 0)
            {
                return stackTraceDiffCount;
            }
            // All four fields tie here, so fis onward settles the order; null is passed for the
            // Unit parameter.
            return gtc(@this, obj, null);
        }

        /// <summary>
        /// Entry point of the first ordering: fik, fil, fim and fin decide first, then gtd takes
        /// over. Example: with fik 2 against 2 and fil 5 against 1, the result is 1 at fil, and no
        /// later field is read.
        /// </summary>
        internal static int gte(DiffMetrics @this, DiffMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int traceSourceDiff = @this.fik;
            int traceSourceDiff2 = obj.fik;
            num = ((traceSourceDiff > traceSourceDiff2) ? 1 : 0) - ((traceSourceDiff < traceSourceDiff2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            traceSourceDiff2 = @this.fil;
            int appDiffCount = obj.fil;
            traceSourceDiff = ((traceSourceDiff2 > appDiffCount) ? 1 : 0) - ((traceSourceDiff2 < appDiffCount) ? 1 : 0);
            if (traceSourceDiff < 0)
            {
                return traceSourceDiff;
            }
            if (traceSourceDiff > 0)
            {
                return traceSourceDiff;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            appDiffCount = @this.fim;
            int objDiffCount = obj.fim;
            traceSourceDiff2 = ((appDiffCount > objDiffCount) ? 1 : 0) - ((appDiffCount < objDiffCount) ? 1 : 0);
            if (traceSourceDiff2 < 0)
            {
                return traceSourceDiff2;
            }
            if (traceSourceDiff2 > 0)
            {
                return traceSourceDiff2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            objDiffCount = @this.fin;
            int exceptionMsgDiffCount = obj.fin;
            appDiffCount = ((objDiffCount > exceptionMsgDiffCount) ? 1 : 0) - ((objDiffCount < exceptionMsgDiffCount) ? 1 : 0);
            if (appDiffCount < 0)
            {
                return appDiffCount;
            }
            if (appDiffCount > 0)
            {
                return appDiffCount;
            }
            // fik through fin all tie, so the comparison continues with fio.
            return gtd(@this, obj, null);
        }

        /// <summary>
        /// Tail of the gth chain. n is the sign gtg computed for fir, and gtg calls here only when
        /// n is 0 or 1. A positive n is returned unchanged; 0 carries on with fis, fit, fiu and
        /// fiv, exactly as gtc does.
        /// </summary>
        internal static int gtf(DiffMetrics @this, DiffMetrics objTemp, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            int num;
            int traceRuleDiffCount = @this.fis;
            int traceRuleDiffCount2 = objTemp.fis;
            num = ((traceRuleDiffCount > traceRuleDiffCount2) ? 1 : 0) - ((traceRuleDiffCount < traceRuleDiffCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            traceRuleDiffCount2 = @this.fit;
            int traceDestinationDiffCount = objTemp.fit;
            traceRuleDiffCount = ((traceRuleDiffCount2 > traceDestinationDiffCount) ? 1 : 0) - ((traceRuleDiffCount2 < traceDestinationDiffCount) ? 1 : 0);
            if (traceRuleDiffCount < 0)
            {
                return traceRuleDiffCount;
            }
            if (traceRuleDiffCount > 0)
            {
                return traceRuleDiffCount;
            }
            bool traceInnerDiff = @this.fiu;
            bool traceInnerDiff2 = objTemp.fiu;
            traceDestinationDiffCount = (traceInnerDiff ? 1 : 0) - (traceInnerDiff2 ? 1 : 0);
            if (traceDestinationDiffCount < 0)
            {
                return traceDestinationDiffCount;
            }
            if (traceDestinationDiffCount > 0)
            {
                return traceDestinationDiffCount;
            }
            traceDestinationDiffCount = @this.fiv;
            int orderableTagValue = objTemp.fiv;
            return ((traceDestinationDiffCount > orderableTagValue) ? 1 : 0) - ((traceDestinationDiffCount < orderableTagValue) ? 1 : 0);
        }

        /// <summary>
        /// Makes the same comparisons as gtd over fio, fip, fiq and fir, but has no positive check
        /// for fir. A negative fir result returns here, and a zero or positive one goes to gtf. gtf
        /// returns the positive one before reading fis, which gives the same outcome as gtd.
        /// </summary>
        internal static int gtg(DiffMetrics @this, DiffMetrics objTemp, Unit unitVar)
        {
            int num;
            int comDiffCount = @this.fio;
            int comDiffCount2 = objTemp.fio;
            num = ((comDiffCount > comDiffCount2) ? 1 : 0) - ((comDiffCount < comDiffCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            comDiffCount2 = @this.fip;
            int stackTraceDiffCount = objTemp.fip;
            comDiffCount = ((comDiffCount2 > stackTraceDiffCount) ? 1 : 0) - ((comDiffCount2 < stackTraceDiffCount) ? 1 : 0);
            if (comDiffCount < 0)
            {
                return comDiffCount;
            }
            if (comDiffCount > 0)
            {
                return comDiffCount;
            }
            stackTraceDiffCount = @this.fiq;
            int callDiffCount = objTemp.fiq;
            comDiffCount2 = ((stackTraceDiffCount > callDiffCount) ? 1 : 0) - ((stackTraceDiffCount < callDiffCount) ? 1 : 0);
            if (comDiffCount2 < 0)
            {
                return comDiffCount2;
            }
            if (comDiffCount2 > 0)
            {
                return comDiffCount2;
            }
            callDiffCount = @this.fir;
            int statusDiffCount = objTemp.fir;
            stackTraceDiffCount = ((callDiffCount > statusDiffCount) ? 1 : 0) - ((callDiffCount < statusDiffCount) ? 1 : 0);
            if (stackTraceDiffCount < 0)
            {
                return stackTraceDiffCount;
            }
            // Example: fir 9 against 4 gives 1 here, and gtf returns that 1 unchanged without
            // comparing fis.
            return gtf(@this, objTemp, stackTraceDiffCount, null);
        }

        /// <summary>
        /// Mirrors gte but ends in gtg and gtf instead of gtd and gtc. The fields and their order
        /// are the same, so both chains return the same sign for any pair of values.
        /// </summary>
        internal static int gth(DiffMetrics @this, DiffMetrics objTemp, Unit unitVar)
        {
            int num;
            int traceSourceDiff = @this.fik;
            int traceSourceDiff2 = objTemp.fik;
            num = ((traceSourceDiff > traceSourceDiff2) ? 1 : 0) - ((traceSourceDiff < traceSourceDiff2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            traceSourceDiff2 = @this.fil;
            int appDiffCount = objTemp.fil;
            traceSourceDiff = ((traceSourceDiff2 > appDiffCount) ? 1 : 0) - ((traceSourceDiff2 < appDiffCount) ? 1 : 0);
            if (traceSourceDiff < 0)
            {
                return traceSourceDiff;
            }
            if (traceSourceDiff > 0)
            {
                return traceSourceDiff;
            }
            appDiffCount = @this.fim;
            int objDiffCount = objTemp.fim;
            traceSourceDiff2 = ((appDiffCount > objDiffCount) ? 1 : 0) - ((appDiffCount < objDiffCount) ? 1 : 0);
            if (traceSourceDiff2 < 0)
            {
                return traceSourceDiff2;
            }
            if (traceSourceDiff2 > 0)
            {
                return traceSourceDiff2;
            }
            objDiffCount = @this.fin;
            int exceptionMsgDiffCount = objTemp.fin;
            appDiffCount = ((objDiffCount > exceptionMsgDiffCount) ? 1 : 0) - ((objDiffCount < exceptionMsgDiffCount) ? 1 : 0);
            if (appDiffCount < 0)
            {
                return appDiffCount;
            }
            if (appDiffCount > 0)
            {
                return appDiffCount;
            }
            return gtg(@this, objTemp, null);
        }

        /// <summary>
        /// Hashes by folding thirteen fields, from fiv down to fij. Each step shifts the running
        /// value left by 6 and right by 2, adds both to the field, then adds the fixed constant,
        /// and a bool field counts as 0 or 1. Each step feeds on the previous one, so reordering
        /// these lines changes every hash.
        /// </summary>
        internal static int gti(DiffMetrics @this, Unit unitVar)
        {
            int num = 0;
            // From a start of 0 both shifts are 0, so with fiv = 5 num becomes -1640531527 + 5 =
            // -1640531522. In the default unchecked context later additions wrap instead of
            // throwing, and >> keeps the sign of a negative num.
            num = -1640531527 + (@this.fiv + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((@this.fiu ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fit + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fis + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fir + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fiq + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fip + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fio + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fin + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fim + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fil + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fik + ((num << 6) + (num >> 2)));
            // fij enters last, so a change in fij alters only this final step's sum.
            num = -1640531527 + (@this.fij + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Equality over fin, fio, fip, fiq, fir, fis, fit, fiu and fiv in that order. It returns
        /// false at the first field that differs and true only when all nine match.
        /// </summary>
        internal static bool gtj(DiffMetrics @this, DiffMetrics that, Unit unitVar)
        {
            if (@this.fin == that.fin)
            {
                if (@this.fio == that.fio)
                {
                    if (@this.fip == that.fip)
                    {
                        if (@this.fiq == that.fiq)
                        {
                            if (@this.fir == that.fir)
                            {
                                if (@this.fis == that.fis)
                                {
                                    if (@this.fit == that.fit)
                                    {
                                        if (@this.fiu == that.fiu)
                                        {
                                            return @this.fiv == that.fiv;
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
                return false;
            }
            return false;
        }
    }
}
