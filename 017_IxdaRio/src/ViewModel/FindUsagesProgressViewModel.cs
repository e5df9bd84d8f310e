/*
 * Progress dialog view model that adds a usage count, written through the inherited Set.
 */
namespace IxdaRio.ViewModel
{
    [global::System.Serializable]
    public sealed class FindUsagesProgressViewModel : ProgressDialogViewModel
    {
        internal int usageCount;

        public int UsageCount { set => Set(ref usageCount, value); }

    }
}
