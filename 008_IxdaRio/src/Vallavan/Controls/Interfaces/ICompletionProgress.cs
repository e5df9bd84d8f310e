/*
 * A progress reporter that can also be told that the work has finished.
 */
using System;

namespace Vallavan.Controls.Interfaces;

public interface ICompletionProgress<T> : IProgress<T>
{
	void Complete();
}
