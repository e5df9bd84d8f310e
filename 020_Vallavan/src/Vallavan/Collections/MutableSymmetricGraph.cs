/*
 * Stores a many-to-many relation as two dictionaries of hash sets, one for each direction. The
 * generic helpers add, remove or read a single pair in whichever dictionary they are passed. Reads
 * return an immutable F# set copied from the stored hash set.
 */
namespace Vallavan.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Linq;
    
    /// <summary>
    ///  Basic multi-map implement on a pair of dictionaries
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static  class MutableSymmetricGraph
    {
        
        
        // Symmetric values
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public class SymmetricValues<a, b>
        {
            /// <summary>
            /// Maps each key to its set of values; v2k maps each value to its set of keys.
            /// </summary>
            internal Dictionary<a, HashSet<b>> k2v;
            internal Dictionary<b, HashSet<a>> v2k;

            [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
            internal void addkv<x, y>(Dictionary<x, HashSet<y>> dict, x k, y v)
            {
                FSharpOption<HashSet<y>> found = Basis.IDictionaryExtensions.TryFindDictionary<x, HashSet<y>>(dict, k);
                HashSet<y> t;
                // A null option is F# None, meaning the key has no set yet. The new set is stored
                // before the add, so a key's first value is kept.
                if (found != null)
                {
                    t = found.Value;
                }
                else
                {
                    t = new HashSet<y>();
                    dict[k] = t;
                }
                t.Add(v);
            }
            
            [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
            internal void remkv<x, y>(Dictionary<x, HashSet<y>> dict, x k, y v)
            {
                var found = Basis.IDictionaryExtensions.TryFindDictionary<x, HashSet<y>>(dict, k);
                if (found != null)
                {
                    // An emptied set stays in the dictionary, and a missing key is ignored.
                    found.Value.Remove(v);
                }
            }
            
            [CompilationArgumentCounts(new int[] { 1, 1 })]
            internal FSharpSet<y> lookup<x, y>(Dictionary<x, HashSet<y>> dict, x k)
            {
                FSharpOption<HashSet<y>> found = Basis.IDictionaryExtensions.TryFindDictionary<x, HashSet<y>>(dict, k);
                if (found != null)
                {
                    return new FSharpSet<y>(found.Value);
                }
                // An unknown key yields an empty set, the same result as a key whose set was
                // emptied.
                return SetModule.Empty<y>();
            }

        }
    }
}
