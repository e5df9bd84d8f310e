/*
 * Decides whether two object references name the same thing according to a WorkspaceSymbolIndex,
 * when each side may be bare (ObjectReference), pinned to a module (QualifiedObjectReference) or
 * carry an optional module (QualifiableObjectReference), and may also be wrapped in an F#
 * reference option or value option. Every AreEquivalent overload unwraps the options and, unless
 * both sides are bare ObjectReference values, lifts both sides into QualifiableObjectReference
 * before calling the index's own comparison. A bare reference gets a ValueNone module and a
 * qualified one carries its Module Guid as ValueSome. AreUnqualifiedEquivalent drops any module
 * and compares only the Object parts. An empty option facing a plain value gives false; two
 * options give true when both are empty and false when exactly one is.
 */
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// Stateless extension overloads grouped by the shape of the left argument: bare, qualified,
/// qualifiable, then each of those inside FSharpOption and FSharpValueOption. Within a group, the
/// static type of the right argument selects the member. No overload keeps state of its own, and
/// each result comes only from the index call it ends in.
/// </summary>
public static class WorkspaceSymbolIndexComparisonExtensions {
  //ObjectReference
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpValueOption<ObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left,
        voption.Value
      ),
      _ => false
    };
  /// <summary>
  /// An empty right gives false without touching the index. When right is present, left is lifted
  /// with a ValueNone module and right keeps its Module as ValueSome. For example, left o1 and
  /// right (m, o2) reach the index as (none, o1) against (some m, o2).
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpValueOption<QualifiedObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
            Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
            left
          ),
        new QualifiableObjectReference(
            Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(voption.Value.Module),
            voption.Value.Object
          )
      ),
      _ => false
    };
  /// <summary>
  /// Right is already in the target shape, so it goes to the index unchanged, with whatever module
  /// option it carries. Only left is lifted, with an empty module, so the index always sees a left
  /// side that has no module.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpValueOption<QualifiableObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          left
        ),
        voption.Value
      ),
      _ => false
    };


  /// <summary>
  /// Mirror of the bare-versus-qualified case. Left keeps its Module as ValueSome and the present
  /// right value gets ValueNone. An empty right returns false before either side is built.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpValueOption<ObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(left.Module),
          left.Object
        ),

        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          voption.Value
        )
      ),
      _ => false
    };
  /// <summary>
  /// Both sides are module-pinned, so both modules reach the index as ValueSome. For example, (m1,
  /// o) against ValueSome (m2, o) passes m1 and m2 together with o and o; whether differing modules
  /// can still match is decided by the index, not here.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpValueOption<QualifiedObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(left.Module),
          left.Object
        ),
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(voption.Value.Module),
          voption.Value.Object
        )
      ),
      _ => false
    };
  /// <summary>
  /// Only left needs lifting, turning its Module into ValueSome. The qualifiable right passes
  /// through as is, so a right with ValueNone as its module is compared against a qualified left
  /// without any change.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpValueOption<QualifiableObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(left.Module),
          left.Object
        ),
        voption.Value
      ),
      _ => false
    };


  /// <summary>
  /// Left is already qualifiable and passes through untouched. A present bare right is wrapped with
  /// a ValueNone module, and an empty right short-circuits to false.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpValueOption<ObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left,
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          voption.Value
        )
      ),
      _ => false
    };
  /// <summary>
  /// Left passes through and the present right is lifted with its Module as ValueSome. Swapping the
  /// argument order does not reach this overload, because the overloads whose left is an option
  /// form a separate group further down.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpValueOption<QualifiedObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left,
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(voption.Value.Module),
          voption.Value.Object
        )
      ),
      _ => false
    };
  /// <summary>
  /// Both sides are already qualifiable, so the only work is unwrapping the value option. ValueNone
  /// on the right is false here, even though two empty options elsewhere count as equivalent,
  /// because left is a plain value.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpValueOption<QualifiableObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(left, voption.Value),
      _ => false
    };

  //FSharpOption<ObjectReference>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value, right!.Value)
    };
  /// <summary>
  /// F# represents an empty FSharpOption as null, so the null tests here act as IsNone. The arms
  /// are tested in order: the first two catch exactly one side missing (false) and the third
  /// catches both missing (true). The default arm therefore runs only when both are present, which
  /// is why its ! dereferences cannot meet a null option. When both are present, left becomes
  /// (ValueNone, object) and right becomes (ValueSome Module, Object).
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          left!.Value
        ),
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(right!.Value.Module),
          right!.Value.Object
        )
      )
    };
  /// <summary>
  /// Same three-way absence check as the overload above. When both are present, only the bare left
  /// is lifted and the qualifiable right goes through with its own module option.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          left!.Value
        ),
        right!.Value
      )
    };
  /// <summary>
  /// Mixes a reference option on the left (null test) with a value option on the right
  /// (IsValueNone). "IsValueNone is not true" is simply IsValueSome. Tracing left null with right
  /// ValueSome o reaches the second arm and returns false; left null with right ValueNone returns
  /// true. With both present, the pair stays bare and is compared as two ObjectReference values.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value, right.Value)
    };
  /// <summary>
  /// Reference-option bare left against value-option qualified right. After the absence arms, both
  /// sides are lifted: left gets ValueNone and right gets its Module as ValueSome.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          left!.Value
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Value.Module),
          right.Value.Object
        )
      )
    };
  /// <summary>
  /// As above, but the right value is already qualifiable, so it is passed through unchanged and
  /// only left is lifted.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          left!.Value
        ),
        right.Value
      )
    };

  //FSharpOption<QualifiedObjectReference>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left!.Value.Module),
          left!.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          right!.Value
        )
      )
    };
  /// <summary>
  /// Both sides are optional qualified references. If both are present, each Module becomes
  /// ValueSome, so the index always compares two module-pinned references here. If both are null,
  /// the result is true without calling the index.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left!.Value.Module), 
          left!.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right!.Value.Module),
          right!.Value.Object
        )
      )
    };
  /// <summary>
  /// A qualified left is lifted with its Module, and a present qualifiable right is used as is. The
  /// absence arms run first, so an empty right never reaches the ! dereference.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left!.Value.Module), 
          left!.Value.Object
        ),
        right!.Value
      )
    };
  /// <summary>
  /// Reference option on the left, value option on the right. A present left gets ValueSome Module
  /// and a present right gets ValueNone, so a qualified reference is compared against an
  /// unqualified one.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left!.Value.Module), 
          left!.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          right.Value
        )
      )
    };
  /// <summary>
  /// Both are qualified, each in a different option kind. Both Modules become ValueSome; for
  /// example, left Some (m, o) and right ValueNone hit the first arm and yield false.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left!.Value.Module), 
          left!.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Value.Module),
          right.Value.Object
        )
      )
    };
  /// <summary>
  /// Left is lifted with its Module. The present value-option right is already qualifiable and goes
  /// straight to the index.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left!.Value.Module), 
          left!.Value.Object
        ),
        right.Value
      )
    };

  //FSharpOption<QualifiableObjectReference>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        left!.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          right!.Value
        )
      )
    };
  /// <summary>
  /// A qualifiable left passes through unchanged and a present qualified right is lifted with
  /// ValueSome Module. Two nulls count as equivalent.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(
        left!.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right!.Value.Module), 
          right!.Value.Object
        )
      )
    };
  /// <summary>
  /// Both sides are optional qualifiable references, so no lifting is needed. Only the null pattern
  /// decides the empty cases before the index compares the two unwrapped values.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value, right!.Value)
    };
  /// <summary>
  /// A qualifiable left passes through and a present bare right is wrapped with ValueNone. The
  /// right side is tested with IsValueNone because it is a value option, while left is tested with
  /// null.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        left!.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone, 
          right.Value
        )
      )
    };
  /// <summary>
  /// A present qualified right is lifted with ValueSome Module and compared against the unchanged
  /// qualifiable left. Exactly one side missing gives false.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(
        left!.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Value.Module),
          right.Value.Object
        )
      )
    };
  /// <summary>
  /// Pure unwrapping: both values are already qualifiable. The trailing comma after the last arm is
  /// allowed by C# switch-expression syntax and changes nothing.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueNone is not true => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value, right.Value),
    };

  //FSharpValueOption<ObjectReference>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, ObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(value.Value, right),
      _ => false
    };
  /// <summary>
  /// A plain qualified right against an optional bare left. ValueNone on the left gives false.
  /// Otherwise left is lifted with ValueNone and right with ValueSome Module.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          value.Value
        ),
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.NewValueSome(right.Module),
          right.Object
        )
      ),
      _ => false
    };
  /// <summary>
  /// ValueNone on the left gives false. A present left is wrapped with an empty module, and right
  /// is passed on with its existing module option.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone,
          value.Value
        ),
        right
      ),
      _ => false
    };
  /// <summary>
  /// Value option on the left, reference option on the right. The arms mirror the
  /// reference-then-value overloads: IsValueSome against a null right gives false, and IsValueNone
  /// with null gives true. With both present, the pair stays bare and goes to the ObjectReference
  /// comparison.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value, right!.Value)
    };
  /// <summary>
  /// With both present, left is lifted with ValueNone and right with its Module as ValueSome. The !
  /// on right is reached only after the null arms have ruled out an empty right.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          left.Value
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right!.Value.Module), 
          right!.Value.Object
        )
      )
    };
  /// <summary>
  /// With both present, the bare left is wrapped with an empty module and the qualifiable right
  /// goes through unchanged.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          left.Value
        ),
        right!.Value
      )
    };
  /// <summary>
  /// Two value options holding bare references. IsValueSome and IsValueNone cover the four presence
  /// combinations, and only the both-present case reaches the index, as a bare ObjectReference
  /// pair.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value, right.Value)
    };
  /// <summary>
  /// Both options are value options. When both hold values, the bare left gets ValueNone and the
  /// qualified right gets ValueSome Module before comparison.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          left.Value
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Value.Module),
          right.Value.Object
        )
      )
    };
  /// <summary>
  /// Both options are value options. A present bare left is lifted and a present qualifiable right
  /// is passed on as is.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          left.Value
        ),
        right.Value
      )
    };

  //FSharpValueOption<QualifiedObjectReference>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, ObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(new QualifiableObjectReference(
        FSharpValueOption<System.Guid>.NewValueSome(value.Value.Module),
        value.Value.Object
      ),
      new QualifiableObjectReference(
        FSharpValueOption<System.Guid>.ValueNone,
        right
      )),
      _ => false
    };
  /// <summary>
  /// ValueNone on the left gives false even though right is a plain value. A present left and the
  /// right are both lifted with their Modules as ValueSome.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(value.Value.Module),
          value.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Module),
          right.Object
        )
      ),
      _ => false
    };
  /// <summary>
  /// A present qualified left is lifted with its Module. The plain qualifiable right keeps its own
  /// module option.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(value.Value.Module),
          value.Value.Object
        ),
        right
      ),
      _ => false
    };
  /// <summary>
  /// Value-option qualified left against a reference-option bare right. With both present, left is
  /// module-pinned (ValueSome) and right is unqualified (ValueNone).
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left.Value.Module), 
          left.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          right!.Value
        )
      )
    };
  /// <summary>
  /// Both sides are qualified, in different option kinds. Both present leads to two ValueSome
  /// modules; left ValueNone with right null leads to true.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left.Value.Module), 
          left.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right!.Value.Module),
          right!.Value.Object
        )
      )
    };
  /// <summary>
  /// A present left is lifted with its Module. A present right is already qualifiable and is
  /// unwrapped with ! only after the null arms have been checked.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left.Value.Module), 
          left.Value.Object
        ),
        right!.Value
      )
    };
  /// <summary>
  /// Both are value options. When both hold values, left is lifted with ValueSome Module and right
  /// with ValueNone.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left.Value.Module), 
          left.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          right.Value
        )
      )
    };
  /// <summary>
  /// Both are value options holding qualified references. Both Modules become ValueSome, so a pair
  /// such as (m, o) and (m, o) reaches the index as two module-pinned references with equal parts.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left.Value.Module), 
          left.Value.Object
        ),
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Value.Module),
          right.Value.Object
        )
      )
    };
  /// <summary>
  /// Both are value options. A present qualified left is lifted, and a present qualifiable right
  /// passes through.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(left.Value.Module), 
          left.Value.Object
        ),
        right.Value
      )
    };

  //FSharpValueOption<QualifiableObjectReference>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, ObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(
        value.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.ValueNone,
          right
        )
      ),
      _ => false
    };
  /// <summary>
  /// ValueNone on the left gives false. Otherwise the qualifiable left is used as is and the plain
  /// qualified right is lifted with ValueSome Module.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(
        value.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Module),
          right.Object
        )
      ),
      _ => false
    };
  /// <summary>
  /// Only unwrapping is needed: an empty left gives false, and a present left is compared directly
  /// with the qualifiable right.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var value when value.IsValueSome => index.AreEquivalent(value.Value, right),
      _ => false
    };
  /// <summary>
  /// A present qualifiable left passes through and a present bare right is wrapped with ValueNone.
  /// The null arms run before right! is read.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        left.Value, 
        new QualifiableObjectReference(FSharpValueOption<System.Guid>.ValueNone, right!.Value)
      )
    };
  /// <summary>
  /// With both present, the qualified right is lifted with its Module as ValueSome and compared
  /// against the unchanged left. The space after right! does not affect how the member access
  /// parses.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(
        left.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right!.Value.Module),
          right! .Value.Object
        )
      )
    };
  /// <summary>
  /// Both sides are already qualifiable, so only the presence arms do any work before the direct
  /// index call.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value, right!.Value)
    };
  /// <summary>
  /// Both are value options. A present bare right gets an empty module and the qualifiable left
  /// passes through.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        left.Value,
        new QualifiableObjectReference(FSharpValueOption<System.Guid>.ValueNone, right.Value)
      )
    };
  /// <summary>
  /// Both are value options. A present qualified right is lifted with ValueSome Module and the left
  /// passes through.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(
        left.Value,
        new QualifiableObjectReference(
          FSharpValueOption<System.Guid>.NewValueSome(right.Value.Module),
          right.Value.Object
        )
      )
    };
  /// <summary>
  /// Both are value options holding qualifiable references. Two ValueNone values are equivalent,
  /// exactly one ValueNone is not, and otherwise the unwrapped pair goes to the index unchanged.
  /// </summary>
  public static bool AreEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value, right.Value)
    };


  /// <summary>
  /// The unqualified variant discards the right's module option and compares only its Object with
  /// left as two bare ObjectReference values. For example, (ValueSome m, o) against o is judged
  /// exactly as o against o, whatever m is.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, QualifiableObjectReference right) => index.AreEquivalent(left, right.Object);
  /// <summary>
  /// A null (empty) right gives false. A present right contributes only its Object; its module
  /// option is ignored.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpOption<QualifiableObjectReference> right) =>
    right switch {
      var option when option is not null => index.AreEquivalent(left, option.Value.Object),
      _ => false
    };
  /// <summary>
  /// Equivalent to the qualified-aware overload with the same parameter types, because both sides
  /// are bare. ValueNone gives false.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpValueOption<ObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left,
        voption.Value
      ),
      _ => false
    };
  /// <summary>
  /// The present right's Module is dropped and its Object is compared with left as a bare pair, so
  /// the right's module never reaches the index.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpValueOption<QualifiedObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left,
        voption.Value.Object
      ),
      _ => false
    };
  /// <summary>
  /// Only the Object of a present qualifiable right is used, so ValueSome and ValueNone modules on
  /// the right give the same result for the same Object.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, ObjectReference left, FSharpValueOption<QualifiableObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left,
        voption.Value.Object
      ),
      _ => false
    };

  /// <summary>
  /// Both modules are discarded. Two qualified references in different modules that share an Object
  /// are compared only on their Objects.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, QualifiableObjectReference right) => index.AreEquivalent(left.Object, right.Object);
  /// <summary>
  /// An empty right gives false. Otherwise only the two Object parts reach the index.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpOption<QualifiableObjectReference> right) =>
    right switch {
      var option when option is not null => index.AreEquivalent(left.Object, option.Value.Object),
      _ => false
    };
  /// <summary>
  /// The left's Module is dropped and its Object is compared with a present bare right. ValueNone
  /// gives false.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpValueOption<ObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left.Object,
        voption.Value
      ),
      _ => false
    };
  /// <summary>
  /// Only the Object parts of the two qualified references are compared. An empty right option
  /// gives false.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpValueOption<QualifiedObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left.Object,
        voption.Value.Object
      ),
      _ => false
    };
  /// <summary>
  /// The left Module and the right's module option are both ignored. A present right contributes
  /// its Object alone.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiedObjectReference left, FSharpValueOption<QualifiableObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(
        left.Object,
        voption.Value.Object
      ),
      _ => false
    };

  /// <summary>
  /// Drops left's module option and compares its Object with the bare right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, ObjectReference right) => index.AreEquivalent(left.Object, right);
  /// <summary>
  /// Compares only the Object parts, so a qualifiable left with ValueNone can match a qualified
  /// right in any module if the Objects match.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, QualifiedObjectReference right) => index.AreEquivalent(left.Object, right.Object);
  /// <summary>
  /// Neither side's module option reaches the index; only the Object parts are compared.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, QualifiableObjectReference right) => index.AreEquivalent(left.Object, right.Object);
  /// <summary>
  /// A null right gives false. Otherwise left's Object is compared with the bare right value.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpOption<ObjectReference> right) =>
    right switch {
      var option when option is not null => index.AreEquivalent(left.Object, option.Value),
      _ => false
    };
  /// <summary>
  /// A present qualified right contributes only its Object, and left contributes only its Object.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpOption<QualifiedObjectReference> right) =>
    right switch {
      var option when option is not null => index.AreEquivalent(left.Object, option.Value.Object),
      _ => false
    };
  /// <summary>
  /// Both qualifiable, with an optional right. Only the Objects are compared, and an empty right
  /// gives false.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpOption<QualifiableObjectReference> right) =>
    right switch {
      var option when option is not null => index.AreEquivalent(left.Object, option.Value.Object),
      _ => false
    };
  /// <summary>
  /// ValueNone on the right gives false. A present bare value is compared with left's Object.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpValueOption<ObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(left.Object, voption.Value),
      _ => false
    };
  /// <summary>
  /// Modules on both sides are ignored and the Object parts are compared.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpValueOption<QualifiedObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(left.Object, voption.Value.Object),
      _ => false
    };
  /// <summary>
  /// A present right is reduced to its Object, like the left. ValueNone gives false.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, QualifiableObjectReference left, FSharpValueOption<QualifiableObjectReference> right) =>
    right switch {
      var voption when voption.IsValueSome => index.AreEquivalent(left.Object, voption.Value.Object),
      _ => false
    };

  /// <summary>
  /// A null left gives false. Otherwise the bare left value is compared with the right's Object,
  /// ignoring right's module.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var option when option is not null => index.AreEquivalent(option.Value, right.Object),
      _ => false
    };
  /// <summary>
  /// Same result as the qualified-aware overload with the same parameter types, since both sides
  /// are bare. Arm order makes the default arm the only place where ! runs, and only with both
  /// options present.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value, right!.Value)
    };
  /// <summary>
  /// Three-way absence check first. With both present, the right's Module is dropped and only its
  /// Object is compared with left.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value, right!.Value.Object)
    };
  /// <summary>
  /// With both present, the right's module option is dropped and its Object is compared with the
  /// bare left. Two nulls give true.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value, right!.Value.Object)
    };
  /// <summary>
  /// Reference option on the left, value option on the right. Here IsValueSome is tested directly,
  /// which has the same effect as the "IsValueNone is not true" arm in the qualified-aware group.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value, right.Value)
    };
  /// <summary>
  /// With both present, the right's Module is discarded. Left null with right ValueNone gives true.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value, right.Value.Object)
    };
  /// <summary>
  /// With both present, the right's module option is discarded and its Object compared. Exactly one
  /// side missing gives false.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<ObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value, right.Value.Object)
    };

  /// <summary>
  /// A null left gives false. Otherwise both Object parts are compared, and neither module is used.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var option when option is not null => index.AreEquivalent(option.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// With both present, the left's Module is dropped and its Object is compared with the bare right
  /// value.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value.Object, right!.Value)
    };
  /// <summary>
  /// Two optional qualified references compared on Objects only. Some (m1, o) and Some (m2, o) are
  /// judged the same way as o and o.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// After the null arms, both sides contribute only their Object parts.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// Reference option on the left, value option on the right. A present left is reduced to its
  /// Object and compared with the bare right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value.Object, right.Value)
    };
  /// <summary>
  /// Modules on both sides are ignored once both are present. Two empty options give true.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value.Object, right.Value.Object)
    };
  /// <summary>
  /// Left's Module and right's module option are both dropped before comparison.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiedObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value.Object, right.Value.Object)
    };

  /// <summary>
  /// A null left gives false. Otherwise the left's Object is compared with the bare right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, ObjectReference right) =>
    left switch {
      var option when option is not null => index.AreEquivalent(option.Value.Object, right),
      _ => false
    };
  /// <summary>
  /// A null left gives false. Otherwise only the two Object parts are compared.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var option when option is not null => index.AreEquivalent(option.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// Only Objects are compared, so differing module options on the two qualifiable references do
  /// not matter.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var option when option is not null => index.AreEquivalent(option.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// With both present, left's Object is compared with the bare right value. Two nulls give true.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value.Object, right!.Value)
    };
  /// <summary>
  /// After the null arms, both sides are reduced to their Object parts.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// Both optional qualifiable references are reduced to their Objects once both are present.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right is null => false,
      _ when left is null && right is not null => false,
      _ when left is null && right is null => true,
      _ => index.AreEquivalent(left!.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// Mixed option kinds. A present left is reduced to its Object and compared with the bare value
  /// in right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value.Object, right.Value)
    };
  /// <summary>
  /// The two modules are never consulted; only the Objects of two present values reach the index.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value.Object, right.Value.Object)
    };
  /// <summary>
  /// With both present, the module options on both sides are discarded.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpOption<QualifiableObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left is not null && right.IsValueNone => false,
      _ when left is null && right.IsValueSome => false,
      _ when left is null && right.IsValueNone => true,
      _ => index.AreEquivalent(left!.Value.Object, right.Value.Object)
    };

  /// <summary>
  /// ValueNone on the left gives false. Otherwise the bare pair is compared, as in the
  /// qualified-aware group.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, ObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value, right),
      _ => false
    };
  /// <summary>
  /// A present bare left is compared with the right's Object only; the right's Module is ignored.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value, right.Object),
      _ => false
    };
  /// <summary>
  /// ValueNone on the left gives false. Otherwise the right's module option is dropped.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value, right.Object),
      _ => false
    };
  /// <summary>
  /// Value option on the left, reference option on the right. With both present, the bare pair goes
  /// to the index; left ValueNone with right null gives true.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value, right!.Value)
    };
  /// <summary>
  /// With both present, only the right's Object is compared with the bare left.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value, right!.Value.Object)
    };
  /// <summary>
  /// With both present, the right's module option is dropped before comparison.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value, right!.Value.Object)
    };
  /// <summary>
  /// Two value options holding bare references. This behaves like the qualified-aware overload with
  /// the same parameter types, since there is no module to drop.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value, right.Value)
    };
  /// <summary>
  /// Both are value options. When both hold values, right is reduced to its Object.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value, right.Value.Object)
    };
  /// <summary>
  /// Both are value options. When both hold values, right's module option is ignored.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<ObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value, right.Value.Object)
    };

  /// <summary>
  /// ValueNone on the left gives false. A present left is reduced to its Object and compared with
  /// the bare right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, ObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value.Object, right),
      _ => false
    };
  /// <summary>
  /// A present left and the right are each reduced to their Object, so their Modules need not
  /// agree.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// A present left is reduced to its Object, and right's module option is discarded.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// With both present, the left's Module is dropped and its Object compared with the right value.
  /// Two empty options give true.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value.Object, right!.Value)
    };
  /// <summary>
  /// Both sides are qualified in different option kinds. Only the two Objects are compared.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// After the presence arms, both sides are reduced to their Objects.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// Both are value options. A present left loses its Module before being compared with the bare
  /// right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value.Object, right.Value)
    };
  /// <summary>
  /// Both are value options. ValueSome (m1, o) and ValueSome (m2, o) reduce to o against o.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value.Object, right.Value.Object)
    };
  /// <summary>
  /// Both are value options. Modules on both sides are discarded once both are present.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiedObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value.Object, right.Value.Object)
    };

  /// <summary>
  /// ValueNone on the left gives false. Otherwise the left's Object is compared with the bare
  /// right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, ObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value.Object, right),
      _ => false
    };
  /// <summary>
  /// A present left contributes its Object and right contributes its Object; modules are ignored.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, QualifiedObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// A present left and the right are both reduced to their Objects, whatever their module options
  /// hold.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, QualifiableObjectReference right) =>
    left switch {
      var voption when voption.IsValueSome => index.AreEquivalent(voption.Value.Object, right.Object),
      _ => false
    };
  /// <summary>
  /// Value option on the left, reference option on the right. With both present, left's Object is
  /// compared with the right value.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value.Object, right!.Value)
    };
  /// <summary>
  /// With both present, left's module option and right's Module are dropped.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// With both present, only the Object parts of the two qualifiable references reach the index.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right is null => false,
      _ when left.IsValueNone && right is not null => false,
      _ when left.IsValueNone && right is null => true,
      _ => index.AreEquivalent(left.Value.Object, right!.Value.Object)
    };
  /// <summary>
  /// Both are value options. A present left is reduced to its Object and compared with the bare
  /// right.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpValueOption<ObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value.Object, right.Value)
    };
  /// <summary>
  /// Both are value options. Modules are discarded before comparing the two Objects.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpValueOption<QualifiedObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value.Object, right.Value.Object)
    };
  /// <summary>
  /// Both are value options holding qualifiable references. Two ValueNone values give true, exactly
  /// one gives false, and otherwise only the Objects are compared.
  /// </summary>
  public static bool AreUnqualifiedEquivalent(this WorkspaceSymbolIndex index, FSharpValueOption<QualifiableObjectReference> left, FSharpValueOption<QualifiableObjectReference> right) =>
    (left, right) switch {
      _ when left.IsValueSome && right.IsValueNone => false,
      _ when left.IsValueNone && right.IsValueSome => false,
      _ when left.IsValueNone && right.IsValueNone => true,
      _ => index.AreEquivalent(left.Value.Object, right.Value.Object)
    };
}
