/*
 * Supplies the ordering, hashing and equality logic for Feedback records, plus a static
 * initializer that builds the process-wide VallavanSite. The compare helpers walk the fields in a
 * fixed order and return the first nonzero result. The equality helper checks every field, and the
 * hash helper mixes every field, so records that are equal also hash alike. SiteBootstrap's static
 * constructor fills VallavanSite's static fields and moves initializationState through 2 and then
 * 3 around building the site.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using IxdaRio;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace ReloadWorkspaceTasks
{
#nullable enable
    internal static class FeedbackComparers
    {
        /// <summary>
        /// Orders two records by Log, then AttachmentFilePath, ImageAttachmentData, Diagnostics and
        /// FromEmail. The first field that differs decides the result, and if all match the
        /// FromEmail comparison is returned, which is 0 when they are equal.
        /// </summary>
        internal static Int32 CompareFeedback(Vallavan.Services.Feedback.Feedback @this, Vallavan.Services.Feedback.Feedback obj, Unit unitVar)
        {
            // Byte arrays go through the F# GenericComparer here, while strings below use ordinal
            // comparison, so culture never affects the order.
            Int32 logComparison = GenericComparisonWithComparerIntrinsic<ImmutableArray<Byte>>(GenericComparer, @this.LogValue, obj.LogValue);
            if (logComparison < 0)
            {
                return logComparison;
            }
            if (logComparison > 0)
            {
                return logComparison;
            }
            Int32 attachmentComparison;
            // CompareOrdinal ranks a null path before any non-null path, and two nulls compare as
            // 0.
            attachmentComparison = String.CompareOrdinal(@this.AttachmentFilePathValue, obj.AttachmentFilePathValue);
            if (attachmentComparison < 0)
            {
                return attachmentComparison;
            }
            if (attachmentComparison > 0)
            {
                return attachmentComparison;
            }
            Int32 imageComparison = GenericComparisonWithComparerIntrinsic<ImmutableArray<Byte>>(GenericComparer, @this.ImageAttachmentDataValue, obj.ImageAttachmentDataValue);
            if (imageComparison < 0)
            {
                return imageComparison;
            }
            if (imageComparison > 0)
            {
                return imageComparison;
            }
            Int32 diagnosticsComparison = GenericComparisonWithComparerIntrinsic<ImmutableArray<Byte>>(GenericComparer, @this.DiagnosticsValue, obj.DiagnosticsValue);
            if (diagnosticsComparison < 0)
            {
                return diagnosticsComparison;
            }
            if (diagnosticsComparison > 0)
            {
                return diagnosticsComparison;
            }
            // This is the last tiebreak, so its sign (or 0) is the final answer.
            return String.CompareOrdinal(@this.FromEmailValue, obj.FromEmailValue);
        }
        /// <summary>
        /// Same field order and string rules as CompareFeedback, but the byte-array fields use the
        /// caller's comparer instead of GenericComparer.
        /// </summary>
        internal static Int32 CompareFeedbackWithComparer(IComparer comp, Vallavan.Services.Feedback.Feedback @this, Vallavan.Services.Feedback.Feedback objTemp, Unit unitVar)
        {
            Int32 logComparison = GenericComparisonWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.LogValue, objTemp.LogValue);
            if (logComparison < 0)
            {
                return logComparison;
            }
            if (logComparison > 0)
            {
                return logComparison;
            }
            Int32 attachmentComparison = String.CompareOrdinal(@this.AttachmentFilePathValue, objTemp.AttachmentFilePathValue);
            if (attachmentComparison < 0)
            {
                return attachmentComparison;
            }
            if (attachmentComparison > 0)
            {
                return attachmentComparison;
            }
            Int32 imageComparison = GenericComparisonWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.ImageAttachmentDataValue, objTemp.ImageAttachmentDataValue);
            if (imageComparison < 0)
            {
                return imageComparison;
            }
            if (imageComparison > 0)
            {
                return imageComparison;
            }
            Int32 diagnosticsComparison = GenericComparisonWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.DiagnosticsValue, objTemp.DiagnosticsValue);
            if (diagnosticsComparison < 0)
            {
                return diagnosticsComparison;
            }
            if (diagnosticsComparison > 0)
            {
                return diagnosticsComparison;
            }
            return String.CompareOrdinal(@this.FromEmailValue, objTemp.FromEmailValue);
        }
        /// <summary>
        /// Folds fields in the reverse of FeedbackEquals' order. Each step adds a constant, the
        /// field's hash, and the previous hash shifted left 6 plus right 2, with int overflow
        /// wrapping.
        /// </summary>
        internal static Int32 GetFeedbackHashCode(IEqualityComparer comp, Vallavan.Services.Feedback.Feedback @this, Unit unitVar)
        {
            Int32 hash = 0;
            // A null string contributes 0, so with a null FromEmail the first step leaves hash at
            // -1640531527.
            hash = -1640531527 + (((@this.FromEmailValue != null) ? (@this.FromEmailValue!.GetHashCode()) : (0)) + ((hash << 6) + (hash >> 2)));
            // Byte arrays are hashed through comp, matching the comparer FeedbackEquals uses, so
            // equal arrays hash alike.
            hash = -1640531527 + (GenericHashWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.DiagnosticsValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (GenericHashWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.ImageAttachmentDataValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (((@this.AttachmentFilePathValue != null) ? (@this.AttachmentFilePathValue!.GetHashCode()) : (0)) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (GenericHashWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.LogValue) + ((hash << 6) + (hash >> 2)));
            // Description, product version and product name feed the hash and equality;
            // Feedback.CompareTo compares them before it calls the helpers above.
            hash = -1640531527 + (((@this.DescriptionValue != null) ? (@this.DescriptionValue!.GetHashCode()) : (0)) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (((@this.ProductVersionValue != null) ? (@this.ProductVersionValue!.GetHashCode()) : (0)) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (((@this.ProductNameValue != null) ? (@this.ProductNameValue!.GetHashCode()) : (0)) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        /// <summary>
        /// Checks ProductName, ProductVersion, Description, Log, AttachmentFilePath,
        /// ImageAttachmentData, Diagnostics and FromEmail in that order, and stops at the first
        /// mismatch.
        /// </summary>
        internal static Boolean FeedbackEquals(Vallavan.Services.Feedback.Feedback @this, Vallavan.Services.Feedback.Feedback? obj, IEqualityComparer comp, Unit unitVar)
        {
            // A null other record is never equal.
            if (obj != null)
            {
                // String.Equals is ordinal and treats two nulls as equal.
                if (String.Equals(@this.ProductNameValue, obj.ProductNameValue))
                {
                    if (String.Equals(@this.ProductVersionValue, obj.ProductVersionValue))
                    {
                        if (String.Equals(@this.DescriptionValue, obj.DescriptionValue))
                        {
                            if (GenericEqualityWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.LogValue, obj.LogValue))
                            {
                                if (String.Equals(@this.AttachmentFilePathValue, obj.AttachmentFilePathValue))
                                {
                                    if (GenericEqualityWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.ImageAttachmentDataValue, obj.ImageAttachmentDataValue))
                                    {
                                        if (GenericEqualityWithComparerIntrinsic<ImmutableArray<Byte>>(comp, @this.DiagnosticsValue, obj.DiagnosticsValue))
                                        {
                                            // Reaching here means every earlier field matched, so
                                            // FromEmail alone decides.
                                            return String.Equals(@this.FromEmailValue, obj.FromEmailValue);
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
#nullable disable
#nullable enable
    internal static class SiteBootstrap
    {
        /// <summary>
        /// Reading BootstrapState makes the runtime run the static constructor first, since the
        /// class declares one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Int32 BootstrapState;
        /// <summary>
        /// Runs at most once per AppDomain, before the first access to this class.
        /// </summary>
        static SiteBootstrap()
        {
            // The event object is created before the site instance, so it already exists while the
            // VallavanSite constructor runs.
            VallavanSite.environmentChanged = new FSharpEvent<Vallavan.Services.SiteEnvironment>();
            // The value stays 2 for the whole time the constructor below is running.
            VallavanSite.initializationState = 2;
            // The site starts in the Production environment and uses whatever logger
            // Serilog.Log.Logger holds at that moment.
            VallavanSite.current = new VallavanSite(Vallavan.Services.SiteEnvironment.Production, Serilog.Log.Logger);
            // The value becomes 3 only after current has been assigned.
            VallavanSite.initializationState = 3;
        }
    }
#nullable disable
}
