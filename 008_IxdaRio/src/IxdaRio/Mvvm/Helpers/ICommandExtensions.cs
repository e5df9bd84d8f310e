using System.Windows.Input;

namespace IxdaRio.Mvvm.Helpers;

public static class ICommandExtensions
{
    extension(ICommand source)
    {
        // True when CanExecute(null) is true, meaning the command accepts a null parameter.
        public bool IsNullExecutable => source.CanExecute(null);
    }
}
