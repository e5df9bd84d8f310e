/*
 * Builds the built-in function lookup tables when the class is first used, and supplies helpers
 * that group function definitions by type and name. The static constructor sets up a lazily
 * created BuiltInFunctionIndex. It then adds the field-argument names to
 * BuiltInFunction.FieldArgumentFunctions and freezes that collection into FunctionTable.
 * RegisterInstanceMethod and RegisterDataTypeStaticMethod fill case-insensitive multimaps, so one
 * name can hold several definitions, and the selector classes turn such groupings into frozen
 * name-to-array tables. FlattenedDefinitionSequence yields every definition from such a table, and
 * RecordOperationCatalog maps record method names to a Rimd value.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.Immutable;
using System.Collections.Frozen;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.Syntax;
using static Vallavan.Syntax.Extensions.SyntaxExtensions;
using static Vallavan.Syntax.BuiltInFunction;
namespace Vallavan.Syntax.StartupCode{
 static partial class BuiltInFunctionRegistry{
  /// <summary>
  /// Case-insensitive snapshot taken at the end of the static constructor; it never changes after
  /// that.
  /// </summary>
  internal static readonly FrozenDictionary<string,FieldArgumentTableFunction>FunctionTable;
  /// <summary>
  /// Creates the per-type multimap on first use with OrdinalIgnoreCase, so "SetRange" and
  /// "SETRANGE" land under one key as overloads. Definitions whose return type contains a generic
  /// parameter are also added to developerInstanceGenericReturn.
  /// </summary>
  internal static void RegisterInstanceMethod(Dictionary<TypeId,IMultiMap<string,BuiltInFunctionDefinition>>instanceMethods,List<BuiltInFunctionDefinition>developerInstanceGenericReturn,TypeId typeId,BuiltInFunctionDefinition sf)
  {if(!instanceMethods.ContainsKey(typeId))
    instanceMethods.Add(typeId,new MultiMap<string,BuiltInFunctionDefinition>(System.StringComparer.OrdinalIgnoreCase));
   IMultiMap<string,BuiltInFunctionDefinition>methodsByName;
   methodsByName=instanceMethods[typeId];
   methodsByName.Add(sf.name,sf);
   FSharpOption<TypeDefinition>returnType;
   returnType=sf.returnType;
   // A null FSharpOption is None, so a definition with no return type is only registered by name.
   if(returnType!=null)
   {FSharpOption<TypeDefinition>someReturnType=returnType;
    if(ContainsGenericParameter(someReturnType.Value))
    {developerInstanceGenericReturn.Add(sf);
     return;
    }
   }
  }
  /// <summary>
  /// The definition always goes into the per-type table keyed by dt.name. Only the six type names
  /// tested below, matched ignoring case, also put it into unqualifiedStaticMethods; for example,
  /// "Text" matches TEXT.
  /// </summary>
  internal static void RegisterDataTypeStaticMethod(Dictionary<string,IMultiMap<string,BuiltInFunctionDefinition>>dataTypeStaticMethods,IMultiMap<string,BuiltInFunctionDefinition>unqualifiedStaticMethods,DataType dt,BuiltInFunctionDefinition sf)
  {if(!dataTypeStaticMethods.ContainsKey(dt.name))
    dataTypeStaticMethods.Add(dt.name,new MultiMap<string,BuiltInFunctionDefinition>(System.StringComparer.OrdinalIgnoreCase));
   IMultiMap<string,BuiltInFunctionDefinition>methodsByName;
   methodsByName=dataTypeStaticMethods[dt.name];
   methodsByName.Add(sf.name,sf);
   string typeName;
   typeName=dt.name;
   if(!(string.Equals("DATABASE",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("DIALOG",typeName,System.StringComparison.OrdinalIgnoreCase)
   ||string.Equals("FILE",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("SESSION",typeName,System.StringComparison.OrdinalIgnoreCase)
   ||string.Equals("SYSTEM",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("TEXT",typeName,System.StringComparison.OrdinalIgnoreCase)))
   return;
   // Reached only for those six types; every other type returns before this line.
   unqualifiedStaticMethods.Add(sf.name,sf);
  }
  internal static readonly Dictionary<string,FieldArgumentTableFunction>MutableFunctionTable;
  internal static int Version;
  /// <summary>
  /// The dictionary is built from BuiltInFunction.FieldArgumentFunctions once these names are added, then frozen.
  /// Adding a name that FieldArgumentFunctions already holds throws, which fails type initialization for this class.
  /// </summary>
  static BuiltInFunctionRegistry()
  {BuiltInFunctionIndex.instance=LazyExtensions.Create<BuiltInFunctionIndex>(BuiltInFunctionIndexFactory.Instance);
   BuiltInFunctionIndex.InitializationLevel=5;
   // Starts empty with a case-insensitive comparer; the constructor adds nothing to it.
   MutableFunctionTable=new Dictionary<string,FieldArgumentTableFunction>(System.StringComparer.OrdinalIgnoreCase);
   // These adds must all come before the freeze below, because FunctionTable is a copy and later
   // additions to FieldArgumentFunctions would not appear in it.
   BuiltInFunction.FieldArgumentFunctions.Add("CALCFIELDS",FieldArgumentTableFunction.CALCFIELDS);
   BuiltInFunction.FieldArgumentFunctions.Add("CALCSUMS",FieldArgumentTableFunction.CALCSUMS);
   BuiltInFunction.FieldArgumentFunctions.Add("COPYFILTER",FieldArgumentTableFunction.COPYFILTER);
   BuiltInFunction.FieldArgumentFunctions.Add("FIELDACTIVE",FieldArgumentTableFunction.FIELDACTIVE);
   BuiltInFunction.FieldArgumentFunctions.Add("FIELDCAPTION",FieldArgumentTableFunction.FIELDCAPTION);
   BuiltInFunction.FieldArgumentFunctions.Add("FIELDERROR",FieldArgumentTableFunction.FIELDERROR);
   BuiltInFunction.FieldArgumentFunctions.Add("FIELDNAME",FieldArgumentTableFunction.FIELDNAME);
   BuiltInFunction.FieldArgumentFunctions.Add("FIELDNO",FieldArgumentTableFunction.FIELDNO);
   BuiltInFunction.FieldArgumentFunctions.Add("GETASCENDING",FieldArgumentTableFunction.GETASCENDING);
   BuiltInFunction.FieldArgumentFunctions.Add("GETFILTER",FieldArgumentTableFunction.GETFILTER);
   BuiltInFunction.FieldArgumentFunctions.Add("GETRANGEMAX",FieldArgumentTableFunction.GETRANGEMAX);
   BuiltInFunction.FieldArgumentFunctions.Add("GETRANGEMIN",FieldArgumentTableFunction.GETRANGEMIN);
   BuiltInFunction.FieldArgumentFunctions.Add("MODIFYALL",FieldArgumentTableFunction.MODIFYALL);
   BuiltInFunction.FieldArgumentFunctions.Add("RELATION",FieldArgumentTableFunction.RELATION);
   BuiltInFunction.FieldArgumentFunctions.Add("SETASCENDING",FieldArgumentTableFunction.SETASCENDING);
   BuiltInFunction.FieldArgumentFunctions.Add("SETAUTOCALCFIELDS",FieldArgumentTableFunction.SETAUTOCALCFIELDS);
   BuiltInFunction.FieldArgumentFunctions.Add("SETCURRENTKEY",FieldArgumentTableFunction.SETCURRENTKEY);
   BuiltInFunction.FieldArgumentFunctions.Add("SETFILTER",FieldArgumentTableFunction.SETFILTER);
   BuiltInFunction.FieldArgumentFunctions.Add("SETRANGE",FieldArgumentTableFunction.SETRANGE);
   BuiltInFunction.FieldArgumentFunctions.Add("TESTFIELD",FieldArgumentTableFunction.TESTFIELD);
   BuiltInFunction.FieldArgumentFunctions.Add("VALIDATE",FieldArgumentTableFunction.VALIDATE);
   // With OrdinalIgnoreCase, looking up "setrange" finds the SETRANGE entry.
   FunctionTable=BuiltInFunction.FieldArgumentFunctions.ToFrozenDictionary(System.StringComparer.OrdinalIgnoreCase);
  }
  /// <summary>
  /// Returns false for the eight names tested, compared ignoring case, and true for every other
  /// data type. It holds no state, so the single Instance is shared.
  /// </summary>
  internal sealed class NonTestDataTypeFilter:FSharpFunc<ALDataType,bool>
  {[DebuggerNonUserCode]internal NonTestDataTypeFilter(){}
   internal static readonly NonTestDataTypeFilter Instance=new NonTestDataTypeFilter();
   public override bool Invoke(ALDataType dt)
   {string typeName;
    typeName=dt.dataTypeName;
    if(!(string.Equals("RequestPage",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("String",typeName,System.StringComparison.OrdinalIgnoreCase)
    ||string.Equals("TestAction",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("TestField",typeName,System.StringComparison.OrdinalIgnoreCase)
    ||string.Equals("TestFilter",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("TestPart",typeName,System.StringComparison.OrdinalIgnoreCase)
    ||string.Equals("TestPage",typeName,System.StringComparison.OrdinalIgnoreCase)||string.Equals("TestRequestPage",typeName,System.StringComparison.OrdinalIgnoreCase)))
    return true;
    return false;
   }
  }
  /// <summary>
  /// Holds an ALDataType and produces its TypeDefinition only when invoked, calling
  /// TypeDefinitionOfDataType with the type's name each time.
  /// </summary>
  internal sealed class DataTypeDefinitionFactory:FSharpFunc<Unit,TypeDefinition>
  {public ALDataType alDataType;
   [DebuggerNonUserCode]internal DataTypeDefinitionFactory(ALDataType alDataType){this.alDataType=alDataType;}
   public override TypeDefinition Invoke(Unit unitVar)
   {return TypeDefinitionOfDataType(alDataType.dataTypeName);
   }
  }
  internal sealed partial class BuiltInFunctionIndexFactory:FSharpFunc<Unit,BuiltInFunctionIndex>
  {[DebuggerNonUserCode]internal BuiltInFunctionIndexFactory(){}
   /// <summary>
   /// Stateless shared instance that the static constructor passes to LazyExtensions.Create.
   /// </summary>
   internal static readonly BuiltInFunctionIndexFactory Instance=new BuiltInFunctionIndexFactory();
  }
  /// <summary>
  /// Yields each definition of every array in map.Values, in the order of Values and then of each
  /// array. pc tracks the state: 0 not started, 1 between arrays, 2 inner enumerator just opened, 3
  /// inside an array, 4 finished. For example, {A:[a1,a2], B:[]} yields a1 and a2, skips B's empty
  /// array, then ends.
  /// </summary>
  internal sealed class FlattenedDefinitionSequence:GeneratedSequenceBase<BuiltInFunctionDefinition>
  {public FlattenedDefinitionSequence(System.Collections.Frozen.FrozenDictionary<string,ImmutableArray<BuiltInFunctionDefinition>>map,IEnumerator<ImmutableArray<BuiltInFunctionDefinition>>_enum,
   IEnumerator<BuiltInFunctionDefinition>enum0,int pc,BuiltInFunctionDefinition current)
   {this.map=map;
    this._enum=_enum;
    this.enum0=enum0;
    this.pc=pc;
    this.current=current;
   }
   public System.Collections.Frozen.FrozenDictionary<string,ImmutableArray<BuiltInFunctionDefinition>>map;
   public IEnumerator<ImmutableArray<BuiltInFunctionDefinition>>_enum;
   public IEnumerator<BuiltInFunctionDefinition>enum0;
   public int pc;
   public BuiltInFunctionDefinition current;
   /// <summary>
   /// Returns 1 when current holds a new item and 0 when the sequence is finished.
   /// </summary>
   public override int GenerateNext(ref IEnumerable<BuiltInFunctionDefinition>next)
   {switch(pc)
    {case 1:
      FinishOuter();
      return 0;
     case 2:
      FinishInner();
      break;
     case 3:
      // Resuming inside an array yields its next item; once the array is exhausted, control falls
      // through to the loop to continue with the next array.
      if(enum0.MoveNext())
      {current=enum0.Current;
       return 1;
      }
      FinishInner();
      break;
     case 4:
      current=null;
      return 0;
     default:
      // On the first call only, the outer enumerator over the arrays is opened.
      _enum=((IEnumerable<ImmutableArray<BuiltInFunctionDefinition>>)map.Values).GetEnumerator();
      pc=1;
      break;
    }
    while(_enum.MoveNext())
    {ImmutableArray<BuiltInFunctionDefinition>args;
     args=_enum.Current;
     enum0=((IEnumerable<BuiltInFunctionDefinition>)args).GetEnumerator();
     pc=2;
     // An empty array yields nothing: FinishInner disposes its enumerator and the loop moves on to
     // the next array.
     if(enum0.MoveNext())
     {BuiltInFunctionDefinition c;
      c=enum0.Current;
      pc=3;
      current=c;
      return 1;
     }
     FinishInner();
    }
    FinishOuter();
    return 0;
   }
   /// <summary>
   /// Returns to state 1 so the next call continues with the following array.
   /// </summary>
   void FinishInner()
   {pc=1;
    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<BuiltInFunctionDefinition>>(enum0);
    enum0=null;
   }
   /// <summary>
   /// State 4 is terminal, and clearing current makes LastGenerated null after the end.
   /// </summary>
   void FinishOuter()
   {pc=4;
    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ImmutableArray<BuiltInFunctionDefinition>>>(_enum);
    _enum=null;
    current=null;
   }
   /// <summary>
   /// Disposes whatever is open for the current state, the inner enumerator before the outer one.
   /// pc is updated before each Dispose, so a throwing Dispose still moves the state toward 4 and
   /// the loop ends. The last exception caught is rethrown after both enumerators are handled.
   /// </summary>
   public override void Close()
   {Exception a;
    a=null;
    while(pc!=4)
    {try
     {if(pc==2||pc==3)
      {pc=1;
       LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<BuiltInFunctionDefinition>>(enum0);
      }
      if(pc==1)
      {pc=4;
       LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ImmutableArray<BuiltInFunctionDefinition>>>(_enum);
      }
      pc=4;
      current=null;
     }
     catch(Exception e){a=e;}
    }
    if(a!=null)throw a;
   }
   /// <summary>
   /// True in states 1 to 3, when enumerators may be open; false before starting and after
   /// finishing.
   /// </summary>
   public override bool CheckClose
   {get
    {switch(pc)
     {case 0:
      case 4:
       return false;
      case 1:
       return true;
      case 2:
       return true;
      case 3:
       break;
     }
     return true;
    }
   }
   [DebuggerNonUserCode]public override BuiltInFunctionDefinition LastGenerated
   {get{return current;}
   }
   /// <summary>
   /// Each call returns a new instance in state 0 that shares the same map, so separate
   /// enumerations do not disturb each other.
   /// </summary>
   [DebuggerNonUserCode]public override IEnumerator<BuiltInFunctionDefinition>GetFreshEnumerator()
   {System.Collections.Frozen.FrozenDictionary<string,ImmutableArray<BuiltInFunctionDefinition>>map;
    IEnumerator<ImmutableArray<BuiltInFunctionDefinition>>outerEnumerator;
    IEnumerator<BuiltInFunctionDefinition>innerEnumerator;
    int pc;
    BuiltInFunctionDefinition current;
    map=this.map;
    outerEnumerator=null;
    innerEnumerator=null;
    pc=0;
    current=null;
    return new FlattenedDefinitionSequence(map,outerEnumerator,innerEnumerator,pc,current);
   }
  }
  internal sealed class FunctionNameSelector:FSharpFunc<BuiltInFunctionDefinition,string>
  {internal static readonly FunctionNameSelector Instance=new FunctionNameSelector();
   [DebuggerNonUserCode]internal FunctionNameSelector(){}
   public override string Invoke(BuiltInFunctionDefinition fd)
   {return fd.name;
   }
  }
  internal static class TypeIdSelector{internal static TypeId Invoke(KeyValuePair<TypeId,IMultiMap<string,BuiltInFunctionDefinition>>kv)
   {return kv.Key;
   }
  }
  /// <summary>
  /// Converts a type's name multimap into a frozen table of name to definitions.
  /// </summary>
  internal static class MethodTableSelector
  {internal static FrozenDictionary<string,ImmutableArray<BuiltInFunctionDefinition>>Invoke(KeyValuePair<TypeId,IMultiMap<string,BuiltInFunctionDefinition>>kv)
   {return kv.Value.ToBlockFrozenDictionary();
   }
  }
  internal static class NameKeySelector
  {internal static string Invoke(KeyValuePair<string,IMultiMap<string,BuiltInFunctionDefinition>>kv)
   {return kv.Key;
   }
  }
  /// <summary>
  /// Same conversion as MethodTableSelector, for groupings keyed by type name instead of TypeId.
  /// </summary>
  internal static class NameMethodTableSelector
  {internal static FrozenDictionary<string,ImmutableArray<BuiltInFunctionDefinition>>Invoke(KeyValuePair<string,IMultiMap<string,BuiltInFunctionDefinition>>kv)
   {return kv.Value.ToBlockFrozenDictionary();
   }
  }
 }
 /// <summary>
 /// FIND, FINDFIRST, FINDLAST and FINDSET give Read; MODIFY and MODIFYALL give Modify; DELETE and
 /// DELETEALL give Delete, all compared ignoring case. Any other name, including null, returns
 /// null, which is None. For example, "findSet" gives Some(Read), while "INSERT" gives None. The
 /// Unit argument is not read.
 /// </summary>
 static class RecordOperationCatalog
 {internal static FSharpOption<Rimd>FindRecordOperation(string matchValue,Unit unitVar)
  {if(string.Equals("FIND",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Read);
   if(string.Equals("FINDFIRST",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Read);
   if(string.Equals("FINDLAST",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Read);
   if(string.Equals("FINDSET",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Read);
   if(string.Equals("MODIFY",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Modify);
   if(string.Equals("MODIFYALL",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Modify);
   if(string.Equals("DELETE",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Delete);
   if(string.Equals("DELETEALL",matchValue,StringComparison.OrdinalIgnoreCase))return FSharpOption<Rimd>.Some(Rimd.Delete);
   return null;
  }
 }
}
