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
    }
}
