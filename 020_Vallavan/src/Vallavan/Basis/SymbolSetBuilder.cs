/*
 * Mutable builder for SymbolSet. Add sets bits and grows the array on demand, and ToImmutable
 * takes a snapshot of the bits as a SymbolSet with a counted size.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using ZString = Cysharp.Text.ZString;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[Sealed]
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class SymbolSetBuilder
{
    internal BitArray arr;

    public SymbolSet ToImmutable()
    {
        // Copies the bits so that later Add calls leave the returned set unchanged, then counts
        // the set bits. Bits 1 and 3 in a length-6 array give a count of 2, and a zero-length
        // array skips the loop and gives 0.
        BitArray @ref = new BitArray(arr);
        int num = 0;
        int upper = @ref.Length - 1;
        if(0 <= upper)
        {
            for(int i = 0; i <= upper; i++)
            {
                if(@ref[i])
                {
                    num++;
                }
            }
        }
        return new SymbolSet(@ref, num);
    }

    public void Add(int symbol)
    {
        // Grows the array to twice the symbol, or to 2 for symbol 0; with length 4, Add(5) sets
        // the length to 10. Resizing keeps the existing bits and clears the new ones. A negative
        // symbol skips the growth and then makes the indexer throw.
        if(arr.Length <= symbol)
        {
            int num = symbol;
            BitArray bitArray = arr;
            int length;
            if(num == 0)
            {
                length = 2;
            }
            else
            {
                int num2 = num * 2;
                length = num2;
            }
            bitArray.Length = length;
        }
        arr[symbol] = true;
    }

    public bool Contains(int symbol)
    {
        int num = symbol;
        // A symbol past the end is absent, matching SymbolSet.Contains.
        if(num >= arr.Length)
        {
            return false;
        }
        return arr[num];
    }
}
