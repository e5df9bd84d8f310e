using System;

using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// A single resource row: Name is the identifier of the resource on the server,
/// Title is the human-readable name, Uri is its URI and MimeType is the content type.
/// </summary>
public sealed class ResourceInfoViewModel(string name, string title, string uri, string mimeType)
  : ObservableObject
{
  /// <summary>The name of the resource as the server knows it.</summary>
  public string Name { get; } = name;

  /// <summary>The title — what we show the user.</summary>
  public string Title { get; } = title;

  /// <summary>The resource URI.</summary>
  public string Uri { get; } = uri;

  /// <summary>The MIME type carried by the resource.</summary>
  public string MimeType { get; } = mimeType;
}
