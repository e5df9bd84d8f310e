using System;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    /// <summary>
    /// Wraps the XAML loader used to resolve resources for the app.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class XamlResources
    {
        internal global::IxdaRio.XamlLoader loader;

        /// <summary>A window loaded from a loose XAML file beside the executable (toasts, exception window).</summary>
        public global::System.Windows.Window instantiatedWindow(string resourcePath) =>
            (global::System.Windows.Window)global::IxdaRio.XamlLoader.LoadComponent(resourcePath);

        /// <summary>The window icons of the loaded resources.</summary>
        public XamlIcons icons => new XamlIcons(loader);

        /// <summary>A new window for the Windows adjustment settings (compiled XAML).</summary>
        public global::System.Windows.Window WindowsAdjustmentWindow() => new global::IxdaRio.Windows.WindowsAdjustmentWindow();
    }

    /// <summary>Icons looked up by key in the application resources; null where a key is missing.</summary>
    public sealed class XamlIcons(global::IxdaRio.XamlLoader loader)
    {
        public global::System.Windows.Media.ImageSource success =>
            loader?.TryGetResource<global::System.Windows.Media.ImageSource>("SuccessIcon") is { } icon ? icon.Value : null;
    }
}
