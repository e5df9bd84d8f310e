/*
 * Fold steps for a search over declaration syntax that returns the NodePath where an identifier
 * matches a local key, or ValueNone when nothing matches. Each step is an F# function object that
 * holds the key. Its Invoke first calls MatchLocalKey on the node's own identifier and context.
 * Only when that finds nothing does it fall back to results already folded from child nodes, in a
 * fixed order. Procedure and label steps are curried: a first Invoke stores its arguments in a
 * second object, and matching runs only when that object is invoked with the remaining arguments.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;
namespace Vallavan.Semantics
{
  public static partial class DeclarationReferenceExtensions
  {
    internal sealed partial class TypeDefinitionStep : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Combines a type definition's own optional name with the result already folded from its
      /// body, using the key declared with the rest of this partial class.
      /// </summary>
      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> tdacc)
      {
        // An F# None option is represented as null, so a type definition without a name cannot
        // match and the step falls through to the folded result.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> found = idOpt != null
          ? DeclarationReferenceExtensions.MatchLocalKey(localKey, idOpt.Value, ctx)
          : Microsoft.FSharp.Core.FSharpValueOption<NodePath>.ValueNone;

        // The child result is read before the check, whether or not the definition's own name
        // matches.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> ret = tdacc.Result;

        // The definition's own name takes precedence. If both the name and something inside the
        // definition match, the outer definition's path is returned.
        if (found.IsSome)
        {
          return found;
        }
        else
        {
          return ret;
        }
      }
    }

    /// <summary>
    /// First half of a procedure step. It takes the context, the folded annotations, the scope, the
    /// name and the folded parameters. It returns a ProcedureResultStep that waits for the folded
    /// return type and the positions before any matching is done.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureStep : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, ProcedureScope, Identifier, Folded<ParameterDeclaration, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, Microsoft.FSharp.Core.FSharpFunc<Folded<FSharpOption<ReturnType>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>>>
    {
      /// <summary>
      /// Key that the procedure's name is compared with; it is handed on to the result step.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode()]
      internal ProcedureStep(int localKey)
      {
        this.localKey = localKey;
      }

      [DebuggerNonUserCode()]
      public override Microsoft.FSharp.Core.FSharpFunc<Folded<FSharpOption<ReturnType>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> pdacc)
      {
        // Passes this step as well as its key, because the result step matches against
        // procedure.localKey.
        return new DeclarationReferenceExtensions.ProcedureResultStep(localKey, this, ctx, annoacc, ps, id, pdacc);
      }
    }

    /// <summary>
    /// Second half of a procedure step. It holds every argument from ProcedureStep.Invoke and picks
    /// the first match among the procedure's name, annotations, parameters and return type.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureResultStep : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// When built by ProcedureStep.Invoke this holds the same value as procedure.localKey, and
      /// Invoke reads the latter.
      /// </summary>
      public int localKey;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationReferenceExtensions.ProcedureStep procedure;

      /// <summary>
      /// Context of the procedure node, passed to MatchLocalKey together with the name.
      /// </summary>
      public NodePath ctx;

      /// <summary>
      /// Annotations already folded from the first call; the second choice when the name does not
      /// match.
      /// </summary>
      public Folded<FSharpList<Annotation>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> annoacc;

      public ProcedureScope ps;

      /// <summary>
      /// Procedure name compared with the key.
      /// </summary>
      public Identifier id;

      /// <summary>
      /// Parameters already folded; the third choice after the name and the annotations.
      /// </summary>
      public Folded<ParameterDeclaration, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> pdacc;

      [DebuggerNonUserCode()]
      internal ProcedureResultStep(int localKey, DeclarationReferenceExtensions.ProcedureStep procedure, NodePath ctx, Folded<FSharpList<Annotation>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> pdacc)
      {
        this.localKey = localKey;
        this.procedure = procedure;
        this.ctx = ctx;
        this.annoacc = annoacc;
        this.ps = ps;
        this.id = id;
        this.pdacc = pdacc;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(Folded<FSharpOption<ReturnType>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> rtoacc, ImmutableArray<Position> p)
      {
        // Matching is done here rather than in ProcedureStep, so a partly applied step never
        // searches anything.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> found = DeclarationReferenceExtensions.MatchLocalKey(procedure.localKey, id, ctx);

        Microsoft.FSharp.Core.FSharpValueOption<NodePath> annotations = annoacc.Result;

        // Priority runs name, annotations, parameters, return type. For example, with no name
        // match, annotations ValueNone and parameters Some(path), the parameter path is returned
        // even if the return type also holds a match.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> withAnnotations = found.IsSome ? found : annotations;

        Microsoft.FSharp.Core.FSharpValueOption<NodePath> parameters = pdacc.Result;

        // Reached only when neither the name nor the annotations matched.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> withParameters = withAnnotations.IsSome ? withAnnotations : parameters;

        Microsoft.FSharp.Core.FSharpValueOption<NodePath> returnType = rtoacc.Result;

        // The return type result is used only as the last resort, and ValueNone from it means no
        // match anywhere in the procedure.
        if (withParameters.IsSome)
        {
          return withParameters;
        }
        else
        {
          return returnType;
        }
      }
    }

    /// <summary>
    /// Step for an identifier that carries annotations and parameter declarations. It tries the
    /// identifier first, then the folded annotations, then the folded parameters.
    /// </summary>
    [Serializable]
    internal sealed class AnnotatedIdentifierStep : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, Identifier, Folded<ParameterDeclaration, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Key that the identifier is compared with.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode()]
      internal AnnotatedIdentifierStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> annosacc, Identifier id, Folded<ParameterDeclaration, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> pdacc, ImmutableArray<Position> p)
      {
        // A match on the identifier itself takes precedence over anything found in its annotations
        // or parameters.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> found = DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);

        Microsoft.FSharp.Core.FSharpValueOption<NodePath> annotations = annosacc.Result;

        // If the identifier does not match, the annotation result is used next, which may itself
        // be ValueNone.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> ret = found.IsSome ? found : annotations;

        Microsoft.FSharp.Core.FSharpValueOption<NodePath> parameters = pdacc.Result;

        // Parameters are consulted only when both the identifier and the annotations gave
        // ValueNone.
        if (ret.IsSome)
        {
          return ret;
        }
        else
        {
          return parameters;
        }
      }
    }

    /// <summary>
    /// Step for an annotation property with a string value. The result depends only on the
    /// property's identifier and the context, so text inside the value is never matched.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationStringStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal AnnotationStringStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, string v, ImmutableArray<Position> p)
      {
        // Returns MatchLocalKey's answer directly; there are no children to fall back to.
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Same matching as AnnotationStringStep, applied to a property whose value is text.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationTextStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal AnnotationTextStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, string v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property holding a list of strings. Only the property's identifier is compared with the key,
    /// and the list entries are not searched.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationStringListStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal AnnotationStringListStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, FSharpList<string> v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// First half of a label step. It stores the context, property, identifier, value and optional
    /// attributes in a LabelPositionStep and defers matching until the positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class LabelStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, FSharpOption<LabelAttributes>, Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal LabelStep(int localKey)
      {
        this.localKey = localKey;
      }

      [DebuggerNonUserCode()]
      public override Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> Invoke(NodePath ctx, Property node, Identifier id, string v, FSharpOption<LabelAttributes> attributes)
      {
        // Passes this step so that the position step reads the key through label.localKey.
        return new DeclarationReferenceExtensions.LabelPositionStep(localKey, this, ctx, node, id, v, attributes);
      }
    }

    /// <summary>
    /// Second half of a label step, invoked with the positions. Its result comes only from matching
    /// the label's identifier.
    /// </summary>
    [Serializable]
    internal sealed class LabelPositionStep : Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// When built by LabelStep.Invoke this matches label.localKey, which is the value Invoke
      /// actually uses.
      /// </summary>
      public int localKey;

      /// <summary>
      /// Back reference to the creating LabelStep; matching reads its key.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationReferenceExtensions.LabelStep label;

      public NodePath ctx;

      public Property node;

      public Identifier id;

      public string v;

      public FSharpOption<LabelAttributes> attributes;

      [DebuggerNonUserCode()]
      internal LabelPositionStep(int localKey, DeclarationReferenceExtensions.LabelStep label, NodePath ctx, Property node, Identifier id, string v, FSharpOption<LabelAttributes> attributes)
      {
        this.localKey = localKey;
        this.label = label;
        this.ctx = ctx;
        this.node = node;
        this.id = id;
        this.v = v;
        this.attributes = attributes;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
      {
        // Attributes and the label's string value do not affect the result, so only the identifier
        // and context decide it.
        return DeclarationReferenceExtensions.MatchLocalKey(label.localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property whose value is a list of optional identifiers. Only the property's own identifier
    /// is compared with the key, not the identifiers inside the list.
    /// </summary>
    [Serializable]
    internal sealed class OptionIdentifierListStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal OptionIdentifierListStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property holding identifier-equals-string pairs. Matching looks only at the property's
    /// identifier.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierEqualsStringListStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal IdentifierEqualsStringListStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property holding a list of qualified-name pairs. The names in the pairs are not compared
    /// with the key, only the property's identifier.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNameListStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal QualifiedNameListStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property with an integer value. Only the property's identifier can match.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationIntegerStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, int, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal AnnotationIntegerStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, int v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property with a boolean value. Only the property's identifier can match.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationBooleanStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, bool, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal AnnotationBooleanStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, bool v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property with a single object reference. Only the property's identifier is compared, not the
    /// referenced object's name.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, ObjectReference, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal ObjectReferenceStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, ObjectReference v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Property with a list of object references. Only the property's identifier is compared.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceListStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal ObjectReferenceListStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, FSharpList<ObjectReference> v, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Permission property. Unlike the plain annotation steps, it also falls back to the result
    /// folded from its permissions.
    /// </summary>
    [Serializable]
    internal sealed class PermissionStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Permission, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal PermissionStep(int localKey)
      {
        this.localKey = localKey;
      }

      public override Microsoft.FSharp.Core.FSharpValueOption<NodePath> Invoke(NodePath ctx, Property node, Identifier id, Folded<Permission, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> permacc, ImmutableArray<Position> p)
      {
        // The property's identifier is checked first with this step's key.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> found = DeclarationReferenceExtensions.MatchLocalKey(localKey, id, ctx);

        // Read before the check, even when the identifier already matched.
        Microsoft.FSharp.Core.FSharpValueOption<NodePath> permissions = permacc.Result;

        // A match on the property's own identifier takes precedence over any match inside its
        // permissions.
        if (found.IsSome)
        {
          return found;
        }
        else
        {
          return permissions;
        }
      }
    }

    /// <summary>
    /// First half of an expression property step. It receives the property's identifier, the folded
    /// expression and the expression position, and returns a function that still expects the
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStep : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Expression, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>, Position, Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>>>
    {
      public int localKey;

      [DebuggerNonUserCode()]
      internal ExpressionStep(int localKey)
      {
        this.localKey = localKey;
      }

      [DebuggerNonUserCode()]
      public override Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> Invoke(NodePath ctx, Property node, Identifier id, Folded<Expression, Microsoft.FSharp.Core.FSharpValueOption<NodePath>> eacc, Position epos)
      {
        // Stores the key, this step and every argument in an ExpressionPositionStep; the result
        // comes from invoking that object with the positions.
        return new DeclarationReferenceExtensions.ExpressionPositionStep(localKey, this, ctx, node, id, eacc, epos);
      }
    }
  }
}
