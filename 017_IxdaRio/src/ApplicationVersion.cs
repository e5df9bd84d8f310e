/*
 * Finds the application's version data by loading codeunit 1 from an ObjectStore, or codeunit 9015
 * when 1 is absent, and folding the whole object into a sequence of string pairs. TryFind builds
 * the fold's combiners, looks up the ApplicationVersion and ApplicationBuild entries in that
 * sequence, reads the object's Version List property and wraps the results in an
 * ApplicationVersion. Missing codeunits, an empty fold result and any thrown exception all end in
 * a logged message and an empty option, not a throw. Afterwards the country version can be set
 * publicly, and the NAV version only from inside the assembly.
 */
using System;
using System.Text;

namespace IxdaRio {
    using Serilog;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System.Collections.Generic;
    using Vallavan.Workspace;
    using Vallavan.Syntax;
    using Vallavan.Syntax.Extensions;
    using Vallavan.Index;
    using Vallavan.Semantics;
    using static Vallavan.Semantics.SemanticAnalysis;
    using Vallavan.Folder;
    using AttributeFilters;

    [Serializable]
    public partial class ApplicationVersion {
        /// <summary>
        /// Values taken from the version codeunit; only countryVersion and navVersion can change
        /// after construction, through the setters below.
        /// </summary>
        internal string versionString;
        internal string codeunit1VersionList;
        internal string build;
        internal CountryVersion countryVersion;
        internal string navVersion;

        public string VersionString {
            get {
                return this.versionString;
            }
        }
        public string Codeunit1VersionList {
            get {
                return this.codeunit1VersionList;
            }
        }
        public CountryVersion CountryVersion {
            get {
                return this.countryVersion;
            }
            set {
                this.countryVersion = value;
            }
        }

        public string NavVersion {
            get {
                return this.navVersion;
            }
            internal set {
                this.navVersion = value;
            }
        }

        public string Build {
            get {
                return this.build;
            }
        }

        /// <summary>
        /// Writes one labelled line per field, with the version list last and no trailing newline.
        /// It reads countryVersion.code, so CountryVersion must be set before this is called.
        /// </summary>
        public override string ToString() {
            var sb = new StringBuilder();
            return sb.AppendLine("Application Version:").Append("   CountryVersion = ").AppendLine(this.countryVersion.code).Append("   NavVersion = ").AppendLine(this.navVersion).Append("   VersionString = ").AppendLine(this.versionString).Append("   Codeunit(1/9015)VersionList = ").Append(this.codeunit1VersionList).ToString();
        }

