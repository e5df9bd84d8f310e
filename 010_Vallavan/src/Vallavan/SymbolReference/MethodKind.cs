/*
 * Enumerates method kinds as a serializable byte enum with eight members numbered 0 to 7.
 */
using System;

namespace Vallavan.SymbolReference
{
  [Serializable]
  public enum MethodKind : byte
  {
    Method = 0,
    Trigger = 1,
    BuiltInMethod = 2,
    BuiltInOperator = 3,
    Property = 4,
    DeclareMethod = 5,
    EventTrigger = 6,
    Event = 7,
  }
}
