/*
 * Declares FlowDirection, a byte-backed enum with In as 0 and Out as 1, and a sealed partial
 * UserData class that holds a license object in an internal field.
 */
namespace Vallavan.License
{
  using System;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  
  [global::System.Serializable()]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum FlowDirection : byte
  {
    In = 0,
    
    Out = 1,
  }
  
  [global::System.Serializable()]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  [global::Microsoft.FSharp.Core.Sealed()]
  public sealed partial class UserData
  {
    internal global::LogicNP.CryptoLicensing.CryptoLicense license;
  }
}
