using System;
using Vallavan.NavAdapter;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// The mirror manager window: the list of stored mirrors, each wrapped for editing.
    /// </summary>
    [Serializable]
    public class MirrorManagerWindowViewModel : ViewModel
    {
        internal IApp context;
        internal MirrorsViewModel mirrors;

        public MirrorManagerWindowViewModel(IApp context, MirrorsViewModel mirrors)
        {
            this.context = context;
            this.mirrors = mirrors;
            mirrors.mirrors.Clear();
            foreach (var mirror in context.MirrorManager.Mirrors.Seq)
                mirrors.mirrors.Add(mirrors.Wrap(mirror));
            mirrors.mirrorsView.Refresh();
        }

        public MirrorsViewModel Mirrors => mirrors;
    }

    /// <summary>
    /// A message text shown in a window of its own.
    /// </summary>
    [Serializable]
    public class ColorMessageViewModel : ViewModel
    {
        internal string message;

        public ColorMessageViewModel(string message) => this.message = message;

        public string Message => message;
    }

    /// <summary>
    /// The result of trying a mirror's adapter once: how many objects it lists, or why it failed.
    /// </summary>
    [Serializable]
    public class TestResultViewModel : ViewModel
    {
        internal IApp context;
        internal MirrorViewModel mirror;
        internal bool succeeded;
        internal string result;

        public TestResultViewModel(IApp context, MirrorViewModel mirror)
        {
            this.context = context;
            this.mirror = mirror;
            try
            {
                var adapter = NavAdapterFactory.Create(mirror.mirror);
                try
                {
                    var count = adapter.ObjectMetadata().Count;
                    succeeded = true;
                    result = $"Connected: {count} objects listed.";
                }
                finally
                {
                    (adapter as IDisposable)?.Dispose();
                }
            }
            catch (Exception e)
            {
                succeeded = false;
                result = e.Message;
            }
        }

        public string HeaderLabel => mirror.HeaderLabel;
        public bool Succeeded => succeeded;
        public string Result => result;
    }
}
