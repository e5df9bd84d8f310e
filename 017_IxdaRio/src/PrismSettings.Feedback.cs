namespace IxdaRio
{
    public partial class PrismSettings : Mvvm.ViewModels.Windows.IFeedbackSettings
    {
        /// <summary>The reply address the feedback window remembers; empty until the user asks to remember one.</summary>
        [global::System.Configuration.UserScopedSetting()]
        public string FeedbackReplyEmail { get => GetOrDefault<string>("", Name()); set => this[Name()] = value; }

        /// <summary>Whether the feedback window remembers the reply address.</summary>
        [global::System.Configuration.UserScopedSetting()]
        public bool RememberFeedbackReplyEmail { get => GetOrDefault<bool>(false, Name()); set => this[Name()] = value; }

        public void SaveFeedbackSettings() => Save();
    }
}
