/*
 * Progress reporter that is also told explicitly when work is complete.
 */
namespace IxdaRio.Mvvm.Interfaces;

using System;

public interface ICompleteProgress<in T> : IProgress<T>
{
    void Complete();
}