        /// <summary>
        /// Every failure path returns None, which an F# option represents as null, so callers must
        /// test the option before reading Value.
        /// </summary>
        public static FSharpOption<ApplicationVersion> TryFind(ObjectStore store, WorkspaceSymbolIndex index, ILogger logger) {
            FSharpOption<ApplicationVersion> result;
            try {
                FSharpOption<ObjectReference> applicationCodeunitRefOption;
                // Codeunit 1 is tried first and 9015 only when 1 is not in the store, so a store
                // holding both uses codeunit 1.
                var codeunitRef = ObjectReference.NewCodeunitRef(Reference.NewIdReference(1));
                if (store.Lookup(codeunitRef)) {
                    applicationCodeunitRefOption = FSharpOption<ObjectReference>.Some(codeunitRef);
                } else {
                    var businessCentralCodeunitRef = ObjectReference.NewCodeunitRef(Reference.NewIdReference(9015));
                    if (store.Lookup(businessCentralCodeunitRef)) {
                        applicationCodeunitRefOption = FSharpOption<ObjectReference>.Some(businessCentralCodeunitRef);
                    } else {
                        applicationCodeunitRefOption = null;
                    }
                }

                if (applicationCodeunitRefOption == null) {
                    logger.Warning("Could not find codeunit with version data. Please include Codeunit 1 (NAV) or Codeunit 9015 (BC) in store");
                    result = null;
                } else {
                    var applicationCodeunitRef = applicationCodeunitRefOption.Value;
                    var obj = store.Load(applicationCodeunitRef);
                    var lambdaCombiners = SuperCombiner.SuperCombiner<NodePath, IEnumerable<Tuple<String, String>>>(NodePath.Top, SeqModule.Empty<Tuple<String, String>>(), VersionHelpers.SequenceCombinerSet.Instance);
                    var lambdaCombiners0 = lambdaCombiners.StmtCombiners;
                    var lambdaCombiners2 = lambdaCombiners.ExpCombiners;
                    // Rebuilds the expression combiners from the defaults, replacing only the slot
                    // between fReal and fTime with ExpressionPositionCollector. All other combiner
                    // groups pass through unchanged, and the arguments must keep the ExpCombiners
                    // constructor's order.
                    var combiners = new Combiners<NodePath, IEnumerable<Tuple<String, String>>>(lambdaCombiners0, new ExpCombiners<NodePath, IEnumerable<Tuple<String, String>>>(lambdaCombiners2.fExpressionEmpty, lambdaCombiners2.fExpressionSequence, lambdaCombiners2.fIdentifier, lambdaCombiners2.fBigInt, lambdaCombiners2.fBracketedExp, lambdaCombiners2.fCall, lambdaCombiners2.fDate, lambdaCombiners2.fDateTime, lambdaCombiners2.fFalse, lambdaCombiners2.fInt, lambdaCombiners2.fUnaryOp, lambdaCombiners2.fBinaryOp, lambdaCombiners2.fArrayRef, lambdaCombiners2.fIn, lambdaCombiners2.fReal, VersionHelpers.ExpressionPositionCollector.Instance, lambdaCombiners2.fTime, lambdaCombiners2.fTrue), lambdaCombiners.CodeCombiners, lambdaCombiners.PropertyCombiners, lambdaCombiners.FormCombiners, lambdaCombiners.PageCombiners, lambdaCombiners.ReportCombiners, lambdaCombiners.TableCombiners, lambdaCombiners.MenuSuiteCombiners, lambdaCombiners.QueryCombiners, lambdaCombiners.XmlPortCombiners, lambdaCombiners.DataportCombiners, lambdaCombiners.ObjectCombiners);
                    // Folds the object fully recursively from the top path, starting from an empty
                    // sequence. The result is cached because it is enumerated three times below,
                    // by two lookups and the length check, and would otherwise be recomputed each
                    // time.
                    var cachedTupleIEnumerables = SeqModule.Cache<Tuple<String, String>>(Vallavan.Folder.Folder.Fold<NodePath, IEnumerable<Tuple<String, String>>>(obj, NodePath.Top, NodePathContextBuilder.NodePathContextBuilder(index), RecursionControl.FullyRecursive<NodePath>(), SeqModule.Empty<Tuple<String, String>>(), combiners));
                    var value = VersionHelpers.LookupValue(cachedTupleIEnumerables, "ApplicationVersion");
                    var value0 = VersionHelpers.LookupValue(cachedTupleIEnumerables, "ApplicationBuild");
                    // An object with no Version List property gives an empty string rather than a
                    // failure.
                    var versionListOption = SyntaxExtensions.TryFindField(SyntaxExtensions.GetObjectProperties(obj), "Version List");
                    var codeunit1VersionList = versionListOption != null ? versionListOption.Value : "";
                    // Construction depends only on the fold producing at least one pair, not on
                    // either looked-up key being among them.
                    if (SeqModule.Length<Tuple<String, String>>(cachedTupleIEnumerables) >= 1) {
                        var appVersion = new ApplicationVersion(value, value0, codeunit1VersionList, logger);
                        logger.Information(Vallavan.Basis.Text.SafeOut<Object>(appVersion));
                        result = FSharpOption<ApplicationVersion>.Some(appVersion);
                    } else {
                        logger.Warning("Could not find version data in object {Object}", Vallavan.Basis.Text.SafeOut<Object>(applicationCodeunitRef));
                        result = null;
                    }
                }
            } catch (Exception ex) {
                // Any exception from lookup, loading or folding is logged here and becomes None.
                logger.Error(ex, "Error finding application version");
                result = null;
            }
            return result;
        }
    }
}
