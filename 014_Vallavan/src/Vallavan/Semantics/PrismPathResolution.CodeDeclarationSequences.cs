/*
 * Builds lazy sequences of DeclarationInObject values for variable, parameter, procedure, event
 * and property declarations. Each closure class takes a node path, syntax parts and positions,
 * builds a DeclarationReference and a position range, and returns a sequence object that stores
 * those inputs. Each sequence class is a GeneratedSequenceBase state machine: the pc field records
 * progress, GenerateNext advances it, and GetFreshEnumerator copies the stored inputs into a new
 * object at state 0, so every enumeration starts from the beginning. The procedure and event
 * sequences first yield their own declaration and then hand over to the folded body's Result
 * sequence. The event closure carries a WorkspaceSymbolIndex into its sequences; every other
 * closure is stateless and shared through its static Instance field.
 */
namespace Vallavan.Semantics
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;
  using Microsoft.FSharp.Collections;

  public static partial class PrismPathResolution
  {
    internal sealed partial class SingleDeclarationSequence : GeneratedSequenceBase<PrismPathResolution.DeclarationInObject>
    {
      /// <summary>
      /// Returns the value stored by the most recent yielding step; the sequences below set it back
      /// to null once they report the end.
      /// </summary>
      [DebuggerNonUserCode]
      public override DeclarationInObject LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// Builds a new object from the same ctx, p and declRef with pc 0 and no current value, so a
      /// second enumeration replays from the start instead of sharing this object's progress.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<DeclarationInObject> GetFreshEnumerator()
      {
        PrismPathResolution.SingleDeclarationSequence cursor;
        cursor = new PrismPathResolution.SingleDeclarationSequence(this.ctx, this.p, this.declRef, 0, null);
        return cursor;
      }
    }

    /// <summary>
    /// Turns a variable's identifier, type and global flag into a variable DeclarationReference
    /// wrapped in a SingleDeclarationSequence.
    /// </summary>
    [Serializable]
    internal sealed class VariableDeclarationClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition, bool, FSharpList<Vallavan.Syntax.Position>, IEnumerable<PrismPathResolution.DeclarationInObject>>
    {
      [DebuggerNonUserCode]
      internal VariableDeclarationClosure()
        : base()
      {
      }

      public override IEnumerable<PrismPathResolution.DeclarationInObject> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Syntax.TypeDefinition tydef, bool globl, FSharpList<Vallavan.Syntax.Position> p)
      {
        // A true flag gives a Global scope built with a null argument; a false flag gives the
        // Local case.
        Vallavan.Syntax.VariableScope scope = globl ? Vallavan.Syntax.VariableScope.NewGlobal(null) : Vallavan.Syntax.VariableScope.Local;
        SemanticAnalysis.DeclarationReference declRef = SemanticAnalysis.DeclarationReference.NewVariableDeclarationReference(new Vallavan.Syntax.TypedIdentifier(id, tydef), scope);
        // The sequence object starts in state 0 with no current value and keeps ctx and p for
        // later use.
        return new PrismPathResolution.SingleDeclarationSequence(ctx, p, declRef, 0, null);
      }

      /// <summary>
      /// The closure has no fields, so one shared instance serves every call.
      /// </summary>
      internal static readonly VariableDeclarationClosure Instance = new VariableDeclarationClosure();
    }

    /// <summary>
    /// Yields exactly one value, the rm result for the parameter reference, and then stops.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ParameterDeclarationSequence : GeneratedSequenceBase<PrismPathResolution.DeclarationInObject>
    {
      public SemanticAnalysis.NodePath ctx;
      public FSharpList<Vallavan.Syntax.Position> p;
      public SemanticAnalysis.DeclarationReference declRef;
      /// <summary>
      /// States: 0 means not started, 1 means the single item has been yielded, 2 means finished.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationInObject current;

      public ParameterDeclarationSequence(SemanticAnalysis.NodePath ctx, FSharpList<Vallavan.Syntax.Position> p, SemanticAnalysis.DeclarationReference declRef, int pc, DeclarationInObject current)
        : base()
      {
        this.ctx = ctx;
        this.p = p;
        this.declRef = declRef;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Trace: the first call finds pc 0, moves to 1, stores rm(ctx, declRef, p) and returns 1 to
      /// yield it. The second call moves 1 to 2, clears current and returns 0 to end. Any later
      /// call stays at 2 and returns 0 again. The next argument is never set, because this sequence
      /// never hands over to another one.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<PrismPathResolution.DeclarationInObject> next)
      {
        switch (this.pc)
        {
          case 1:
            this.pc = 2;
            break;
          case 2:
            break;
          default:
            this.pc = 1;
            this.current = PrismPathResolution.rm(this.ctx, this.declRef, this.p);
            return 1;
        }
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Only the state needs changing: nothing is held open, and state 2 makes any later
      /// GenerateNext return 0.
      /// </summary>
      public override void Close()
      {
        this.pc = 2;
      }

      /// <summary>
      /// Every state reports false, because this sequence never opens an inner enumerator that
      /// Close would need to dispose.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
              break;
            case 1:
              return false;
            case 2:
              return false;
          }
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override DeclarationInObject LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// Same replay rule as the other sequences: a new object over ctx, p and declRef at state 0.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<DeclarationInObject> GetFreshEnumerator()
      {
        PrismPathResolution.ParameterDeclarationSequence cursor;
        cursor = new PrismPathResolution.ParameterDeclarationSequence(this.ctx, this.p, this.declRef, 0, null);
        return cursor;
      }
    }

    /// <summary>
    /// Pairs the identifier and type into a TypedIdentifier and combines it with the
    /// ParameterEvaluation to form the parameter reference.
    /// </summary>
    [Serializable]
    internal sealed class ParameterDeclarationClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.ParameterEvaluation, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition, FSharpList<Vallavan.Syntax.Position>, IEnumerable<PrismPathResolution.DeclarationInObject>>
    {
      [DebuggerNonUserCode]
      internal ParameterDeclarationClosure()
        : base()
      {
      }

      public override IEnumerable<PrismPathResolution.DeclarationInObject> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.ParameterEvaluation pe, Vallavan.Syntax.Identifier id, Vallavan.Syntax.TypeDefinition tydef, FSharpList<Vallavan.Syntax.Position> p)
      {
        SemanticAnalysis.DeclarationReference declRef = SemanticAnalysis.DeclarationReference.NewParameterDeclarationReference(new Vallavan.Syntax.TypedIdentifier(id, tydef), pe);
        return new PrismPathResolution.ParameterDeclarationSequence(ctx, p, declRef, 0, null);
      }

      internal static readonly ParameterDeclarationClosure Instance = new ParameterDeclarationClosure();
    }

    /// <summary>
    /// Turns an annotation's Positions into an F# list so ListModule.Collect can join the positions
    /// of all annotations into one list.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationPositions : FSharpFunc<Vallavan.Syntax.Annotation, FSharpList<Vallavan.Syntax.Position>>
    {
      [DebuggerNonUserCode]
      internal AnnotationPositions()
        : base()
      {
      }

      public override FSharpList<Vallavan.Syntax.Position> Invoke(Vallavan.Syntax.Annotation a)
      {
        return ListModule.OfSeq(a.Positions);
      }

      internal static readonly AnnotationPositions Instance = new AnnotationPositions();
    }

    /// <summary>
    /// States: 0 not started, 1 own declaration yielded, 2 header enumerator just opened, 3 a
    /// header item yielded, 4 handed over to the body sequence, 5 finished. The output order is the
    /// procedure's own declaration, then every item of phacc.Result, then all of pbacc.Result.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ProcedureDeclarationSequence : GeneratedSequenceBase<PrismPathResolution.DeclarationInObject>
    {
      public SemanticAnalysis.NodePath ctx;
      /// <summary>
      /// The folded procedure header. Source holds the annotations, scope, identifier, parameters,
      /// optional return type and positions; Result supplies the items yielded after the
      /// procedure's own declaration.
      /// </summary>
      public Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> phacc;
      /// <summary>
      /// The folded procedure body. The closure reads the positions in Source.Item3 to build the
      /// range, and this sequence ends by handing over to Result.
      /// </summary>
      public Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> pbacc;
      /// <summary>
      /// The combined position range chosen by ProcedureDeclarationClosure; used only for the
      /// procedure's own declaration.
      /// </summary>
      public FSharpList<Vallavan.Syntax.Position> range;
      public SemanticAnalysis.DeclarationReference declRef;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<PrismPathResolution.DeclarationInObject> @enum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationInObject current;

      public ProcedureDeclarationSequence(SemanticAnalysis.NodePath ctx, Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> phacc, Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> pbacc, FSharpList<Vallavan.Syntax.Position> range, SemanticAnalysis.DeclarationReference declRef, IEnumerator<PrismPathResolution.DeclarationInObject> @enum, int pc, DeclarationInObject current)
        : base()
      {
        this.ctx = ctx;
        this.phacc = phacc;
        this.pbacc = pbacc;
        this.range = range;
        this.declRef = declRef;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Trace: the first call yields rm(ctx, declRef, range) and sets pc 1. The next call opens
      /// the header enumerator and advances it at once; each header item is yielded with pc 3, and
      /// each later call in state 3 advances again. Once the enumerator is exhausted, it is
      /// disposed and the body sequence is handed over with return code 2. In state 2 the
      /// enumerator is not advanced again; control goes straight to disposal and the hand-over. A
      /// call in state 4 or 5 ends the sequence by returning 0.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<PrismPathResolution.DeclarationInObject> next)
      {
        bool advance;
        switch (this.pc)
        {
          case 1:
            this.@enum = this.phacc.Result.GetEnumerator();
            this.pc = 2;
            advance = true;
            break;
          case 2:
            advance = false;
            break;
          case 3:
            advance = true;
            break;
          case 4:
            this.pc = 5;
            this.current = null;
            return 0;
          case 5:
            this.current = null;
            return 0;
          default:
            this.pc = 1;
            this.current = PrismPathResolution.rm(this.ctx, this.declRef, this.range);
            return 1;
        }
        if (advance && this.@enum.MoveNext())
        {
          PrismPathResolution.DeclarationInObject declarationInObject = this.@enum.Current;
          this.pc = 3;
          this.current = declarationInObject;
          return 1;
        }
        // The state becomes 5 before Dispose, so if Dispose throws, Close will not try to dispose
        // the same enumerator a second time.
        this.pc = 5;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
        this.@enum = null;
        this.pc = 4;
        // Return code 2 tells GeneratedSequenceBase to continue with the sequence placed in next
        // instead of this one, so the body items follow without another layer of wrapping.
        next = this.pbacc.Result;
        return 2;
      }

      /// <summary>
      /// Runs until pc reaches 5. In states 2 or 3 it disposes the header enumerator, after first
      /// setting pc to 5, so a throwing Dispose still ends the loop after one pass. Any exception
      /// is kept and thrown again after the loop, once current has been cleared on a normal pass.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (this.pc != 5)
        {
          try
          {
            if (this.pc == 2 || this.pc == 3)
            {
              this.pc = 5;
              LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
            }
            this.pc = 5;
            this.current = null;
          }
          catch (Exception e)
          {
            error = e;
          }
        }
        if (error != null)
          throw error;
      }

      /// <summary>
      /// Returns true only in states 2 and 3, the only states in which an enumerator is open and
      /// Close has work to do.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
              break;
            case 2:
              return true;
            case 3:
              return true;
            case 1:
            case 4:
              return false;
            case 5:
              return false;
          }
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override DeclarationInObject LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// The new object starts with no enumerator as well as pc 0, so it opens its own header
      /// enumerator when it reaches that step.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<DeclarationInObject> GetFreshEnumerator()
      {
        PrismPathResolution.ProcedureDeclarationSequence cursor;
        cursor = new PrismPathResolution.ProcedureDeclarationSequence(this.ctx, this.phacc, this.pbacc, this.range, this.declRef, null, 0, null);
        return cursor;
      }
    }

    /// <summary>
    /// Builds the procedure reference from the node's name, chooses the position range and returns
    /// a ProcedureDeclarationSequence over the folded header and body.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureDeclarationClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.ProcedureDeclaration, Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>>, Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>>, FSharpList<Vallavan.Syntax.Position>, IEnumerable<PrismPathResolution.DeclarationInObject>>
    {
      [DebuggerNonUserCode]
      internal ProcedureDeclarationClosure()
        : base()
      {
      }

      public override IEnumerable<PrismPathResolution.DeclarationInObject> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.ProcedureDeclaration node, Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> phacc, Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> pbacc, FSharpList<Vallavan.Syntax.Position> p)
      {
        Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, FSharpList<Vallavan.Syntax.Position>> source = phacc.Source;
        Vallavan.Syntax.ProcedureScope scope = source.Item2;
        FSharpList<Vallavan.Syntax.Position> ppsn = source.Item6;
        FSharpList<Vallavan.Syntax.Annotation> annotations = source.Item1;
        FSharpList<Vallavan.Syntax.Position> rhs;
        // A Local scope carries its own positions, which are turned into a list; a Global scope
        // adds none.
        if (!scope.IsGlobal)
          rhs = ListModule.OfSeq(((Vallavan.Syntax.ProcedureScope.Local) scope).Item);
        else
          rhs = FSharpList<Vallavan.Syntax.Position>.Empty;
        // Order: the positions of every annotation in list order, then the scope positions, then
        // the header positions from Source.Item6.
        FSharpList<Vallavan.Syntax.Position> positions = Operators.op_Append(ListModule.Collect(PrismPathResolution.AnnotationPositions.Instance, annotations), Operators.op_Append(rhs, ppsn));
        Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>> source1 = pbacc.Source;
        FSharpList<Vallavan.Syntax.Position> rhs1 = source1.Item3;
        FSharpList<Vallavan.Syntax.Position> range1;
        // Range rule: if header and body positions are both empty, the call's own p is used. If
        // only one side is empty, the other side is used alone. Otherwise the header positions
        // come first and the body positions follow. For example, header [h1] with body [] gives
        // [h1]; header [] with body [b1, b2] gives [b1, b2].
        if (positions.IsEmpty)
        {
          if (rhs1.IsEmpty)
            range1 = p;
          else
            range1 = rhs1;
        }
        else if (rhs1.IsEmpty)
          range1 = positions;
        else
          range1 = Operators.op_Append(positions, rhs1);
        // The reference depends only on the node's name as returned by SyntaxExtensions.get_Name.
        SemanticAnalysis.DeclarationReference declRef = SemanticAnalysis.DeclarationReference.NewProcedureDeclarationReference(Vallavan.Syntax.Extensions.SyntaxExtensions.get_Name(node));
        return new PrismPathResolution.ProcedureDeclarationSequence(ctx, phacc, pbacc, range1, declRef, null, 0, null);
      }

      internal static readonly ProcedureDeclarationClosure Instance = new ProcedureDeclarationClosure();
    }

    /// <summary>
    /// States: 0 not started, 1 event reference yielded, 2 resolved identifier yielded, 3 handed
    /// over to the body, 4 finished. The output order is the event declaration, then the resolution
    /// of id1, then all of pbacc.Result.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class EventDeclarationSequence : GeneratedSequenceBase<PrismPathResolution.DeclarationInObject>
    {
      public Vallavan.Index.WorkspaceSymbolIndex index;
      public SemanticAnalysis.NodePath ctx;
      public Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> pbacc;
      /// <summary>
      /// Fed from Item2 of the folded event header's Source.
      /// </summary>
      public Vallavan.Syntax.Identifier id2;
      /// <summary>
      /// Fed from Item1 of the same Source; it is the first argument of the event reference and the
      /// identifier that gets resolved.
      /// </summary>
      public Vallavan.Syntax.Identifier id1;
      /// <summary>
      /// The combined range from EventDeclarationClosure, used for both yielded items.
      /// </summary>
      public FSharpList<Vallavan.Syntax.Position> range;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationInObject current;

      public EventDeclarationSequence(Vallavan.Index.WorkspaceSymbolIndex index, SemanticAnalysis.NodePath ctx, Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> pbacc, Vallavan.Syntax.Identifier id2, Vallavan.Syntax.Identifier id1, FSharpList<Vallavan.Syntax.Position> range, int pc, DeclarationInObject current)
        : base()
      {
        this.index = index;
        this.ctx = ctx;
        this.pbacc = pbacc;
        this.id2 = id2;
        this.id1 = id1;
        this.range = range;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Trace: the first call yields the rm result for an event reference built from (id1, id2).
      /// The second call yields the rm result for whatever ctx.Resolve returns for id1 with the
      /// stored index. The third call places pbacc.Result in next and returns 2 to hand over to it.
      /// Later calls return 0.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<PrismPathResolution.DeclarationInObject> next)
      {
        switch (this.pc)
        {
          case 1:
            this.pc = 2;
            // The resolution runs lazily at this step, not when the closure builds the sequence,
            // so it uses the index's contents at enumeration time.
            this.current = PrismPathResolution.rm(this.ctx, this.ctx.Resolve(this.id1, this.index), this.range);
            return 1;
          case 2:
            this.pc = 3;
            next = this.pbacc.Result;
            return 2;
          case 3:
            this.pc = 4;
            break;
          case 4:
            break;
          default:
            this.pc = 1;
            this.current = PrismPathResolution.rm(this.ctx, SemanticAnalysis.DeclarationReference.NewEventDeclarationReference(this.id1, this.id2), this.range);
            return 1;
        }
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Nothing is held open, so moving to the final state 4 is enough to make later calls return
      /// 0.
      /// </summary>
      public override void Close()
      {
        this.pc = 4;
      }

      /// <summary>
      /// Every state reports false, because no inner enumerator is ever opened.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
              break;
            case 1:
              return false;
            case 2:
              return false;
            case 3:
              return false;
          }
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override DeclarationInObject LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// The index is carried into the new object along with the other inputs, so a replay resolves
      /// against the same index.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<DeclarationInObject> GetFreshEnumerator()
      {
        PrismPathResolution.EventDeclarationSequence cursor;
        cursor = new PrismPathResolution.EventDeclarationSequence(this.index, this.ctx, this.pbacc, this.id2, this.id1, this.range, 0, null);
        return cursor;
      }
    }

    /// <summary>
    /// Unlike the other closures, this one keeps a WorkspaceSymbolIndex and passes it to each
    /// sequence it creates, so it has no shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class EventDeclarationClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>>, Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>>, FSharpList<Vallavan.Syntax.Position>, IEnumerable<PrismPathResolution.DeclarationInObject>>
    {
      public Vallavan.Index.WorkspaceSymbolIndex index;
      [DebuggerNonUserCode]
      internal EventDeclarationClosure(Vallavan.Index.WorkspaceSymbolIndex index)
        : base()
      {
        this.index = index;
      }

      public override IEnumerable<PrismPathResolution.DeclarationInObject> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> ehacc, Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, IEnumerable<PrismPathResolution.DeclarationInObject>> pbacc, FSharpList<Vallavan.Syntax.Position> p)
      {
        Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpList<Vallavan.Syntax.Position>> source = ehacc.Source;
        Vallavan.Syntax.Identifier item2 = source.Item2;
        Vallavan.Syntax.Identifier item1 = source.Item1;
        FSharpList<Vallavan.Syntax.Position> rhs = source.Item4;
        Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>> source1 = pbacc.Source;
        FSharpList<Vallavan.Syntax.Position> rhs1 = source1.Item3;
        FSharpList<Vallavan.Syntax.Position> range1;
        // Same rule as for procedures, with the header positions taken from Source.Item4: both
        // empty gives p, one empty gives the other, and both non-empty gives header positions
        // followed by body positions.
        if (rhs.IsEmpty)
        {
          if (rhs1.IsEmpty)
            range1 = p;
          else
            range1 = rhs1;
        }
        else if (rhs1.IsEmpty)
          range1 = rhs;
        else
          range1 = Operators.op_Append(rhs, rhs1);
        // The constructor takes id2 before id1, so Item2 goes first here and Item1 ends up in id1.
        return new PrismPathResolution.EventDeclarationSequence(this.index, ctx, pbacc, item2, item1, range1, 0, null);
      }
    }

    /// <summary>
    /// Yields exactly one value, the rn result for ctx, k and p, and then stops; its states match
    /// the parameter sequence (0, 1, 2).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PropertyDeclarationSequence : GeneratedSequenceBase<PrismPathResolution.DeclarationInObject>
    {
      public SemanticAnalysis.NodePath ctx;
      public string k;
      public FSharpList<Vallavan.Syntax.Position> p;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationInObject current;

      public PropertyDeclarationSequence(SemanticAnalysis.NodePath ctx, string k, FSharpList<Vallavan.Syntax.Position> p, int pc, DeclarationInObject current)
        : base()
      {
        this.ctx = ctx;
        this.k = k;
        this.p = p;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// The first call yields and sets pc 1, the second sets pc 2 and returns 0, and every later
      /// call returns 0.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<PrismPathResolution.DeclarationInObject> next)
      {
        switch (this.pc)
        {
          case 1:
            this.pc = 2;
            break;
          case 2:
            break;
          default:
            this.pc = 1;
            this.current = PrismPathResolution.rn(this.ctx, this.k, this.p);
            return 1;
        }
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Nothing is held open, so jumping to the final state 2 is all Close needs to do.
      /// </summary>
      public override void Close()
      {
        this.pc = 2;
      }

      /// <summary>
      /// Every state reports false, because no inner enumerator is ever opened.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
              break;
            case 1:
              return false;
            case 2:
              return false;
          }
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override DeclarationInObject LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// A new object over ctx, k and p at state 0, so a replay yields the rn result again.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<DeclarationInObject> GetFreshEnumerator()
      {
        PrismPathResolution.PropertyDeclarationSequence cursor;
        cursor = new PrismPathResolution.PropertyDeclarationSequence(this.ctx, this.k, this.p, 0, null);
        return cursor;
      }
    }

    /// <summary>
    /// Wraps only the node path, k and p into a PropertyDeclarationSequence; the Property node
    /// argument is not passed on.
    /// </summary>
    [Serializable]
    internal sealed class PropertyDeclarationClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Property, string, FSharpList<Vallavan.Syntax.Position>, IEnumerable<PrismPathResolution.DeclarationInObject>>
    {
      [DebuggerNonUserCode]
      internal PropertyDeclarationClosure()
        : base()
      {
      }

      public override IEnumerable<PrismPathResolution.DeclarationInObject> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, string k, FSharpList<Vallavan.Syntax.Position> p)
      {
        return new PrismPathResolution.PropertyDeclarationSequence(ctx, k, p, 0, null);
      }

      internal static readonly PropertyDeclarationClosure Instance = new PropertyDeclarationClosure();
    }
  }
}
