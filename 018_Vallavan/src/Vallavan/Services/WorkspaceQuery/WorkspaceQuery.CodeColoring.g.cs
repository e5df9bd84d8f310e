using System.CodeDom.Compiler;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Quotations;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;

namespace Vallavan.Services.WorkspaceQuery
{
public static partial class CodeColoring
{
  public abstract partial class CodeToken
  {

    public partial class NumericLiteral : CodeToken
    {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal NumericLiteral(Position item) : base(17)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(DateTimeLiteralCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class DateTimeLiteral : CodeToken
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Position item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal DateTimeLiteral(Position item) : base(18)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(BooleanLiteralCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class BooleanLiteral : CodeToken
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Position item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal BooleanLiteral(Position item) : base(19)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(TextLiteralCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class TextLiteral : CodeToken
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Position item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal TextLiteral(Position item) : base(20)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(BlanksCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class Blanks : CodeToken
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Position item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal Blanks(Position item) : base(21)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CommentCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class Comment : CodeToken
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Position item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal Comment(Position item) : base(22)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(NewlineCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class Newline : CodeToken
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Position item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      internal Newline(Position item) : base(23)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => item; }
    }

    [SpecialName]
    internal class KeywordFieldsView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Keyword _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public KeywordFieldsView(Keyword obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public Position Item { [DebuggerNonUserCode] get => (_obj).item; }
    }

    [SpecialName]
    internal class IdentifierFieldsView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Identifier _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public IdentifierFieldsView(Identifier obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.Identifier Item2 { [DebuggerNonUserCode] get => (_obj).item2; }

      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item3 { [DebuggerNonUserCode] get => (_obj).item3; }
    }

    [SpecialName]
    internal class SetCurrentKeyFieldsView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CodeToken.SetCurrentKey _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public SetCurrentKeyFieldsView(CodeToken.SetCurrentKey obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.Identifier Item2 { [DebuggerNonUserCode] get => (_obj).item2; }

      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item3 { [DebuggerNonUserCode] get => (_obj).item3; }

      [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item4 { [DebuggerNonUserCode] get => (_obj).item4; }
    }

    [SpecialName]
    internal class TransferFieldsView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CodeToken.TransferFields _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public TransferFieldsView(CodeToken.TransferFields obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.Identifier Item2 { [DebuggerNonUserCode] get => (_obj).item2; }

      [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item3 { [DebuggerNonUserCode] get => (_obj).item3; }

      [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
      [DebuggerNonUserCode]
      public FSharpOption<Vallavan.Syntax.ObjectReference> Item4 { [DebuggerNonUserCode] get => (_obj).item4; }
    }

    [SpecialName]
    internal class ClearRecordDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CodeToken.ClearRecord _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public ClearRecordDebugView(CodeToken.ClearRecord obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.Identifier Item2 { [DebuggerNonUserCode] get => (_obj).item2; }

      [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item3 { [DebuggerNonUserCode] get => (_obj).item3; }
    }

    [SpecialName]
    internal class TableTriggerDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CodeToken.TableTrigger _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public TableTriggerDebugView(CodeToken.TableTrigger obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.Identifier Item2 { [DebuggerNonUserCode] get => (_obj).item2; }

      [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item3 { [DebuggerNonUserCode] get => (_obj).item3; }

      [CompilationMapping(SourceConstructFlags.Field, 5, 3)]
      [DebuggerNonUserCode]
      public Semantics.SemanticAnalysis.DeclarationReference Item4 { [DebuggerNonUserCode] get => (_obj).item4; }
    }

    [SpecialName]
    internal class ObjectReferenceDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CodeToken.ObjectReference _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public ObjectReferenceDebugView(CodeToken.ObjectReference obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.ObjectReference Item2 { [DebuggerNonUserCode] get => (_obj).item2; }

      [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
      [DebuggerNonUserCode]
      public FSharpValueOption<Semantics.SemanticAnalysis.DeclarationReference> Item3 { [DebuggerNonUserCode] get => (_obj).item3; }
    }

    [SpecialName]
    internal partial class ObjectNameCase
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CodeToken.ObjectName _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
      public ObjectNameCase(CodeToken.ObjectName obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
      [DebuggerNonUserCode]
      public Position Item1 { [DebuggerNonUserCode] get => (_obj).item1; }

      [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
      [DebuggerNonUserCode]
      public Vallavan.Syntax.Identifier Item2 { [DebuggerNonUserCode] get => (_obj).item2; }
    }
  }
}
}
