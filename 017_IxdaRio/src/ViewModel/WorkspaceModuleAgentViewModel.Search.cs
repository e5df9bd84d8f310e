using System;

namespace IxdaRio.ViewModel
{
    public sealed partial class WorkspaceModuleAgentViewModel
    {
        internal bool isInSearchCriteria = true;

        /// <summary>
        /// Whether the module passes the module summary's search text; the view hides the others.
        /// </summary>
        public bool IsInSearchCriteria
        {
            get => this.isInSearchCriteria;
            set => this.Set(ref this.isInSearchCriteria, value, nameof(IsInSearchCriteria));
        }

        /// <summary>
        /// An empty text matches every module; otherwise the name, publisher or path must contain
        /// the text, ignoring case.
        /// </summary>
        public bool MatchesText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }
            var t = text.Trim();
            return (this.moduleDef != null
                    && ((this.moduleDef.Name ?? "").Contains(t, StringComparison.OrdinalIgnoreCase)
                        || (this.moduleDef.Publisher ?? "").Contains(t, StringComparison.OrdinalIgnoreCase)))
                || (this.path ?? "").Contains(t, StringComparison.OrdinalIgnoreCase);
        }
    }
}
