/*
 * Builds view models for file-system paths from a raw string, a FilePath or a FileName. Each Of*
 * builder first creates a FileSystemPathViewModel with an empty Segments collection. It then turns
 * the source's segment strings into segment view models through OfSegmentStrings and
 * FileSystemPath.SegmentViewModels, and appends them one by one in path order. Only OfFileName
 * records a kind, Directory or File; the other two leave it unset, so Kind reads as null.
 */
namespace IxdaRio.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using Microsoft.FSharp.Core;

    [Serializable()]
    [AllowNullLiteral]
    public sealed partial class FileSystemPathViewModel: global::IxdaRio.ViewModel.ViewModel
    {
        /// <summary>
        /// An F# option whose None is represented as null, which is what the Kind property tests
        /// for; only the constructor sets it.
        /// </summary>
        internal FSharpOption<FileKind> kind;
        internal ObservableCollection<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> segments;
        /// <summary>
        /// Display text for the path: the raw string in OfPathString, but only the Name of the
        /// source in OfFilePath and OfFileName.
        /// </summary>
        internal string path;

        /// <summary>
        /// Starts with no segments; the Of* builders add them.
        /// </summary>
        public FileSystemPathViewModel(string path, FSharpOption<FileKind> kind)
        {
            this.path = path;
            this.kind = kind;
            this.segments = new ObservableCollection<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel>();
        }

        public string Path => path;

        public ObservableCollection<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> Segments => segments;

        /// <summary>
        /// Maps the F# option to a nullable enum, so Some(Directory) reads as FileKind.Directory
        /// and None reads as null.
        /// </summary>
        public FileKind? Kind => kind == null ? ((FileKind?) null) : kind.Value;

        /// <summary>
        /// Converts segment strings to segment view models.
        /// </summary>
        public static global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> OfSegmentStrings(global::System.Collections.Immutable.ImmutableArray<string> segments, FSharpValueOption<FileKind> kind)
        {
            // CreateRange runs the lazy SegmentViewModels iterator once and fixes its results, so
            // the builders loop over a stable array; an empty segment list gives an empty array.
            return global::System.Collections.Immutable.ImmutableArray.CreateRange<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel>(FileSystemPath.SegmentViewModels(segments, kind));
        }

        /// <summary>
        /// Converts a path string to a view model.
        /// </summary>
        public static global::IxdaRio.ViewModel.FileSystemPathViewModel OfPathString(string path)
        {
            // A bare string carries no kind, so neither the view model nor its segments get one.
            global::IxdaRio.ViewModel.FileSystemPathViewModel fileSystemPathViewModel = new global::IxdaRio.ViewModel.FileSystemPathViewModel(path, FSharpOption<FileKind>.None);
            global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> imma = OfSegmentStrings(global::System.Collections.Immutable.ImmutableArray.CreateRange<string>(Vallavan.FileSystem.PathSyntax.PathSegments(path)), FSharpValueOption<FileKind>.ValueNone);
            global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel>.Enumerator e = imma.GetEnumerator();
            // Appends in array order, so Segments matches the path's segment order; each Add
            // raises the collection's change notification.
            while (e.MoveNext())
            {
                global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel s = e.Current;
                fileSystemPathViewModel.Segments.Add(s);
            }
            return fileSystemPathViewModel;
        }

        /// <summary>
        /// Converts a file path to a view model.
        /// </summary>
        public static global::IxdaRio.ViewModel.FileSystemPathViewModel OfFilePath(Vallavan.FileSystem.FilePath path)
        {
            // Keeps only the Name of the path as display text, while the segments come from
            // path.Segments.
            global::IxdaRio.ViewModel.FileSystemPathViewModel fileSystemPathViewModel = new global::IxdaRio.ViewModel.FileSystemPathViewModel(path.Name, FSharpOption<FileKind>.None);
            global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> imma = OfSegmentStrings(global::System.Collections.Immutable.ImmutableArray.CreateRange<string>(path.Segments), FSharpValueOption<FileKind>.ValueNone);
            global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel>.Enumerator e = imma.GetEnumerator();
            while (e.MoveNext())
            {
                global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel s = e.Current;
                fileSystemPathViewModel.Segments.Add(s);
            }
            return fileSystemPathViewModel;
        }

        /// <summary>
        /// Converts a file name to a view model, marking it as a file or a directory.
        /// </summary>
        public static global::IxdaRio.ViewModel.FileSystemPathViewModel OfFileName(Vallavan.FileSystem.FileName fileName)
        {
            // HasDirectory decides the kind: true gives Directory, false gives File. The same
            // value then goes into both the reference option for the view model and the struct
            // value option for the segments.
            FileKind kind = fileName.HasDirectory ? FileKind.Directory : FileKind.File;
            global::IxdaRio.ViewModel.FileSystemPathViewModel fileSystemPathViewModel = new global::IxdaRio.ViewModel.FileSystemPathViewModel(fileName.Name, FSharpOption<FileKind>.Some(kind));
            global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> imma = OfSegmentStrings(global::System.Collections.Immutable.ImmutableArray.CreateRange<string>(fileName.Path.Segments), FSharpValueOption<FileKind>.NewValueSome(kind));
            global::System.Collections.Immutable.ImmutableArray<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel>.Enumerator e = imma.GetEnumerator();
            while (e.MoveNext())
            {
                global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel s = e.Current;
                fileSystemPathViewModel.Segments.Add(s);
            }
            return fileSystemPathViewModel;
        }
    }

    /// <summary>
    /// Path segments as view models, one per segment in path order.
    /// </summary>
    public static class FileSystemPath
    {
        /// <summary>
        /// Lazy iterator: nothing is created until it is enumerated, and then it yields one segment
        /// view model per string, in the array's order.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel> SegmentViewModels(global::System.Collections.Immutable.ImmutableArray<string> segments, FSharpValueOption<FileKind> kind)
        {
            foreach (var segment in segments)
                yield return new global::IxdaRio.ViewModel.FileSystemPathSegmentViewModel(segment);
        }
    }
}
