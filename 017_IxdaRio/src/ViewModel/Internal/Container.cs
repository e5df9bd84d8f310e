/*
 * Provides ordering, hashing and equality helpers over the twenty int fields fhj through fic of
 * ObjectMetrics, plus a tag-based hash for CodeLineAnnotation and a settings check for
 * OutlineWriter. The ordering is a chain of four-field steps, gst→gss→gsr→gsq→gsp and, separately,
 * gsy→gsx→gsw→gsv→gsu. Each step returns at the first unequal field and otherwise hands the tie to
 * the next step, so together they compare fhj to fic in order. Both chains visit the same fields
 * in the same order and give the same result. gsz folds those fields into one int hash, gtb with
 * gta tests fields fhl through fic for equality, gtk hashes a union case by its tag and item, and
 * gtl throws unless an outline shares the writer's exact settings instance.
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
        /// The attribute keeps this static int out of debugger variable windows; none of the
        /// methods in this class read or write it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int gso;
        /// <summary>
        /// Final step of the gst ordering chain: compares fhz, fia, fib and fic in that order.
        /// Unlike the earlier steps it has no further step to defer to, so it returns the last
        /// comparison even when that is 0. A result of 0 from the whole chain therefore means all
        /// twenty fields matched.
        /// </summary>
        internal static int gsp(ObjectMetrics @this, ObjectMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int subCount = @this.fhz;
            int subCount2 = obj.fhz;
            // The two boolean terms give -1, 0 or 1 without subtracting the values, so extreme
            // inputs cannot overflow. For example, 3 against 7 gives 0 - 1 = -1, and int.MinValue
            // against 1 still gives -1, where a plain subtraction would wrap to a positive number.
            num = ((subCount > subCount2) ? 1 : 0) - ((subCount < subCount2) ? 1 : 0);
            // The first field that differs decides the order, and later fields are never read.
            // Both the negative and the positive case return at once.
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            // Reached only when the fhz values tie. Locals are reused from step to step, so a
            // local's name does not tell which field it now holds; read the right-hand side
            // instead.
            subCount2 = @this.fia;
            int subDestinationFunctionCount = obj.fia;
            subCount = ((subCount2 > subDestinationFunctionCount) ? 1 : 0) - ((subCount2 < subDestinationFunctionCount) ? 1 : 0);
            if (subCount < 0)
            {
                return subCount;
            }
            if (subCount > 0)
            {
                return subCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            subDestinationFunctionCount = @this.fib;
            int subInnerAppCount = obj.fib;
            subCount2 = ((subDestinationFunctionCount > subInnerAppCount) ? 1 : 0) - ((subDestinationFunctionCount < subInnerAppCount) ? 1 : 0);
            if (subCount2 < 0)
            {
                return subCount2;
            }
            if (subCount2 > 0)
            {
                return subCount2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            subDestinationFunctionCount = @this.fic;
            int subInnerFunctionCount = obj.fic;
            // Last field in the chain: its sign is returned directly, so equal fic values yield 0.
            return ((subDestinationFunctionCount > subInnerFunctionCount) ? 1 : 0) - ((subDestinationFunctionCount < subInnerFunctionCount) ? 1 : 0);
        }

        /// <summary>
        /// Fourth step of the gst chain: orders by fhv, fhw, fhx, then fhy, and passes a full tie
        /// on to gsp.
        /// </summary>
        internal static int gsq(ObjectMetrics @this, ObjectMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int usedDepRuleCount = @this.fhv;
            int usedDepRuleCount2 = obj.fhv;
            num = ((usedDepRuleCount > usedDepRuleCount2) ? 1 : 0) - ((usedDepRuleCount < usedDepRuleCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            usedDepRuleCount2 = @this.fhw;
            int realDepRuleCount = obj.fhw;
            usedDepRuleCount = ((usedDepRuleCount2 > realDepRuleCount) ? 1 : 0) - ((usedDepRuleCount2 < realDepRuleCount) ? 1 : 0);
            if (usedDepRuleCount < 0)
            {
                return usedDepRuleCount;
            }
            if (usedDepRuleCount > 0)
            {
                return usedDepRuleCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            realDepRuleCount = @this.fhx;
            int interfaceSingletonCount = obj.fhx;
            usedDepRuleCount2 = ((realDepRuleCount > interfaceSingletonCount) ? 1 : 0) - ((realDepRuleCount < interfaceSingletonCount) ? 1 : 0);
            if (usedDepRuleCount2 < 0)
            {
                return usedDepRuleCount2;
            }
            if (usedDepRuleCount2 > 0)
            {
                return usedDepRuleCount2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            interfaceSingletonCount = @this.fhy;
            int tupleAddCount = obj.fhy;
            realDepRuleCount = ((interfaceSingletonCount > tupleAddCount) ? 1 : 0) - ((interfaceSingletonCount < tupleAddCount) ? 1 : 0);
            if (realDepRuleCount < 0)
            {
                return realDepRuleCount;
            }
            if (realDepRuleCount > 0)
            {
                return realDepRuleCount;
            }
            // All four fields here are equal, so the fields fhz to fic decide. The Unit argument
            // is ignored by every step, and null is passed for it.
            return gsp(@this, obj, null);
        }

        /// <summary>
        /// Third step of the gst chain: orders by fhr, fhs, fht, then fhu, and defers to gsq on a
        /// full tie.
        /// </summary>
        internal static int gsr(ObjectMetrics @this, ObjectMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int realDepRuleCount = @this.fhr;
            int realDepRuleCount2 = obj.fhr;
            num = ((realDepRuleCount > realDepRuleCount2) ? 1 : 0) - ((realDepRuleCount < realDepRuleCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            realDepRuleCount2 = @this.fhs;
            int tupleEnsureCount = obj.fhs;
            realDepRuleCount = ((realDepRuleCount2 > tupleEnsureCount) ? 1 : 0) - ((realDepRuleCount2 < tupleEnsureCount) ? 1 : 0);
            if (realDepRuleCount < 0)
            {
                return realDepRuleCount;
            }
            if (realDepRuleCount > 0)
            {
                return realDepRuleCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            tupleEnsureCount = @this.fht;
            int structsAddCount = obj.fht;
            realDepRuleCount2 = ((tupleEnsureCount > structsAddCount) ? 1 : 0) - ((tupleEnsureCount < structsAddCount) ? 1 : 0);
            if (realDepRuleCount2 < 0)
            {
                return realDepRuleCount2;
            }
            if (realDepRuleCount2 > 0)
            {
                return realDepRuleCount2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            structsAddCount = @this.fhu;
            int structsEnsureCount = obj.fhu;
            tupleEnsureCount = ((structsAddCount > structsEnsureCount) ? 1 : 0) - ((structsAddCount < structsEnsureCount) ? 1 : 0);
            if (tupleEnsureCount < 0)
            {
                return tupleEnsureCount;
            }
            if (tupleEnsureCount > 0)
            {
                return tupleEnsureCount;
            }
            // fhr through fhu all tie, so the decision moves on to fhv through fhy.
            return gsq(@this, obj, null);
        }

        /// <summary>
        /// Second step of the gst chain: orders by fhn, fho, fhp, then fhq, and defers to gsr when
        /// all four match.
        /// </summary>
        internal static int gss(ObjectMetrics @this, ObjectMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int interfaceAddCount = @this.fhn;
            int interfaceAddCount2 = obj.fhn;
            num = ((interfaceAddCount > interfaceAddCount2) ? 1 : 0) - ((interfaceAddCount < interfaceAddCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            interfaceAddCount2 = @this.fho;
            int interfaceEnsureCount = obj.fho;
            interfaceAddCount = ((interfaceAddCount2 > interfaceEnsureCount) ? 1 : 0) - ((interfaceAddCount2 < interfaceEnsureCount) ? 1 : 0);
            if (interfaceAddCount < 0)
            {
                return interfaceAddCount;
            }
            if (interfaceAddCount > 0)
            {
                return interfaceAddCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            interfaceEnsureCount = @this.fhp;
            int funcAddCount = obj.fhp;
            interfaceAddCount2 = ((interfaceEnsureCount > funcAddCount) ? 1 : 0) - ((interfaceEnsureCount < funcAddCount) ? 1 : 0);
            if (interfaceAddCount2 < 0)
            {
                return interfaceAddCount2;
            }
            if (interfaceAddCount2 > 0)
            {
                return interfaceAddCount2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            funcAddCount = @this.fhq;
            int funcEnsureCount = obj.fhq;
            interfaceEnsureCount = ((funcAddCount > funcEnsureCount) ? 1 : 0) - ((funcAddCount < funcEnsureCount) ? 1 : 0);
            if (interfaceEnsureCount < 0)
            {
                return interfaceEnsureCount;
            }
            if (interfaceEnsureCount > 0)
            {
                return interfaceEnsureCount;
            }
            // fhn through fhq tie, so fhr and the later fields decide.
            return gsr(@this, obj, null);
        }

        internal static int gst(ObjectMetrics @this, ObjectMetrics obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int transAppCount = @this.fhj;
            int transAppCount2 = obj.fhj;
            // Gives -1, 0 or 1 with no subtraction, so large or negative counts compare correctly.
            num = ((transAppCount > transAppCount2) ? 1 : 0) - ((transAppCount < transAppCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            transAppCount2 = @this.fhk;
            int appAddCount = obj.fhk;
            transAppCount = ((transAppCount2 > appAddCount) ? 1 : 0) - ((transAppCount2 < appAddCount) ? 1 : 0);
            if (transAppCount < 0)
            {
                return transAppCount;
            }
            if (transAppCount > 0)
            {
                return transAppCount;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            appAddCount = @this.fhl;
            int appEnsureCount = obj.fhl;
            transAppCount2 = ((appAddCount > appEnsureCount) ? 1 : 0) - ((appAddCount < appEnsureCount) ? 1 : 0);
            if (transAppCount2 < 0)
            {
                return transAppCount2;
            }
            if (transAppCount2 > 0)
            {
                return transAppCount2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            appEnsureCount = @this.fhm;
            int tupleAddCount = obj.fhm;
            appAddCount = ((appEnsureCount > tupleAddCount) ? 1 : 0) - ((appEnsureCount < tupleAddCount) ? 1 : 0);
            if (appAddCount < 0)
            {
                return appAddCount;
            }
            if (appAddCount > 0)
            {
                return appAddCount;
            }
            // fhj through fhm all tie, so the decision passes to gss for fhn onward.
            return gss(@this, obj, null);
        }

        /// <summary>
        /// Final step of the second ordering chain. It compares fhz, fia, fib and fic exactly as
        /// gsp does and returns 0 only when those four match.
        /// </summary>
        internal static int gsu(ObjectMetrics @this, ObjectMetrics objTemp, Unit unitVar)
        {
            int num;
            int subCount = @this.fhz;
            int subCount2 = objTemp.fhz;
            // Sign of the comparison, -1, 0 or 1, computed without arithmetic that could overflow.
            num = ((subCount > subCount2) ? 1 : 0) - ((subCount < subCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            subCount2 = @this.fia;
            int subDestinationFunctionCount = objTemp.fia;
            subCount = ((subCount2 > subDestinationFunctionCount) ? 1 : 0) - ((subCount2 < subDestinationFunctionCount) ? 1 : 0);
            if (subCount < 0)
            {
                return subCount;
            }
            if (subCount > 0)
            {
                return subCount;
            }
            subDestinationFunctionCount = @this.fib;
            int subInnerAppCount = objTemp.fib;
            subCount2 = ((subDestinationFunctionCount > subInnerAppCount) ? 1 : 0) - ((subDestinationFunctionCount < subInnerAppCount) ? 1 : 0);
            if (subCount2 < 0)
            {
                return subCount2;
            }
            if (subCount2 > 0)
            {
                return subCount2;
            }
            subDestinationFunctionCount = @this.fic;
            int subInnerFunctionCount = objTemp.fic;
            // The sign for fic is returned as is, so a tie on every field of the chain ends as 0.
            return ((subDestinationFunctionCount > subInnerFunctionCount) ? 1 : 0) - ((subDestinationFunctionCount < subInnerFunctionCount) ? 1 : 0);
        }

        /// <summary>
        /// Fourth step of the second chain: orders by fhv, fhw, fhx, then fhy, and hands a full tie
        /// to gsu.
        /// </summary>
        internal static int gsv(ObjectMetrics @this, ObjectMetrics objTemp, Unit unitVar)
        {
            int num;
            int usedDepRuleCount = @this.fhv;
            int usedDepRuleCount2 = objTemp.fhv;
            num = ((usedDepRuleCount > usedDepRuleCount2) ? 1 : 0) - ((usedDepRuleCount < usedDepRuleCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            usedDepRuleCount2 = @this.fhw;
            int realDepRuleCount = objTemp.fhw;
            usedDepRuleCount = ((usedDepRuleCount2 > realDepRuleCount) ? 1 : 0) - ((usedDepRuleCount2 < realDepRuleCount) ? 1 : 0);
            if (usedDepRuleCount < 0)
            {
                return usedDepRuleCount;
            }
            if (usedDepRuleCount > 0)
            {
                return usedDepRuleCount;
            }
            realDepRuleCount = @this.fhx;
            int interfaceSingletonCount = objTemp.fhx;
            usedDepRuleCount2 = ((realDepRuleCount > interfaceSingletonCount) ? 1 : 0) - ((realDepRuleCount < interfaceSingletonCount) ? 1 : 0);
            if (usedDepRuleCount2 < 0)
            {
                return usedDepRuleCount2;
            }
            if (usedDepRuleCount2 > 0)
            {
                return usedDepRuleCount2;
            }
            interfaceSingletonCount = @this.fhy;
            int tupleAddCount = objTemp.fhy;
            realDepRuleCount = ((interfaceSingletonCount > tupleAddCount) ? 1 : 0) - ((interfaceSingletonCount < tupleAddCount) ? 1 : 0);
            if (realDepRuleCount < 0)
            {
                return realDepRuleCount;
            }
            if (realDepRuleCount > 0)
            {
                return realDepRuleCount;
            }
            // All four tied; fhz through fic settle the order.
            return gsu(@this, objTemp, null);
        }

        /// <summary>
        /// Third step of the second chain: orders by fhr through fhu, then defers to gsv.
        /// </summary>
        internal static int gsw(ObjectMetrics @this, ObjectMetrics objTemp, Unit unitVar)
        {
            int num;
            int realDepRuleCount = @this.fhr;
            int realDepRuleCount2 = objTemp.fhr;
            num = ((realDepRuleCount > realDepRuleCount2) ? 1 : 0) - ((realDepRuleCount < realDepRuleCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            realDepRuleCount2 = @this.fhs;
            int tupleEnsureCount = objTemp.fhs;
            realDepRuleCount = ((realDepRuleCount2 > tupleEnsureCount) ? 1 : 0) - ((realDepRuleCount2 < tupleEnsureCount) ? 1 : 0);
            if (realDepRuleCount < 0)
            {
                return realDepRuleCount;
            }
            if (realDepRuleCount > 0)
            {
                return realDepRuleCount;
            }
            tupleEnsureCount = @this.fht;
            int structsAddCount = objTemp.fht;
            realDepRuleCount2 = ((tupleEnsureCount > structsAddCount) ? 1 : 0) - ((tupleEnsureCount < structsAddCount) ? 1 : 0);
            if (realDepRuleCount2 < 0)
            {
                return realDepRuleCount2;
            }
            if (realDepRuleCount2 > 0)
            {
                return realDepRuleCount2;
            }
            structsAddCount = @this.fhu;
            int structsEnsureCount = objTemp.fhu;
            tupleEnsureCount = ((structsAddCount > structsEnsureCount) ? 1 : 0) - ((structsAddCount < structsEnsureCount) ? 1 : 0);
            if (tupleEnsureCount < 0)
            {
                return tupleEnsureCount;
            }
            if (tupleEnsureCount > 0)
            {
                return tupleEnsureCount;
            }
            // fhr through fhu are equal, so the result comes from fhv onward.
            return gsv(@this, objTemp, null);
        }

        /// <summary>
        /// Second step of the second chain: orders by fhn through fhq, then defers to gsw.
        /// </summary>
        internal static int gsx(ObjectMetrics @this, ObjectMetrics objTemp, Unit unitVar)
        {
            int num;
            int interfaceAddCount = @this.fhn;
            int interfaceAddCount2 = objTemp.fhn;
            num = ((interfaceAddCount > interfaceAddCount2) ? 1 : 0) - ((interfaceAddCount < interfaceAddCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            interfaceAddCount2 = @this.fho;
            int interfaceEnsureCount = objTemp.fho;
            interfaceAddCount = ((interfaceAddCount2 > interfaceEnsureCount) ? 1 : 0) - ((interfaceAddCount2 < interfaceEnsureCount) ? 1 : 0);
            if (interfaceAddCount < 0)
            {
                return interfaceAddCount;
            }
            if (interfaceAddCount > 0)
            {
                return interfaceAddCount;
            }
            interfaceEnsureCount = @this.fhp;
            int funcAddCount = objTemp.fhp;
            interfaceAddCount2 = ((interfaceEnsureCount > funcAddCount) ? 1 : 0) - ((interfaceEnsureCount < funcAddCount) ? 1 : 0);
            if (interfaceAddCount2 < 0)
            {
                return interfaceAddCount2;
            }
            if (interfaceAddCount2 > 0)
            {
                return interfaceAddCount2;
            }
            funcAddCount = @this.fhq;
            int funcEnsureCount = objTemp.fhq;
            interfaceEnsureCount = ((funcAddCount > funcEnsureCount) ? 1 : 0) - ((funcAddCount < funcEnsureCount) ? 1 : 0);
            if (interfaceEnsureCount < 0)
            {
                return interfaceEnsureCount;
            }
            if (interfaceEnsureCount > 0)
            {
                return interfaceEnsureCount;
            }
            // fhn through fhq are equal, so the comparison continues at fhr.
            return gsw(@this, objTemp, null);
        }

        internal static int gsy(ObjectMetrics @this, ObjectMetrics objTemp, Unit unitVar)
        {
            int num;
            int transAppCount = @this.fhj;
            int transAppCount2 = objTemp.fhj;
            // Most significant field; only when it ties do later fields matter.
            num = ((transAppCount > transAppCount2) ? 1 : 0) - ((transAppCount < transAppCount2) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            transAppCount2 = @this.fhk;
            int appAddCount = objTemp.fhk;
            transAppCount = ((transAppCount2 > appAddCount) ? 1 : 0) - ((transAppCount2 < appAddCount) ? 1 : 0);
            if (transAppCount < 0)
            {
                return transAppCount;
            }
            if (transAppCount > 0)
            {
                return transAppCount;
            }
            appAddCount = @this.fhl;
            int appEnsureCount = objTemp.fhl;
            transAppCount2 = ((appAddCount > appEnsureCount) ? 1 : 0) - ((appAddCount < appEnsureCount) ? 1 : 0);
            if (transAppCount2 < 0)
            {
                return transAppCount2;
            }
            if (transAppCount2 > 0)
            {
                return transAppCount2;
            }
            appEnsureCount = @this.fhm;
            int tupleAddCount = objTemp.fhm;
            appAddCount = ((appEnsureCount > tupleAddCount) ? 1 : 0) - ((appEnsureCount < tupleAddCount) ? 1 : 0);
            if (appAddCount < 0)
            {
                return appAddCount;
            }
            if (appAddCount > 0)
            {
                return appAddCount;
            }
            // fhj through fhm all tie, so gsx continues with fhn.
            return gsx(@this, objTemp, null);
        }

        /// <summary>
        /// Hash over all twenty fields, folded in reverse order from fic down to fhj. Each step
        /// multiplies the running value by 64 via the shift, adds a quarter of it and the field,
        /// then adds the fixed constant. Because each field enters at a different position,
        /// swapping the values of two fields usually changes the result.
        /// </summary>
        internal static int gsz(ObjectMetrics @this, Unit unitVar)
        {
            // Starting at 0 makes the first step just constant + fic. For example, fic = 5 gives
            // -1640531527 + 5 = -1640531522.
            int num = 0;
            // num >> 2 is an arithmetic shift, so a negative running value stays negative. num <<
            // 6 drops high bits, so the value keeps mixing within 32 bits instead of growing.
            num = -1640531527 + (@this.fic + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fib + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fia + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhz + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhy + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhx + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhw + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhv + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhu + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fht + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhs + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhr + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhq + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhp + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fho + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhn + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhm + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhl + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.fhk + ((num << 6) + (num >> 2)));
            // fhj is folded in last, and the value is returned without any final step after it.
            num = -1640531527 + (@this.fhj + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Equality for fhu through fic, nested so that it returns false at the first mismatch
        /// without reading the later fields. True requires all nine pairs to match.
        /// </summary>
        internal static bool gta(ObjectMetrics @this, ObjectMetrics that, Unit unitVar)
        {
            if (@this.fhu == that.fhu)
            {
                if (@this.fhv == that.fhv)
                {
                    if (@this.fhw == that.fhw)
                    {
                        if (@this.fhx == that.fhx)
                        {
                            if (@this.fhy == that.fhy)
                            {
                                if (@this.fhz == that.fhz)
                                {
                                    if (@this.fia == that.fia)
                                    {
                                        if (@this.fib == that.fib)
                                        {
                                            // Innermost test: with fhu..fib already equal, the
                                            // answer rests on fic alone.
                                            return @this.fic == that.fic;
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

        /// <summary>
        /// Equality test that checks fhl through fht here and then hands fhu through fic to gta.
        /// Together the two methods compare the eighteen fields fhl to fic. Each level returns
        /// false as soon as its pair differs.
        /// </summary>
        internal static bool gtb(ObjectMetrics @this, ObjectMetrics that, Unit unitVar)
        {
            if (@this.fhl == that.fhl)
            {
                if (@this.fhm == that.fhm)
                {
                    if (@this.fhn == that.fhn)
                    {
                        if (@this.fho == that.fho)
                        {
                            if (@this.fhp == that.fhp)
                            {
                                if (@this.fhq == that.fhq)
                                {
                                    if (@this.fhr == that.fhr)
                                    {
                                        if (@this.fhs == that.fhs)
                                        {
                                            if (@this.fht == that.fht)
                                            {
                                                // fhl through fht matched, so the rest of the fields
                                                // decide through gta.
                                                return gta(@this, that, null);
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
            return false;
        }

        /// <summary>
        /// Hashes a CodeLineAnnotation by its case and its CodeLineViewModel item. The running
        /// value is seeded with the case number, so cases holding the same item get different
        /// hashes. The item is hashed with the caller's comparer, which lets the same comparer
        /// apply to nested values.
        /// </summary>
        internal static int gtk(System.Collections.IEqualityComparer comp, CodeLineAnnotation @this, Unit unitVar)
        {
            int num = 0;
            // Tag picks the case. Each branch casts to that case's class to reach its item field.
            switch (@this.Tag)
            {
                case 0:
                // Any tag outside 1..4 takes the Unselected path, together with tag 0.
                default:
                    {
                        CodeLineAnnotation.Unselected unselected = (CodeLineAnnotation.Unselected)(object)@this;
                        // Seed 0 adds nothing: the result is constant + itemHash.
                        num = 0;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeLineViewModel>(comp, unselected.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 1:
                    {
                        CodeLineAnnotation.Single single = (CodeLineAnnotation.Single)(object)@this;
                        // Seed 1 adds (1 << 6) + (1 >> 2) = 64 to the item hash, which keeps this
                        // case apart from Unselected.
                        num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeLineViewModel>(comp, single.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 2:
                    {
                        CodeLineAnnotation.First first = (CodeLineAnnotation.First)(object)@this;
                        // Seed 2 contributes (2 << 6) + (2 >> 2) = 128 + 0 = 128.
                        num = 2;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeLineViewModel>(comp, first.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 3:
                    {
                        CodeLineAnnotation.Between between = (CodeLineAnnotation.Between)(object)@this;
                        // Seed 3 contributes 192 + 0 = 192.
                        num = 3;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeLineViewModel>(comp, between.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 4:
                    {
                        CodeLineAnnotation.Last last = (CodeLineAnnotation.Last)(object)@this;
                        // Seed 4 contributes 256 + 1 = 257, the only seed where the >> 2 term is
                        // nonzero.
                        num = 4;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeLineViewModel>(comp, last.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
            }
        }

        /// <summary>
        /// Precondition check for writing an outline. The writer's objectViewSettings must be the
        /// very same object as outline.ViewSettings, or an exception is logged and thrown. It
        /// returns normally in the matching case, so callers can run it before writing and go on.
        /// </summary>
        internal static void gtl(OutlineWriter @this, OutlineViewModel outline)
        {
            // Reference equality only: a separate settings object with equal contents still fails.
            // Equals is never consulted. If both references are null they count as the same and
            // the check passes.
            if (object.ReferenceEquals(@this.objectViewSettings, outline.ViewSettings))
            {
                return;
            }
            // The exception is built first so that the same instance is handed to the logger and
            // then thrown.
            System.Exception ex = new System.Exception("Inconsistent object view settings - outline has wrong object view settings instance");
            // Passes the writer's logger, the exception, a short message and an empty argument
            // array, so the message has no placeholder values to fill.
            Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(@this.logger, ex, "Inconsistent object view settings", System.Array.Empty<object>());
            // Thrown after the logging call, so any logging done there happens before the caller
            // sees the failure.
            throw ex;
        }
    }
}
