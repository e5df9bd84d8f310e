using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio;

/// <summary>
/// Loads loose XAML files and other files shipped beside the program (relative to its folder), and
/// looks up application resources by key. <see cref="componentLoadingEvent"/> is raised with the
/// path of each XAML file before it is loaded.
/// </summary>
public sealed class XamlLoader
{
    internal readonly FSharpEvent<string> componentLoadingEvent = new FSharpEvent<string>();

    private XamlLoader()
    {
    }

    public static XamlLoader NewXamlLoader() => new XamlLoader();

    private static string LocalPath(string relativePath) =>
        Path.Combine(AppContext.BaseDirectory, relativePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));

    /// <summary>
    /// Parses the XAML file; relative references inside it resolve against the file's folder.
    /// A missing or invalid file throws <see cref="XamlLoaderException"/> naming it.
    /// </summary>
    public static object LoadComponent(string relativePath)
    {
        var localPath = LocalPath(relativePath);
        var uri = new Uri(localPath, UriKind.Absolute);
        try
        {
            using var stream = File.OpenRead(localPath);
            return XamlReader.Load(stream, new ParserContext { BaseUri = uri });
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or XamlParseException)
        {
            throw new XamlLoaderException(uri, localPath, ex);
        }
    }

    public UserControl LoadUserControl(string relativePath)
    {
        componentLoadingEvent.Trigger(relativePath);
        return (UserControl)LoadComponent(relativePath);
    }

    /// <summary>
    /// None when the application has no resource of that key and type.
    /// </summary>
    public FSharpOption<T> TryGetResource<T>(string key) where T : class =>
        System.Windows.Application.Current?.TryFindResource(key) is T resource ? FSharpOption<T>.Some(resource) : null;

    public Stream OpenStream(string relativePath) => File.OpenRead(LocalPath(relativePath));
}
