/*
 * Returns a uniformly random element of a non-empty array, drawn from the shared generator.
 */
using System;

namespace Vallavan.Basis
{
    public static class Array
    {
        public static T anyOne<T>(T[] arr)
        {
            if (arr.Length == 0) throw new ArgumentOutOfRangeException("Array is empty");
            return arr[Random.Shared.Next(arr.Length)];
        }
    }
}
