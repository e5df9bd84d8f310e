/*
 * Turns a JSON string into a value of the requested type with Newtonsoft.Json. Any exception
 * thrown during conversion becomes an Error result and does not reach the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;


namespace IxdaRio
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Json
  {
    public static FSharpResult<a, Exception> deserialize<a>(string str)
    {
      FSharpResult<a, Exception> result;
      try
      {
        result = FSharpResult<a, Exception>.NewOk(JsonConvert.DeserializeObject<a>(str));
      }
      catch (Exception obj)
      {
        // Objects that are not Exceptions, when thrown from other languages, arrive wrapped in
        // RuntimeWrappedException. The wrapped object is unwrapped so that the Error holds what
        // was thrown.
        object obj2 = obj is RuntimeWrappedException ? ((RuntimeWrappedException)obj).WrappedException : obj;
        Exception ex = (Exception)obj2;
        result = FSharpResult<a, Exception>.NewError(ex);
      }

      return result;
    }
  }
}
