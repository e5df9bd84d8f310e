/*
 * Supplies ordering and hashing for ALMethod and ALDataType records. Each compare function checks
 * fields one after another and returns the first nonzero result. Strings are compared ordinally
 * and the F# lists and option structurally, so the order is lexicographic over the fields. The
 * plain variants use F#'s generic comparer for nested values, while the WithComparer variants pass
 * the caller's comparer down into the lists and option. The hash functions fold the fields into
 * one int with a shift-and-add mix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Microsoft.FSharp.Collections;

namespace Vallavan.Syntax.StartupCode {
  static internal class AlStructuralComparers {
    /// <summary>
    /// Keys are checked in this order: uriText, descriptionText, syntaxText, parameterList, then
    /// returnValueOption. methodName and signatureText are not read. For example, two methods with
    /// equal uris but descriptions "a" and "b" get a negative result from the description step.
    /// </summary>
    internal static int CompareMethods(ALMethod @this, ALMethod obj, Unit unitVar) {
      int i;
      IComparer gcomparer = LanguagePrimitives.GenericComparer;
      // CompareOrdinal sorts a null string before any non-null one and treats two nulls as equal,
      // so missing text needs no guard.
      i = string.CompareOrdinal(@this.uriText, obj.uriText);
      if (i < 0)
      {
        return i;
      }
      if (i > 0)
      {
        return i;
      }
      gcomparer = LanguagePrimitives.GenericComparer;
      int n = string.CompareOrdinal(@this.descriptionText, obj.descriptionText);
      if (n < 0)
      {
        return n;
      }
      if (n > 0)
      {
        return n;
      }
      gcomparer = LanguagePrimitives.GenericComparer;
      int n1 = string.CompareOrdinal(@this.syntaxText, obj.syntaxText);
      if (n1 < 0)
      {
        return n1;
      }
      if (n1 > 0)
      {
        return n1;
      }
      gcomparer = LanguagePrimitives.GenericComparer;
      int i1;
      FSharpList<ALParameter> aLParameters = @this.parameterList;
      FSharpList<ALParameter> FSharpLists = obj.parameterList;
      // List comparison runs element by element with gcomparer, which reaches the ALParameter
      // values. When one list is a prefix of the other, the shorter one sorts first.
      i1 = aLParameters.CompareTo(FSharpLists, gcomparer);
      if (i1 < 0)
      {
        return i1;
      }
      if (i1 > 0)
      {
        return i1;
      }
      // The last key decides the result directly, and under F# generic comparison None sorts
      // before any Some.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ALReturnValue>>(LanguagePrimitives.GenericComparer, @this.returnValueOption, obj.returnValueOption);
    }

    /// <summary>
    /// Uses the same key order as CompareMethods, but comp is used for the parameter list and
    /// return value, so a caller's comparer affects nested values while the strings stay ordinal.
    /// </summary>
    internal static int CompareMethodsWithComparer(IComparer comp, ALMethod @this, ALMethod objTemp, Unit unitVar) {
      int i = string.CompareOrdinal(@this.uriText, objTemp.uriText);
      if (i < 0)
      {
        return i;
      }
      if (i > 0)
      {
        return i;
      }
      int n = string.CompareOrdinal(@this.descriptionText, objTemp.descriptionText);
      if (n < 0)
      {
        return n;
      }
      if (n > 0)
      {
        return n;
      }
      int n1 = string.CompareOrdinal(@this.syntaxText, objTemp.syntaxText);
      if (n1 < 0)
      {
        return n1;
      }
      if (n1 > 0)
      {
        return n1;
      }
      int i1;
      FSharpList<ALParameter> aLParameters = @this.parameterList;
      FSharpList<ALParameter> FSharpLists = objTemp.parameterList;
      i1 = aLParameters.CompareTo(FSharpLists, comp);
      if (i1 < 0)
      {
        return i1;
      }
      if (i1 > 0)
      {
        return i1;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ALReturnValue>>(comp, @this.returnValueOption, objTemp.returnValueOption);
    }

    /// <summary>
    /// Fields are mixed in the reverse of the order ParseALMethod passes them to the constructor:
    /// return value first, method name last. Each step computes n = C + (h + ((n &lt;&lt; 6) + (n
    /// &gt;&gt; 2))) with the same constant C, so starting from n = 0 the first step is just C + h.
    /// </summary>
    internal static int GetMethodHashCode(IEqualityComparer comp, ALMethod @this, Unit unitVar) {
      int n = 0;
      n = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ALReturnValue>>(comp, @this.returnValueOption) + ((n << 6) + (n >> 2)));
      n = -1640531527 + (@this.parameterList.GetHashCode(comp) + ((n << 6) + (n >> 2)));
      int i = -1640531527;
      string syntax = @this.syntaxText;
      int tags;
      // A null string contributes 0 instead of throwing. Non-null strings use string.GetHashCode
      // rather than comp, and on .NET Core that value differs between process runs, so the
      // combined hash is not stable across runs.
      if (syntax == null)
      {
        tags = 0;
      }
      else
      {
        tags = syntax.GetHashCode();
      }
      n = i + (tags + ((n << 6) + (n >> 2)));
      int i1 = -1640531527;
      string description = @this.descriptionText;
      int tags1;
      if (description == null)
      {
        tags1 = 0;
      }
      else
      {
        tags1 = description.GetHashCode();
      }
      n = i1 + (tags1 + ((n << 6) + (n >> 2)));
      int i2 = -1640531527;
      string uri = @this.uriText;
      int tags2;
      if (uri == null)
      {
        tags2 = 0;
      }
      else
      {
        tags2 = uri.GetHashCode();
      }
      n = i2 + (tags2 + ((n << 6) + (n >> 2)));
      int i3 = -1640531527;
      string signature = @this.signatureText;
      int tags3;
      if (signature == null)
      {
        tags3 = 0;
      }
      else
      {
        tags3 = signature.GetHashCode();
      }
      n = i3 + (tags3 + ((n << 6) + (n >> 2)));
      int i4 = -1640531527;
      string name = @this.methodName;
      int tags4;
      if (name == null)
      {
        tags4 = 0;
      }
      else
      {
        tags4 = name.GetHashCode();
      }
      n = i4 + (tags4 + ((n << 6) + (n >> 2)));
      return n;
    }

    /// <summary>
    /// A nonzero n from the caller is returned at once; zero falls through to
    /// compare by description, ignoring the uri.
    /// </summary>
    internal static int CompareDataTypes(ALDataType @this, ALDataType obj, int n, Unit unitVar) {
      if (n != 0)
      {
        return n;
      }
      int n1;
      IComparer gcomparer = LanguagePrimitives.GenericComparer;
      // After description come memberList, staticMethodList and instanceMethodList, each compared
      // structurally with the generic comparer. dataTypeName is never read.
      n1 = string.CompareOrdinal(@this.dataTypeDescription, obj.dataTypeDescription);
      if (n1 < 0)
      {
        return n1;
      }
      if (n1 > 0)
      {
        return n1;
      }
      gcomparer = LanguagePrimitives.GenericComparer;
      int memberOrder;
      FSharpList<ALMember> aLMembers = @this.memberList;
      FSharpList<ALMember> aLMembers1 = obj.memberList;
      memberOrder = aLMembers.CompareTo(aLMembers1, gcomparer);
      if (memberOrder < 0)
      {
        return memberOrder;
      }
      if (memberOrder > 0)
      {
        return memberOrder;
      }
      gcomparer = LanguagePrimitives.GenericComparer;
      int n2;
      FSharpList<ALMethod> aLMethods = @this.staticMethodList;
      FSharpList<ALMethod> FSharpLists = obj.staticMethodList;
      n2 = aLMethods.CompareTo(FSharpLists, gcomparer);
      if (n2 < 0)
      {
        return n2;
      }
      if (n2 > 0)
      {
        return n2;
      }
      gcomparer = LanguagePrimitives.GenericComparer;
      aLMethods = @this.instanceMethodList;
      FSharpLists = obj.instanceMethodList;
      // The instance-method comparison is returned as is, so it settles ties that survive every
      // earlier key, and it gives zero for full equality.
      return aLMethods.CompareTo(FSharpLists, gcomparer);
    }

    /// <summary>
    /// Computes the uri step itself, then follows the same key order as CompareDataTypes, with comp
    /// passed into the three list comparisons.
    /// </summary>
    internal static int CompareDataTypesWithComparer(IComparer comp, ALDataType @this, ALDataType objTemp, Unit unitVar) {
      int i = string.CompareOrdinal(@this.dataTypeUri, objTemp.dataTypeUri);
      if (i < 0)
      {
        return i;
      }
      if (i > 0)
      {
        return i;
      }
      int n = string.CompareOrdinal(@this.dataTypeDescription, objTemp.dataTypeDescription);
      if (n < 0)
      {
        return n;
      }
      if (n > 0)
      {
        return n;
      }
      int memberOrder;
      FSharpList<ALMember> aLMembers = @this.memberList;
      FSharpList<ALMember> aLMembers1 = objTemp.memberList;
      memberOrder = aLMembers.CompareTo(aLMembers1, comp);
      if (memberOrder < 0)
      {
        return memberOrder;
      }
      if (memberOrder > 0)
      {
        return memberOrder;
      }
      int n1;
      FSharpList<ALMethod> aLMethods = @this.staticMethodList;
      FSharpList<ALMethod> FSharpLists = objTemp.staticMethodList;
      n1 = aLMethods.CompareTo(FSharpLists, comp);
      if (n1 < 0)
      {
        return n1;
      }
      if (n1 > 0)
      {
        return n1;
      }
      aLMethods = @this.instanceMethodList;
      FSharpLists = objTemp.instanceMethodList;
      return aLMethods.CompareTo(FSharpLists, comp);
    }

    /// <summary>
    /// Folds instance methods, static methods, members, description, uri and name in that order,
    /// using the same mix as GetMethodHashCode. List hashes use comp, and strings use their own
    /// hash with null counted as 0.
    /// </summary>
    internal static int GetDataTypeHashCode(IEqualityComparer comp, ALDataType @this, Unit unitVar) {
      int n = 0;
      n = -1640531527 + (@this.instanceMethodList.GetHashCode(comp) + ((n << 6) + (n >> 2)));
      n = -1640531527 + (@this.staticMethodList.GetHashCode(comp) + ((n << 6) + (n >> 2)));
      n = -1640531527 + (@this.memberList.GetHashCode(comp) + ((n << 6) + (n >> 2)));
      int i = -1640531527;
      string description = @this.dataTypeDescription;
      int tags;
      if (description == null)
      {
        tags = 0;
      }
      else
      {
        tags = description.GetHashCode();
      }
      n = i + (tags + ((n << 6) + (n >> 2)));
      int i1 = -1640531527;
      string uri = @this.dataTypeUri;
      int tags1;
      if (uri == null)
      {
        tags1 = 0;
      }
      else
      {
        tags1 = uri.GetHashCode();
      }
      n = i1 + (tags1 + ((n << 6) + (n >> 2)));
      int i2 = -1640531527;
      string name = @this.dataTypeName;
      int tags2;
      if (name == null)
      {
        tags2 = 0;
      }
      else
      {
        tags2 = name.GetHashCode();
      }
      n = i2 + (tags2 + ((n << 6) + (n >> 2)));
      return n;
    }
  }
}
