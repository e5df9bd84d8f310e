/*
 * Table change kinds stored as a byte and numbered from 1, so the default zero matches no member.
 */
using System;

namespace Vallavan.Graph
{
    [global::System.Serializable]
    public enum TableManipulation: byte
    {
        Insert = 1,
        Modify = 2,
        Delete = 3,
        Rename = 4,
    }
}
