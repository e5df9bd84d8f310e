/*
 * Base view model whose ObjectType reports the runtime type's full name unless a subclass
 * overrides it.
 */
using System.Diagnostics.CodeAnalysis;

#pragma warning disable 0067

namespace IxdaRio.ViewModel
{
    public  class ViewModel : IxdaRio.Mvvm.ViewModels.ViewModel
    {
        public   ViewModel()
        {}

        public virtual string ObjectType
        { get {
    return GetType().FullName;
} 
        }
 }
    }
