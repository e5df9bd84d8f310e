/*
 * For one generic search-result union with type parameter c, this code supplies the case tests for
 * tags 31 to 39 and the static factories that put a node of each of those kinds into its case
 * subclass. It also supplies the Tag accessor, a debugger display string and structural hashing.
 * Each Is… property compares Tag with a fixed number, and each factory carries a
 * CompilationMapping attribute with that same number. GetHashCode(IEqualityComparer) switches on
 * Tag, casts to the matching case subclass, hashes that case's item with the given comparer and
 * mixes the tag in. The parameterless GetHashCode passes the F# generic equality comparer into
 * that method.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class ObjectIndexSearchResult<c> : IEquatable<ObjectIndexSearchResult<c>>, IStructuralEquatable
  {
    /// <summary>
    /// True when Tag is 31, the number on NewReportColumnIndex's CompilationMapping attribute. Like
    /// the other case tests here, it is hidden from the debugger's member list.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsReportColumnIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 31;
      }
    }

    /// <summary>
    /// True when Tag is 32, the number paired with NewQueryDataItemIndex. Check it before casting
    /// to the QueryDataItemIndex case to reach its node.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQueryDataItemIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 32;
      }
    }

    /// <summary>
    /// True when Tag is 33, the number paired with NewQueryColumnIndex. It does not look at the
    /// wrapped node, only at the case number.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQueryColumnIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 33;
      }
    }

    /// <summary>
    /// True when Tag is 34, the number paired with NewQueryFilterIndex and with case 34 of the hash
    /// switch.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQueryFilterIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 34;
      }
    }

    /// <summary>
    /// True when Tag is 35, the first of the five XmlPort case numbers, which run in sequence up to
    /// 39.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsXmlPortTableElementIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 35;
      }
    }

    /// <summary>
    /// True when Tag is 36, the number paired with NewXmlPortTextElementIndex.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsXmlPortTextElementIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 36;
      }
    }

    /// <summary>
    /// True when Tag is 37, the number paired with NewXmlPortFieldElementIndex.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsXmlPortFieldElementIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 37;
      }
    }

    /// <summary>
    /// True when Tag is 38, the highest number that has its own explicit case in the hash switch.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsXmlPortTextAttributeIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 38;
      }
    }

    /// <summary>
    /// True when Tag is 39. This is the case the hash switch reaches through its default branch
    /// rather than a numbered case.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsXmlPortFieldAttributeIndex
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.Tag == 39;
      }
    }

    /// <summary>
    /// Wraps a report column node in the ReportColumnIndex case and returns it as the base union
    /// type. Callers then hold the common type and branch on Tag or the Is… tests. The item is
    /// passed through with no check of its own here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewReportColumnIndex(ReportColumnIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.ReportColumnIndex(item);
    }

    /// <summary>
    /// Wraps a query data item node in the QueryDataItemIndex case, mapped to case number 32, and
    /// returns it as the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewQueryDataItemIndex(QueryDataItemIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.QueryDataItemIndex(item);
    }

    /// <summary>
    /// Wraps a query column node in the QueryColumnIndex case, mapped to case number 33, and
    /// returns it as the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewQueryColumnIndex(QueryColumnIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.QueryColumnIndex(item);
    }

    /// <summary>
    /// Wraps a query filter node in the QueryFilterIndex case, mapped to case number 34, and
    /// returns it as the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewQueryFilterIndex(QueryFilterIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.QueryFilterIndex(item);
    }

    /// <summary>
    /// Wraps an XmlPort table element node in its case, mapped to case number 35, and returns it as
    /// the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewXmlPortTableElementIndex(XmlPortTableElementIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.XmlPortTableElementIndex(item);
    }

    /// <summary>
    /// Wraps an XmlPort text element node in its case, mapped to case number 36, and returns it as
    /// the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewXmlPortTextElementIndex(XmlPortTextElementIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.XmlPortTextElementIndex(item);
    }

    /// <summary>
    /// Wraps an XmlPort field element node in its case, mapped to case number 37, and returns it as
    /// the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewXmlPortFieldElementIndex(XmlPortFieldElementIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.XmlPortFieldElementIndex(item);
    }

    /// <summary>
    /// Wraps an XmlPort text attribute node in its case, mapped to case number 38, and returns it
    /// as the base type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewXmlPortTextAttributeIndex(XmlPortTextAttributeIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex(item);
    }

    /// <summary>
    /// Wraps an XmlPort field attribute node in its case, mapped to case number 39, and returns it
    /// as the base type. GetHashCode handles this case in its default branch.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
    [DebuggerNonUserCode()]
    public static ObjectIndexSearchResult<c> NewXmlPortFieldAttributeIndex(XmlPortFieldAttributeIndexNode<c> item)
    {
      return new ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex(item);
    }

    /// <summary>
    /// Case number of this value, read from the _tag field. The Is… tests and the hash switch both
    /// branch on it. In the switch below the numbers run from 0 for ProcedureIndex up to 39 for
    /// XmlPortFieldAttributeIndex.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public int Tag
    {
      [DebuggerNonUserCode()]
      get
      {
        return this._tag;
      }
    }

    /// <summary>
    /// Backs the class's DebuggerDisplay attribute. It builds an F# format function from the
    /// "%+0.8A" pattern, applies it to this value and returns the resulting text. The attribute's
    /// nq specifier shows that text without quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode()]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectIndexSearchResult<c>, string>>(new PrintfFormat<FSharpFunc<ObjectIndexSearchResult<c>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Hashes by case. It reads Tag, casts to the matching subclass and hashes that case's item
    /// with comp. It then adds (tag &lt;&lt; 6) + (tag &gt;&gt; 2) and the constant -1640531527.
    /// The tag term keeps two values of different cases apart even when their items hash alike. For
    /// example, with tag 31 the term is 1984 + 7 = 1991, but with tag 32 it is 2048 + 8 = 2056.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      ObjectIndexSearchResult<c> objectIndexSearchResult = this;
      // A null reference hashes to 0, so the casts below are only reached with a non-null value.
      if (objectIndexSearchResult == null)
        return 0;
      // Tags 0 through 38 each have an explicit case. Any other Tag value falls to the default
      // branch, which handles it as case 39.
      switch (objectIndexSearchResult.Tag)
      {
        // For case 0 the tag term is (0 << 6) + (0 >> 2) = 0, so the result is just the constant
        // plus the item's hash.
        case 0:
          ObjectIndexSearchResult<c>.ProcedureIndex procedureIndex = (ObjectIndexSearchResult<c>.ProcedureIndex) objectIndexSearchResult;
          int hashSeed1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ProcedureIndexNode<c>>(comp, procedureIndex.item) + ((0 << 6) + (0 >> 2)));
          return hashSeed1;
        case 1:
          ObjectIndexSearchResult<c>.EventIndex eventIndex = (ObjectIndexSearchResult<c>.EventIndex) objectIndexSearchResult;
          int hashSeed2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EventIndexNode<c>>(comp, eventIndex.item) + ((1 << 6) + (1 >> 2)));
          return hashSeed2;
        case 2:
          ObjectIndexSearchResult<c>.AnnotationIndex annotationIndex = (ObjectIndexSearchResult<c>.AnnotationIndex) objectIndexSearchResult;
          int hashSeed3 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AnnotationIndexNode<c>>(comp, annotationIndex.item) + ((2 << 6) + (2 >> 2)));
          return hashSeed3;
        case 3:
          ObjectIndexSearchResult<c>.TypeDefinitionIndex typeDefinitionIndex = (ObjectIndexSearchResult<c>.TypeDefinitionIndex) objectIndexSearchResult;
          int hashSeed4 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TypeDefinitionIndexNode<c>>(comp, typeDefinitionIndex.item) + ((3 << 6) + (3 >> 2)));
          return hashSeed4;
        case 4:
          ObjectIndexSearchResult<c>.ReturnTypeIndex returnTypeIndex = (ObjectIndexSearchResult<c>.ReturnTypeIndex) objectIndexSearchResult;
          int hashSeed5 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReturnTypeIndexNode<c>>(comp, returnTypeIndex.item) + ((4 << 6) + (4 >> 2)));
          return hashSeed5;
        case 5:
          ObjectIndexSearchResult<c>.VariableIndex variableIndex = (ObjectIndexSearchResult<c>.VariableIndex) objectIndexSearchResult;
          int hashSeed6 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<VariableIndexNode<c>>(comp, variableIndex.item) + ((5 << 6) + (5 >> 2)));
          return hashSeed6;
        case 6:
          ObjectIndexSearchResult<c>.ParameterIndex parameterIndex = (ObjectIndexSearchResult<c>.ParameterIndex) objectIndexSearchResult;
          // For case 6 the tag term is 384 + 1 = 385. The >> 2 part adds 1 for tags 4 to 7.
          int hashSeed7 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ParameterIndexNode<c>>(comp, parameterIndex.item) + ((6 << 6) + (6 >> 2)));
          return hashSeed7;
        case 7:
          ObjectIndexSearchResult<c>.PropertyIndex propertyIndex = (ObjectIndexSearchResult<c>.PropertyIndex) objectIndexSearchResult;
          int hashSeed8 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PropertyIndexNode<c>>(comp, propertyIndex.item) + ((7 << 6) + (7 >> 2)));
          return hashSeed8;
        case 8:
          ObjectIndexSearchResult<c>.ConditionIndex conditionIndex = (ObjectIndexSearchResult<c>.ConditionIndex) objectIndexSearchResult;
          int hashSeed9 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ConditionIndexNode<c>>(comp, conditionIndex.item) + ((8 << 6) + (8 >> 2)));
          return hashSeed9;
        case 9:
          ObjectIndexSearchResult<c>.TableRelationIndex tableRelationIndex = (ObjectIndexSearchResult<c>.TableRelationIndex) objectIndexSearchResult;
          int hashSeed10 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TableRelationIndexNode<c>>(comp, tableRelationIndex.item) + ((9 << 6) + (9 >> 2)));
          return hashSeed10;
        case 10:
          ObjectIndexSearchResult<c>.TriggerIndex triggerIndex = (ObjectIndexSearchResult<c>.TriggerIndex) objectIndexSearchResult;
          // Tags 10 and 11 share the same >> 2 part, 2, so only the << 6 part separates them: 640
          // + 2 = 642 versus 704 + 2 = 706.
          int hashSeed11 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TriggerIndexNode<c>>(comp, triggerIndex.item) + ((10 << 6) + (10 >> 2)));
          return hashSeed11;
        case 11:
          ObjectIndexSearchResult<c>.FieldIndex fieldIndex = (ObjectIndexSearchResult<c>.FieldIndex) objectIndexSearchResult;
          int hashSeed12 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FieldIndexNode<c>>(comp, fieldIndex.item) + ((11 << 6) + (11 >> 2)));
          return hashSeed12;
        case 12:
          ObjectIndexSearchResult<c>.FieldModificationIndex modificationIndex = (ObjectIndexSearchResult<c>.FieldModificationIndex) objectIndexSearchResult;
          int hashSeed13 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FieldModificationIndexNode<c>>(comp, modificationIndex.item) + ((12 << 6) + (12 >> 2)));
          return hashSeed13;
        case 13:
          ObjectIndexSearchResult<c>.FieldGroupIndex fieldGroupIndex = (ObjectIndexSearchResult<c>.FieldGroupIndex) objectIndexSearchResult;
          int hashSeed14 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FieldGroupIndexNode<c>>(comp, fieldGroupIndex.item) + ((13 << 6) + (13 >> 2)));
          return hashSeed14;
        case 14:
          ObjectIndexSearchResult<c>.FieldGroupModificationIndex groupModificationIndex = (ObjectIndexSearchResult<c>.FieldGroupModificationIndex) objectIndexSearchResult;
          int hashSeed15 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FieldGroupModificationIndexNode<c>>(comp, groupModificationIndex.item) + ((14 << 6) + (14 >> 2)));
          return hashSeed15;
        case 15:
          ObjectIndexSearchResult<c>.KeyIndex keyIndex = (ObjectIndexSearchResult<c>.KeyIndex) objectIndexSearchResult;
          int hashSeed16 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<KeyIndexNode<c>>(comp, keyIndex.item) + ((15 << 6) + (15 >> 2)));
          return hashSeed16;
        case 16:
          ObjectIndexSearchResult<c>.EnumValueIndex enumValueIndex = (ObjectIndexSearchResult<c>.EnumValueIndex) objectIndexSearchResult;
          int hashSeed17 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EnumValueIndexNode<c>>(comp, enumValueIndex.item) + ((16 << 6) + (16 >> 2)));
          return hashSeed17;
        case 17:
          ObjectIndexSearchResult<c>.DotNetAssemblyIndex assemblyIndex = (ObjectIndexSearchResult<c>.DotNetAssemblyIndex) objectIndexSearchResult;
          int hashSeed18 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DotNetAssemblyIndexNode<c>>(comp, assemblyIndex.item) + ((17 << 6) + (17 >> 2)));
          return hashSeed18;
        case 18:
          ObjectIndexSearchResult<c>.DotNetTypeIndex dotNetTypeIndex = (ObjectIndexSearchResult<c>.DotNetTypeIndex) objectIndexSearchResult;
          int hashSeed19 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DotNetTypeIndexNode<c>>(comp, dotNetTypeIndex.item) + ((18 << 6) + (18 >> 2)));
          return hashSeed19;
        case 19:
          ObjectIndexSearchResult<c>.PageControlIndex pageControlIndex = (ObjectIndexSearchResult<c>.PageControlIndex) objectIndexSearchResult;
          // Cases 19 to 22 and case 24 call the item's own GetHashCode(comp) instead of the
          // generic hash helper. The comparer is still passed down, and the tag term is mixed in
          // the same way; for tag 19 it is 1216 + 4 = 1220.
          int hashSeed20 = -1640531527 + (pageControlIndex.item.GetHashCode(comp) + ((19 << 6) + (19 >> 2)));
          return hashSeed20;
        case 20:
          ObjectIndexSearchResult<c>.PageControlChangeIndex controlChangeIndex = (ObjectIndexSearchResult<c>.PageControlChangeIndex) objectIndexSearchResult;
          int hashSeed21 = -1640531527 + (controlChangeIndex.item.GetHashCode(comp) + ((20 << 6) + (20 >> 2)));
          return hashSeed21;
        case 21:
          ObjectIndexSearchResult<c>.PageActionIndex pageActionIndex = (ObjectIndexSearchResult<c>.PageActionIndex) objectIndexSearchResult;
          int hashSeed22 = -1640531527 + (pageActionIndex.item.GetHashCode(comp) + ((21 << 6) + (21 >> 2)));
          return hashSeed22;
        case 22:
          ObjectIndexSearchResult<c>.PageActionChangeIndex actionChangeIndex = (ObjectIndexSearchResult<c>.PageActionChangeIndex) objectIndexSearchResult;
          int hashSeed23 = -1640531527 + (actionChangeIndex.item.GetHashCode(comp) + ((22 << 6) + (22 >> 2)));
          return hashSeed23;
        case 23:
          ObjectIndexSearchResult<c>.PageViewIndex pageViewIndex = (ObjectIndexSearchResult<c>.PageViewIndex) objectIndexSearchResult;
          // Case 23 goes back to the generic helper, even though the page-related cases on either
          // side call the item's GetHashCode(comp).
          int hashSeed24 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PageViewIndexNode<c>>(comp, pageViewIndex.item) + ((23 << 6) + (23 >> 2)));
          return hashSeed24;
        case 24:
          ObjectIndexSearchResult<c>.PageViewChangeIndex viewChangeIndex = (ObjectIndexSearchResult<c>.PageViewChangeIndex) objectIndexSearchResult;
          int hashSeed25 = -1640531527 + (viewChangeIndex.item.GetHashCode(comp) + ((24 << 6) + (24 >> 2)));
          return hashSeed25;
        case 25:
          ObjectIndexSearchResult<c>.RequestPageIndex requestPageIndex = (ObjectIndexSearchResult<c>.RequestPageIndex) objectIndexSearchResult;
          int hashSeed26 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RequestPageIndexNode<c>>(comp, requestPageIndex.item) + ((25 << 6) + (25 >> 2)));
          return hashSeed26;
        case 26:
          ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex extensionRequestPageIndex = (ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex) objectIndexSearchResult;
          int hashSeed27 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReportExtensionRequestPageIndexNode<c>>(comp, extensionRequestPageIndex.item) + ((26 << 6) + (26 >> 2)));
          return hashSeed27;
        case 27:
          ObjectIndexSearchResult<c>.ReportDataItemIndex dataItemIndex = (ObjectIndexSearchResult<c>.ReportDataItemIndex) objectIndexSearchResult;
          int hashSeed28 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReportDataItemIndexNode<c>>(comp, dataItemIndex.item) + ((27 << 6) + (27 >> 2)));
          return hashSeed28;
        case 28:
          ObjectIndexSearchResult<c>.ReportLayoutIndex reportLayoutIndex = (ObjectIndexSearchResult<c>.ReportLayoutIndex) objectIndexSearchResult;
          int hashSeed29 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReportLayoutIndexNode<c>>(comp, reportLayoutIndex.item) + ((28 << 6) + (28 >> 2)));
          return hashSeed29;
        case 29:
          ObjectIndexSearchResult<c>.ReportLabelIndex reportLabelIndex = (ObjectIndexSearchResult<c>.ReportLabelIndex) objectIndexSearchResult;
          int hashSeed30 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReportLabelIndexNode<c>>(comp, reportLabelIndex.item) + ((29 << 6) + (29 >> 2)));
          return hashSeed30;
        case 30:
          ObjectIndexSearchResult<c>.ReportChangeIndex reportChangeIndex = (ObjectIndexSearchResult<c>.ReportChangeIndex) objectIndexSearchResult;
          // Case 30 hands the item straight to comp.GetHashCode, so the comparer that was passed
          // in decides how a ReportChangeIndex item hashes. The tag term here is 1920 + 7 = 1927.
          int hashSeed31 = -1640531527 + (comp.GetHashCode(reportChangeIndex.item) + ((30 << 6) + (30 >> 2)));
          return hashSeed31;
        case 31:
          ObjectIndexSearchResult<c>.ReportColumnIndex reportColumnIndex = (ObjectIndexSearchResult<c>.ReportColumnIndex) objectIndexSearchResult;
          // First case covered by this part's Is… tests and factories. It uses the generic helper
          // with ReportColumnIndexNode as the type argument.
          int hashSeed32 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReportColumnIndexNode<c>>(comp, reportColumnIndex.item) + ((31 << 6) + (31 >> 2)));
          return hashSeed32;
        case 32:
          ObjectIndexSearchResult<c>.QueryDataItemIndex queryDataItemIndex = (ObjectIndexSearchResult<c>.QueryDataItemIndex) objectIndexSearchResult;
          int hashSeed33 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<QueryDataItemIndexNode<c>>(comp, queryDataItemIndex.item) + ((32 << 6) + (32 >> 2)));
          return hashSeed33;
        case 33:
          ObjectIndexSearchResult<c>.QueryColumnIndex queryColumnIndex = (ObjectIndexSearchResult<c>.QueryColumnIndex) objectIndexSearchResult;
          int hashSeed34 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<QueryColumnIndexNode<c>>(comp, queryColumnIndex.item) + ((33 << 6) + (33 >> 2)));
          return hashSeed34;
        case 34:
          ObjectIndexSearchResult<c>.QueryFilterIndex queryFilterIndex = (ObjectIndexSearchResult<c>.QueryFilterIndex) objectIndexSearchResult;
          int hashSeed35 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<QueryFilterIndexNode<c>>(comp, queryFilterIndex.item) + ((34 << 6) + (34 >> 2)));
          return hashSeed35;
        case 35:
          ObjectIndexSearchResult<c>.XmlPortTableElementIndex elementIndex = (ObjectIndexSearchResult<c>.XmlPortTableElementIndex) objectIndexSearchResult;
          // The XmlPort cases from 35 to 39 all use the generic helper. Their tag terms rise from
          // 2240 + 8 = 2248 at tag 35.
          int hashSeed36 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortTableElementIndexNode<c>>(comp, elementIndex.item) + ((35 << 6) + (35 >> 2)));
          return hashSeed36;
        case 36:
          ObjectIndexSearchResult<c>.XmlPortTextElementIndex textElementIndex = (ObjectIndexSearchResult<c>.XmlPortTextElementIndex) objectIndexSearchResult;
          int hashSeed37 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortTextElementIndexNode<c>>(comp, textElementIndex.item) + ((36 << 6) + (36 >> 2)));
          return hashSeed37;
        case 37:
          ObjectIndexSearchResult<c>.XmlPortFieldElementIndex fieldElementIndex = (ObjectIndexSearchResult<c>.XmlPortFieldElementIndex) objectIndexSearchResult;
          int hashSeed38 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortFieldElementIndexNode<c>>(comp, fieldElementIndex.item) + ((37 << 6) + (37 >> 2)));
          return hashSeed38;
        case 38:
          ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex attributeIndex = (ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex) objectIndexSearchResult;
          int hashSeed39 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortTextAttributeIndexNode<c>>(comp, attributeIndex.item) + ((38 << 6) + (38 >> 2)));
          return hashSeed39;
        default:
          // The default branch casts without testing Tag and treats whatever reaches it as the
          // XmlPortFieldAttributeIndex case. Its tag term is 2496 + 9 = 2505, the largest in the
          // switch.
          ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex fieldAttributeIndex = (ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex) objectIndexSearchResult;
          int hashSeed40 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortFieldAttributeIndexNode<c>>(comp, fieldAttributeIndex.item) + ((39 << 6) + (39 >> 2)));
          return hashSeed40;
      }
    }

    /// <summary>
    /// Passes LanguagePrimitives.GenericEqualityComparer as comp. Hashing a value on its own
    /// therefore gives the same number as calling GetHashCode(IEqualityComparer) with that
    /// comparer. It is sealed, so no case subclass can replace it.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
  }
}
