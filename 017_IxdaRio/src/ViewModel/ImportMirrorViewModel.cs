/*
 * Presents one Mirror offered for import, deriving display text and state from the wrapped mirror,
 * its master and the app context. The conflict lookup checks the context's saved mirrors before
 * the master's unsaved ones. The service-tier flag depends on navVersion after a possible refresh
 * from the mirror's FinSqlPath.
 */
using Vallavan.Basis;
using System;
using static Vallavan.Basis.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public partial class ImportMirrorViewModel : ViewModel {
        internal Mirror mirror;
        internal IMirrorMaster<MirrorViewModel> master;
        internal IApp context;
        internal ImportMirrorsViewModel contextViewModel;
        internal FSharpOption<NavVersion> navVersion;
        internal bool isSelected;
        /// <summary>
        /// F# None is null, so ?? falls back to the master's unsaved mirror with the same Guid only
        /// when no saved mirror passes SameMirrorFilter.
        /// </summary>
        public FSharpOption<Mirror> ConflictMirror => SeqModule.TryFind<Mirror>(new AttributeFilters.MirrorClosures.SameMirrorFilter(this), context.MirrorManager.Mirrors.Seq) ?? OptionModule.Map<MirrorViewModel, Mirror>(AttributeFilters.MirrorClosures.MirrorModelSelector.Instance, master.TryFindUnsavedMirror(mirror.Guid));
        public string HeaderLabel {
            get {
                ImportMirrorViewModel self = this;
                // Precedence is Name, then server and database; for example, DbServer "srv" with
                // an empty DbName gives "srv.?".
                if (!string.Equals(self.Name, "")) return self.Name;
                if (!string.Equals(self.DbServer, "") && !string.Equals(self.DbName, ""))
                    return self.DbServer + "." + self.DbName;
                if (!string.Equals(self.DbServer, ""))
                    return self.DbServer + ".?";
                if (!string.Equals(self.DbName, ""))
                    return "?." + self.DbName;
                return "<New Mirror>";
            }
        }
        public bool ServiceTierEnabled {
            get {
                ImportMirrorViewModel self = this;
                // Each read first calls setNavVersion when FinSqlPath is not blank, and a None
                // navVersion then gives false.
                if (!string.IsNullOrWhiteSpace(mirror.FinSqlPath)) {
                    var finSqlPath = mirror.FinSqlPath;
                    self.setNavVersion(finSqlPath, false);
                }
                FSharpOption<NavVersion> version = navVersion;
                if (version == null) return false;
                FSharpOption<NavVersion> option = version;
                return option.Value.SupportsServiceTier;
            }
        }
        public string ObjectRanges => Vallavan.Basis.Text.__nd5d4243e5309a4e96974c209<MirrorObjectRange>(mirror.ObjectRanges, "|");
        public string VersionExclusions => Vallavan.Basis.Text.__nd5d4243e5309a4e96974c209<string>(mirror.VersionExclusions, "|");
    }
}
