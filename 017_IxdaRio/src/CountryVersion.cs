/*
 * Defines a fixed set of country versions held in static fields, each identified by its code
 * string, and maps a version string to one of them. All assembles every static instance into one
 * F# list. OfVersionString sorts that list by a key from VersionHelpers and takes the last entry
 * the version-string matcher accepts. Each read of a static instance is preceded by a check of
 * InitStage, so reading one before static setup has reached it throws through FSharp.Core's
 * FailStaticInit instead of yielding null. Unavailable serves both as the fallback when nothing
 * matches and as the value of NotAvailable.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AttributeFilters;

namespace IxdaRio {

    /// <summary>
    /// Marked serializable because ApplicationVersion, itself serializable, holds a CountryVersion
    /// in a field.
    /// </summary>
    [Serializable]
    public class CountryVersion {
        /// <summary>
        /// The identifying code string. ApplicationVersion.ToString prints it, and the Code
        /// property exposes it.
        /// </summary>
        internal string code;
        /// <summary>
        /// Fallback instance, returned by OfVersionString when nothing matches and by NotAvailable.
        /// It is the first element of All, and its reads are guarded by stage 2.
        /// </summary>
        internal static CountryVersion Unavailable;
        /// <summary>
        /// The remaining fields are the individual country and regional versions. Each field's
        /// place in this declaration order sets both its InitStage guard, one higher than the field
        /// before it, and its position in All.
        /// </summary>
        internal static CountryVersion World;
        internal static CountryVersion apac;
        internal static CountryVersion apac_au;
        internal static CountryVersion apac_nz;
        internal static CountryVersion Austria;
        internal static CountryVersion Australia;
        internal static CountryVersion aunz;
        internal static CountryVersion Belgium;
        internal static CountryVersion BelgiumFrench;
        internal static CountryVersion Bulgaria;
        internal static CountryVersion Canada;
        internal static CountryVersion Switzerland;
        internal static CountryVersion SwitzerlandGerman;
        internal static CountryVersion CzechSlovakia;
        internal static CountryVersion CzechRepublic;
        internal static CountryVersion dach;
        internal static CountryVersion Germany;
        internal static CountryVersion Denmark;
        internal static CountryVersion east_eur;
        internal static CountryVersion Estonia;
        internal static CountryVersion England;
        internal static CountryVersion Spain;
        internal static CountryVersion Finland;
        internal static CountryVersion France;
        internal static CountryVersion GreatBritain;
        internal static CountryVersion Greece;
        internal static CountryVersion Croatia;
        internal static CountryVersion Hungary;
        internal static CountryVersion Indonesia;
        internal static CountryVersion Ireland;
        internal static CountryVersion India;
        internal static CountryVersion Iceland;
        internal static CountryVersion Italy;
        internal static CountryVersion Lithuania;
        internal static CountryVersion Latvia;
        internal static CountryVersion Montenegro;
        internal static CountryVersion Mexico;
        internal static CountryVersion Malaysia;
        internal static CountryVersion NorthAmerica;
        internal static CountryVersion Netherlands;
        internal static CountryVersion Norway;
        internal static CountryVersion NewZealand;
        internal static CountryVersion Philippines;
        internal static CountryVersion Poland;
        internal static CountryVersion Portugal;
        internal static CountryVersion Romania;
        internal static CountryVersion Serbia;
        internal static CountryVersion Russia;
        internal static CountryVersion Sweden;
        internal static CountryVersion Singapore;
        internal static CountryVersion Slovenia;
        internal static CountryVersion Slovakia;
        internal static CountryVersion Thailand;
        internal static CountryVersion Turkey;
        internal static CountryVersion UnitedKingdom;
        /// <summary>
        /// Last instance. It is guarded by stage 58 and sits at the end of All.
        /// </summary>
        internal static CountryVersion UnitedStates;
        /// <summary>
        /// Progress counter checked before every read of a static instance. The field at position N
        /// in declaration order may be read only once InitStage is at least N plus one: Unavailable
        /// at position 1 needs 2, and UnitedStates at position 57 needs 58.
        /// </summary>
        internal static int InitStage;

        /// <summary>
        /// Builds a new list on each call, holding all 57 static instances in declaration order
        /// from Unavailable to UnitedStates.
        /// </summary>
        public static FSharpList<CountryVersion> All {
            get {
                // FailStaticInit throws, so if static setup has not reached the next field the
                // getter stops here. It never returns a list with a null entry.
                if (CountryVersion.InitStage < 2) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                // Each instance is copied into a local right after its own guard, so all reads and
                // checks finish, in order, before any list cell is built.
                var node = CountryVersion.Unavailable;
                if (CountryVersion.InitStage < 3) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node1 = CountryVersion.World;
                if (CountryVersion.InitStage < 4) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node2 = CountryVersion.apac;
                // Same pattern from here on: one guard then one read, with the guard's stage
                // rising by one each time.
                if (CountryVersion.InitStage < 5) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node3 = CountryVersion.apac_au;
                if (CountryVersion.InitStage < 6) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node4 = CountryVersion.apac_nz;
                if (CountryVersion.InitStage < 7) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node5 = CountryVersion.Austria;
                if (CountryVersion.InitStage < 8) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node6 = CountryVersion.Australia;
                if (CountryVersion.InitStage < 9) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node7 = CountryVersion.aunz;
                if (CountryVersion.InitStage < 10) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node8 = CountryVersion.Belgium;
                if (CountryVersion.InitStage < 11) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node9 = CountryVersion.BelgiumFrench;
                if (CountryVersion.InitStage < 12) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node10 = CountryVersion.Bulgaria;
                if (CountryVersion.InitStage < 13) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node11 = CountryVersion.Canada;
                if (CountryVersion.InitStage < 14) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node12 = CountryVersion.Switzerland;
                if (CountryVersion.InitStage < 15) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node13 = CountryVersion.SwitzerlandGerman;
                if (CountryVersion.InitStage < 16) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node14 = CountryVersion.CzechSlovakia;
                if (CountryVersion.InitStage < 17) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node15 = CountryVersion.CzechRepublic;
                // dach is the 17th field and needs stage 18. Adding or removing a field above it
                // shifts this number and every later one, and the nested list below must change to
                // match.
                if (CountryVersion.InitStage < 18) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node16 = CountryVersion.dach;
                if (CountryVersion.InitStage < 19) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node17 = CountryVersion.Germany;
                if (CountryVersion.InitStage < 20) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node18 = CountryVersion.Denmark;
                if (CountryVersion.InitStage < 21) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node19 = CountryVersion.east_eur;
                if (CountryVersion.InitStage < 22) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node20 = CountryVersion.Estonia;
                if (CountryVersion.InitStage < 23) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node21 = CountryVersion.England;
                if (CountryVersion.InitStage < 24) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node22 = CountryVersion.Spain;
                if (CountryVersion.InitStage < 25) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node23 = CountryVersion.Finland;
                if (CountryVersion.InitStage < 26) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node24 = CountryVersion.France;
                if (CountryVersion.InitStage < 27) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node25 = CountryVersion.GreatBritain;
                if (CountryVersion.InitStage < 28) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node26 = CountryVersion.Greece;
                if (CountryVersion.InitStage < 29) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node27 = CountryVersion.Croatia;
                if (CountryVersion.InitStage < 30) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node28 = CountryVersion.Hungary;
                if (CountryVersion.InitStage < 31) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node29 = CountryVersion.Indonesia;
                if (CountryVersion.InitStage < 32) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node30 = CountryVersion.Ireland;
                if (CountryVersion.InitStage < 33) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node31 = CountryVersion.India;
                if (CountryVersion.InitStage < 34) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node32 = CountryVersion.Iceland;
                if (CountryVersion.InitStage < 35) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node33 = CountryVersion.Italy;
                if (CountryVersion.InitStage < 36) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node34 = CountryVersion.Lithuania;
                if (CountryVersion.InitStage < 37) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node35 = CountryVersion.Latvia;
                // Montenegro, the 37th field, needs stage 38. A mismatch between this number and
                // the field's real position makes the getter either throw too early or read a
                // field before its stage is reached.
                if (CountryVersion.InitStage < 38) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node36 = CountryVersion.Montenegro;
                if (CountryVersion.InitStage < 39) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node37 = CountryVersion.Mexico;
                if (CountryVersion.InitStage < 40) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node38 = CountryVersion.Malaysia;
                if (CountryVersion.InitStage < 41) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node39 = CountryVersion.NorthAmerica;
                if (CountryVersion.InitStage < 42) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node40 = CountryVersion.Netherlands;
                if (CountryVersion.InitStage < 43) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node41 = CountryVersion.Norway;
                if (CountryVersion.InitStage < 44) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node42 = CountryVersion.NewZealand;
                if (CountryVersion.InitStage < 45) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node43 = CountryVersion.Philippines;
                if (CountryVersion.InitStage < 46) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node44 = CountryVersion.Poland;
                if (CountryVersion.InitStage < 47) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node45 = CountryVersion.Portugal;
                // Romania is the 47th field, so its guard is 48, still exactly one past its
                // position.
                if (CountryVersion.InitStage < 48) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node46 = CountryVersion.Romania;
                if (CountryVersion.InitStage < 49) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node47 = CountryVersion.Serbia;
                if (CountryVersion.InitStage < 50) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node48 = CountryVersion.Russia;
                if (CountryVersion.InitStage < 51) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node49 = CountryVersion.Sweden;
                if (CountryVersion.InitStage < 52) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node50 = CountryVersion.Singapore;
                if (CountryVersion.InitStage < 53) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node51 = CountryVersion.Slovenia;
                if (CountryVersion.InitStage < 54) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node52 = CountryVersion.Slovakia;
                if (CountryVersion.InitStage < 55) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node53 = CountryVersion.Thailand;
                if (CountryVersion.InitStage < 56) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node54 = CountryVersion.Turkey;
                if (CountryVersion.InitStage < 57) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                var node55 = CountryVersion.UnitedKingdom;
                // The last guard covers UnitedStates. It has no local of its own and is read
                // directly inside the list expression below.
                if (CountryVersion.InitStage < 58) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                // The Cons calls nest so the first local becomes the head and the innermost Cons
                // pairs UnitedStates with Empty, so the list order matches the order of the reads
                // above.
                return FSharpList<CountryVersion>.Cons(node, FSharpList<CountryVersion>.Cons(node1, FSharpList<CountryVersion>.Cons(node2, FSharpList<CountryVersion>.Cons(node3, FSharpList<CountryVersion>.Cons(node4, FSharpList<CountryVersion>.Cons(node5, FSharpList<CountryVersion>.Cons(node6, FSharpList<CountryVersion>.Cons(node7, FSharpList<CountryVersion>.Cons(node8, FSharpList<CountryVersion>.Cons(node9, FSharpList<CountryVersion>.Cons(node10, FSharpList<CountryVersion>.Cons(node11, FSharpList<CountryVersion>.Cons(node12, FSharpList<CountryVersion>.Cons(node13, FSharpList<CountryVersion>.Cons(node14, FSharpList<CountryVersion>.Cons(node15, FSharpList<CountryVersion>.Cons(node16, FSharpList<CountryVersion>.Cons(node17, FSharpList<CountryVersion>.Cons(node18, FSharpList<CountryVersion>.Cons(node19, FSharpList<CountryVersion>.Cons(node20, FSharpList<CountryVersion>.Cons(node21, FSharpList<CountryVersion>.Cons(node22, FSharpList<CountryVersion>.Cons(node23, FSharpList<CountryVersion>.Cons(node24, FSharpList<CountryVersion>.Cons(node25, FSharpList<CountryVersion>.Cons(node26, FSharpList<CountryVersion>.Cons(node27, FSharpList<CountryVersion>.Cons(node28, FSharpList<CountryVersion>.Cons(node29, FSharpList<CountryVersion>.Cons(node30, FSharpList<CountryVersion>.Cons(node31, FSharpList<CountryVersion>.Cons(node32, FSharpList<CountryVersion>.Cons(node33, FSharpList<CountryVersion>.Cons(node34, FSharpList<CountryVersion>.Cons(node35, FSharpList<CountryVersion>.Cons(node36, FSharpList<CountryVersion>.Cons(node37, FSharpList<CountryVersion>.Cons(node38, FSharpList<CountryVersion>.Cons(node39, FSharpList<CountryVersion>.Cons(node40, FSharpList<CountryVersion>.Cons(node41, FSharpList<CountryVersion>.Cons(node42, FSharpList<CountryVersion>.Cons(node43, FSharpList<CountryVersion>.Cons(node44, FSharpList<CountryVersion>.Cons(node45, FSharpList<CountryVersion>.Cons(node46, FSharpList<CountryVersion>.Cons(node47, FSharpList<CountryVersion>.Cons(node48, FSharpList<CountryVersion>.Cons(node49, FSharpList<CountryVersion>.Cons(node50, FSharpList<CountryVersion>.Cons(node51, FSharpList<CountryVersion>.Cons(node52, FSharpList<CountryVersion>.Cons(node53, FSharpList<CountryVersion>.Cons(node54, FSharpList<CountryVersion>.Cons(node55, FSharpList<CountryVersion>.Cons(CountryVersion.UnitedStates, FSharpList<CountryVersion>.Empty)))))))))))))))))))))))))))))))))))))))))))))))))))))))));
            }
        }

        public string Code {
            get {
                return this.code;
            }
        }

        /// <summary>
        /// Returns the country version whose matcher accepts the string, with ties broken towards
        /// the end of the sorted list. It falls back to Unavailable, so it never returns null.
        /// </summary>
        public static CountryVersion OfVersionString(string versionString) {
            string text;
            // A null input is treated as an empty string, so the matcher never receives null.
            if (object.Equals(versionString, null)) {
                text = "";
            } else {
                text = versionString;
            }
            var versionString2 = text;
            // All is rebuilt here, so every call re-runs the initialisation guards and throws if
            // static setup is incomplete.
            var fsharpList = CountryVersion.All;
            // SortBy is stable: entries with equal sort keys keep their relative order from All,
            // which matters for the backward search that follows.
            var fsharpList2 = ListModule.SortBy<CountryVersion, int>(VersionHelpers.CountryVersionSortKey.Instance, fsharpList);
            // TryFindBack scans from the end, so the last accepted entry wins. If entries with
            // keys 1 and 3 both match, the one with key 3 is returned; with equal keys, the one
            // declared later in All is returned.
            var fsharpOption = ListModule.TryFindBack<CountryVersion>(new VersionHelpers.VersionStringMatcher(versionString2), fsharpList2);
            // A null option means no entry accepted the string.
            if (fsharpOption != null) {
                return fsharpOption.Value;
            }
            // Same stage-2 guard as the first read in All, since Unavailable is read directly
            // here.
            if (CountryVersion.InitStage < 2) {
                LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
            }
            return CountryVersion.Unavailable;
        }

        /// <summary>
        /// Public accessor for the fallback instance, guarded like the head of All.
        /// </summary>
        public static CountryVersion NotAvailable {
            get {
                if (CountryVersion.InitStage < 2) {
                    LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                return CountryVersion.Unavailable;
            }
        }
    }
}
