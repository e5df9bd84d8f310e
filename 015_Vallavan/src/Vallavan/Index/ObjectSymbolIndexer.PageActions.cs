/*
 * Turns folded page-action syntax into flat, lazily produced sequences of ObjectIndexSearchResult
 * values for the symbol index. Each node kind (group, action reference, custom action, system
 * action, file upload, area) has a sequence type built on FSharp.Core's GeneratedSequenceBase,
 * whose GenerateNext is a state machine driven by an integer State field. A matching function
 * object takes the folded child results in one Invoke call and returns a new sequence over them.
 * Every sequence first yields one node stamped with options.context and then hands the rest of the
 * enumeration to an already-folded child enumerable. The group and area sequences also walk a
 * second child enumerable themselves, so they must be closed while that enumerator is open for it
 * to be disposed.
 */
namespace Vallavan.Index
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Reflection;
  public static partial class ObjectSymbolIndexer
  {
    internal sealed partial class PageActionGroupSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
      /// <summary>
      /// Follows the GeneratedSequenceBase contract: return 1 after placing an item in current, 2
      /// after placing a continuation in next, and 0 when finished. State 0 yields the group node,
      /// State 1 opens pacc.Result, and State 3 yields each property result. When that enumerator
      /// runs out it is disposed and the rest of the sequence becomes paacc.Result. For example,
      /// two property results and one page-action result come out as group node, property,
      /// property, and then the page action through the continuation.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
      {
        // Stays false unless a case below moved the enumerator forward; falling out of the switch
        // with false takes the dispose-and-hand-off path after it.
        bool hasItem = false;
        switch (this.State) {
          // Reached on the second call, after the group node was yielded. The property results are
          // only enumerated now, so a consumer that stops after the first item never touches them.
          case 1:
            this.@enum = this.pacc.Result.GetEnumerator();
            // State becomes 2 before MoveNext, so if MoveNext throws, CheckClose reports true and
            // Close disposes the enumerator that was just opened.
            this.State = 2;
            hasItem = this.@enum.MoveNext();
            break;
          
          // State 2 only survives a call when MoveNext threw. A later call lands here with hasItem
          // false and goes straight to disposal and the hand-off to paacc.Result.
          case 2:
            break;
          
          // State 3 means the previous call yielded a property result, so this call advances to
          // the next one instead of reopening pacc.Result.
          case 3:
            hasItem = this.@enum.MoveNext();
            break;
          
          // State 4 is set just before handing off to paacc.Result. If GenerateNext is called
          // again in this state, nothing is left, so the machine moves to the terminal state and
          // reports the end.
          case 4:
            this.State = 5;
            this.current = null;
            return 0;
          
          // Terminal state: each further call clears current and returns 0.
          case 5:
            this.current = null;
            return 0;
          
          // State 0 is the start state set by the factory and by GetFreshEnumerator. The group
          // node's own property and page-action lists are left empty because those children follow
          // it as separate items in this same sequence.
          default:
            this.State = 1;
            this.current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(PageActionIndexNode<SymbolContext>.NewGroup(new PageActionGroupIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(this.options.context), this.GroupName, ListModule.Empty<PropertyIndexNode<SymbolContext>>(), ListModule.Empty<PageActionIndexNode<SymbolContext>>())));
            return 1;
        }
        if (hasItem) {
          // Recording state 3 makes the next call advance the open enumerator rather than open
          // pacc.Result a second time.
          this.State = 3;
          this.current = this.@enum.Current;
          return 1;
        }
        // State is set to 5 before Dispose, so if Dispose throws, Close sees a finished sequence
        // and does not dispose the same enumerator again.
        this.State = 5;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
        // Clearing the field drops the reference to the spent enumerator; Close only disposes in
        // states 2 and 3, which are no longer reachable.
        this.@enum = null;
        this.State = 4;
        // Returning 2 lets the base class continue with paacc.Result in place of this sequence.
        // The page-action results stream from their own enumerable, and this machine keeps no
        // further state for them.
        next = this.paacc.Result;
        return 2;
      }
      
      /// <summary>
      /// Runs when enumeration stops early. Only states 2 and 3 hold an open enumerator, and that
      /// enumerator is disposed; any other state is just marked finished. The loop ends after one
      /// pass because State is set to 5 both before Dispose and after the switch. If Dispose
      /// throws, the error is caught, kept, and rethrown only once the state is terminal.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (this.State != 5) {
          try {
            switch (this.State) {
              case 2:
              case 3:
                this.State = 5;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                break;
            }
            this.State = 5;
            this.current = null;
          }
          catch (global::System.Exception exception) {
            // A RuntimeWrappedException carries a thrown object that does not derive from
            // Exception; its WrappedException is taken out here so the inner object is what Close
            // rethrows.
            object unwrapped = ((exception is global::System.Runtime.CompilerServices.RuntimeWrappedException) ? (((global::System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException) : exception);
            error = (Exception)unwrapped;
          }
        }
        if (error != null) {
          throw error;
        }
      }
      
      public override bool CheckClose
      {
        get
        {
          switch (this.State) {
            case 0:
              return false;
              
            case 1:
              return false;
              
            case 2:
              return true;
              
            case 3:
              return true;
              
            case 4:
              return false;
              
            case 5:
              return false;
              
            default:
              return false;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override ObjectIndexSearchResult<SymbolContext> LastGenerated
      {
        get
        {
          return this.current;
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
      {
        return new ObjectSymbolIndexer.PageActionGroupSearchSequence(this.options, this.GroupName, this.pacc, this.paacc, default(global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>>), 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Four-argument function object. Invoke builds a group search sequence for aid over the folded
    /// property results and the folded page-action results. No work happens until the returned
    /// sequence is enumerated.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionAreaIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
      /// <summary>
      /// Captured options. Their context is wrapped in Some and stored in the group node of each
      /// sequence this builds.
      /// </summary>
      public ObjectSymbolIndexOptions options;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PageActionAreaIndexer(ObjectSymbolIndexOptions options)
      {
        this.options = options;
      }
      
      public override global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paacc)
      {
        return new ObjectSymbolIndexer.PageActionGroupSearchSequence(this.options, aid, pacc, paacc, default(global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>>), 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Yields one ActionRef node and then continues with the folded property results. It holds no
    /// enumerator of its own, so ending it early needs no disposal.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ActionRefSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
      public ObjectSymbolIndexOptions options;
      
      /// <summary>
      /// Identifier stored in the yielded node and copied into every fresh enumerator.
      /// </summary>
      public global::Vallavan.Syntax.Identifier NodeId;
      
      /// <summary>
      /// Folded referenced identifier. Only its Source goes into the yielded node; the sequence
      /// never enumerates it.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> ridacc;
      
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
      
      /// <summary>
      /// 0 means start, 1 means the node was yielded, 2 means the rest was handed off to
      /// pacc.Result, and 3 means finished.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexSearchResult<SymbolContext> current;
      
      /// <summary>
      /// pc is the starting state and current the initial item. Every caller in this file passes 0
      /// and a default value, so enumeration begins at the node.
      /// </summary>
      public ActionRefSequence(ObjectSymbolIndexOptions options, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> ridacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
      {
        this.options = options;
        this.NodeId = aid;
        this.ridacc = ridacc;
        this.pacc = pacc;
        this.State = pc;
        this.current = current;
      }
      
      /// <summary>
      /// A sequence with one node and a continuation. Call one yields the node and returns 1, call
      /// two sets next to pacc.Result and returns 2, and any later call returns 0. With three
      /// property results, the consumer sees the node followed by those three.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
      {
        switch (this.State) {
          case 1:
            this.State = 2;
            // The property results are not copied; the base class enumerates pacc.Result directly
            // from here on.
            next = this.pacc.Result;
            return 2;
          
          case 2:
            this.State = 3;
            this.current = null;
            return 0;
          
          case 3:
            this.current = null;
            return 0;
          
          // State 0 builds the ActionRef node with the context, NodeId, and ridacc.Source. Its
          // property list is empty because the property results follow as separate items.
          default:
            this.State = 1;
            this.current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(PageActionIndexNode<SymbolContext>.NewActionRef(new ActionRefIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(this.options.context), this.NodeId, this.ridacc.Source, ListModule.Empty<PropertyIndexNode<SymbolContext>>())));
            return 1;
        }
      }
      
      /// <summary>
      /// No enumerator is held, so closing only moves to the terminal state; any later GenerateNext
      /// returns 0.
      /// </summary>
      public override void Close()
      {
        this.State = 3;
      }
      
      /// <summary>
      /// False in every state, since this sequence never owns anything that Close would have to
      /// dispose.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State) {
            case 0:
              return false;
              
            case 1:
              return false;
              
            case 2:
              return false;
              
            case 3:
              return false;
              
            default:
              return false;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override ObjectIndexSearchResult<SymbolContext> LastGenerated
      {
        get
        {
          return this.current;
        }
      }
      
      /// <summary>
      /// A new instance in state 0 with the same inputs, so each enumeration yields the node again
      /// and then re-reads pacc.Result.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
      {
        return new ObjectSymbolIndexer.ActionRefSequence(this.options, this.NodeId, this.ridacc, this.pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Function object taking four arguments at once. Invoke returns a new ActionRefSequence for
    /// aid, the folded referenced identifier, and the folded property results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionRefSequenceFactory : OptimizedClosures.FSharpFunc<ContainerLevel, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
      public ObjectSymbolIndexOptions options;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ActionRefSequenceFactory(ObjectSymbolIndexOptions options)
      {
        this.options = options;
      }
      
      /// <summary>
      /// Each call returns a separate sequence, so results for different actions never share state.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> ridacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
      {
        return new ObjectSymbolIndexer.ActionRefSequence(this.options, aid, ridacc, pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Same three-step machine as ActionRefSequence: yield a CustomAction node, hand off to the
    /// folded property results, then stop.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class CustomActionSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
      public ObjectSymbolIndexOptions options;
      
      public global::Vallavan.Syntax.Identifier NodeId;
      
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexSearchResult<SymbolContext> current;
      
      public CustomActionSequence(ObjectSymbolIndexOptions options, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
      {
        this.options = options;
        this.NodeId = aid;
        this.pacc = pacc;
        this.State = pc;
        this.current = current;
      }
      
      /// <summary>
      /// Call one yields the node, call two continues with pacc.Result, and later calls return 0.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
      {
        switch (this.State) {
          case 1:
            this.State = 2;
            next = this.pacc.Result;
            return 2;
          
          case 2:
            this.State = 3;
            this.current = null;
            return 0;
          
          case 3:
            this.current = null;
            return 0;
          
          // The node records the context and NodeId with an empty property list; the property
          // results follow it as separate items.
          default:
            this.State = 1;
            this.current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(PageActionIndexNode<SymbolContext>.NewCustomAction(new CustomActionIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(this.options.context), this.NodeId, ListModule.Empty<PropertyIndexNode<SymbolContext>>())));
            return 1;
        }
      }
      
      /// <summary>
      /// Nothing to dispose; closing only makes any later GenerateNext return 0.
      /// </summary>
      public override void Close()
      {
        this.State = 3;
      }
      
      /// <summary>
      /// False in every state, because no state owns a disposable resource.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State) {
            case 0:
              return false;
              
            case 1:
              return false;
              
            case 2:
              return false;
              
            case 3:
              return false;
              
            default:
              return false;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override ObjectIndexSearchResult<SymbolContext> LastGenerated
      {
        get
        {
          return this.current;
        }
      }
      
      /// <summary>
      /// A fresh instance in state 0, so a second enumeration starts again from the node.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
      {
        return new ObjectSymbolIndexer.CustomActionSequence(this.options, this.NodeId, this.pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Three-argument function object. Invoke returns a new CustomActionSequence for aid over the
    /// folded property results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CustomActionSequenceFactory : OptimizedClosures.FSharpFunc<ContainerLevel, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
      public ObjectSymbolIndexOptions options;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CustomActionSequenceFactory(ObjectSymbolIndexOptions options)
      {
        this.options = options;
      }
      
      public override global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
      {
        return new ObjectSymbolIndexer.CustomActionSequence(this.options, aid, pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Same three-step machine: yield a SystemAction node with empty property and trigger lists,
    /// continue with the folded property results, then stop.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class SystemActionSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
      public ObjectSymbolIndexOptions options;
      
      public global::Vallavan.Syntax.Identifier NodeId;
      
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexSearchResult<SymbolContext> current;
      
      public SystemActionSequence(ObjectSymbolIndexOptions options, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
      {
        this.options = options;
        this.NodeId = aid;
        this.pacc = pacc;
        this.State = pc;
        this.current = current;
      }
      
      /// <summary>
      /// Call one yields the node, call two continues with pacc.Result, and later calls return 0.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
      {
        switch (this.State) {
          case 1:
            this.State = 2;
            next = this.pacc.Result;
            return 2;
          
          case 2:
            this.State = 3;
            this.current = null;
            return 0;
          
          case 3:
            this.current = null;
            return 0;
          
          // Only the context and NodeId are filled in; properties arrive as following items and
          // the trigger list stays empty.
          default:
            this.State = 1;
            this.current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(PageActionIndexNode<SymbolContext>.NewSystemAction(new SystemActionIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(this.options.context), this.NodeId, ListModule.Empty<PropertyIndexNode<SymbolContext>>(), ListModule.Empty<TriggerIndexNode<SymbolContext>>())));
            return 1;
        }
      }
      
      /// <summary>
      /// No enumerator is held; moving to state 3 is all that closing needs.
      /// </summary>
      public override void Close()
      {
        this.State = 3;
      }
      
      /// <summary>
      /// False in every state, so the base class never has to call Close for cleanup.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State) {
            case 0:
              return false;
              
            case 1:
              return false;
              
            case 2:
              return false;
              
            case 3:
              return false;
              
            default:
              return false;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override ObjectIndexSearchResult<SymbolContext> LastGenerated
      {
        get
        {
          return this.current;
        }
      }
      
      /// <summary>
      /// A fresh instance in state 0, so each enumeration yields the node again.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
      {
        return new ObjectSymbolIndexer.SystemActionSequence(this.options, this.NodeId, this.pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Three-argument function object. Invoke builds a SystemActionSequence for aid over the folded
    /// property results, so its output starts with a SystemAction node.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionPropertyIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
      public ObjectSymbolIndexOptions options;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PageActionPropertyIndexer(ObjectSymbolIndexOptions options)
      {
        this.options = options;
      }
      
      public override global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
      {
        return new ObjectSymbolIndexer.SystemActionSequence(this.options, aid, pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Same three-step machine: yield a FileUploadAction node with empty property and trigger
    /// lists, continue with the folded property results, then stop.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class FileUploadSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
      public ObjectSymbolIndexOptions options;
      
      public global::Vallavan.Syntax.Identifier NodeId;
      
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexSearchResult<SymbolContext> current;
      
      public FileUploadSequence(ObjectSymbolIndexOptions options, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
      {
        this.options = options;
        this.NodeId = aid;
        this.pacc = pacc;
        this.State = pc;
        this.current = current;
      }
      
      /// <summary>
      /// Call one yields the node, call two continues with pacc.Result, and later calls return 0.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
      {
        switch (this.State) {
          case 1:
            this.State = 2;
            next = this.pacc.Result;
            return 2;
          
          case 2:
            this.State = 3;
            this.current = null;
            return 0;
          
          case 3:
            this.current = null;
            return 0;
          
          // The node carries the context and NodeId; its child lists are empty because the
          // property results follow as separate items.
          default:
            this.State = 1;
            this.current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(PageActionIndexNode<SymbolContext>.NewFileUploadAction(new FileUploadActionIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(this.options.context), this.NodeId, ListModule.Empty<PropertyIndexNode<SymbolContext>>(), ListModule.Empty<TriggerIndexNode<SymbolContext>>())));
            return 1;
        }
      }
      
      /// <summary>
      /// No enumerator is held; closing only marks the sequence finished.
      /// </summary>
      public override void Close()
      {
        this.State = 3;
      }
      
      /// <summary>
      /// False in every state, since nothing here needs disposal.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State) {
            case 0:
              return false;
              
            case 1:
              return false;
              
            case 2:
              return false;
              
            case 3:
              return false;
              
            default:
              return false;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override ObjectIndexSearchResult<SymbolContext> LastGenerated
      {
        get
        {
          return this.current;
        }
      }
      
      /// <summary>
      /// A fresh instance in state 0 over the same inputs.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
      {
        return new ObjectSymbolIndexer.FileUploadSequence(this.options, this.NodeId, this.pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Three-argument function object. Invoke returns a new FileUploadSequence for aid over the
    /// folded property results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FileUploadSequenceFactory : OptimizedClosures.FSharpFunc<ContainerLevel, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
      public ObjectSymbolIndexOptions options;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FileUploadSequenceFactory(ObjectSymbolIndexOptions options)
      {
        this.options = options;
      }
      
      public override global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
      {
        return new ObjectSymbolIndexer.FileUploadSequence(this.options, aid, pacc, 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
    
    /// <summary>
    /// Same five-state machine as the group sequence, but the order is reversed. After the Area
    /// node it walks the page-action results itself and then hands off to the property results.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class PageAreaSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
      public ObjectSymbolIndexOptions options;
      
      public global::Vallavan.Syntax.Identifier NodeId;
      
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paacc;
      
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
      
      /// <summary>
      /// Open enumerator over paacc.Result. It is non-null only while State is 2 or 3, and Close
      /// disposes it in those states.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexSearchResult<SymbolContext> current;
      
      public PageAreaSequence(ObjectSymbolIndexOptions options, global::Vallavan.Syntax.Identifier aid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, int pc, ObjectIndexSearchResult<SymbolContext> current)
      {
        this.options = options;
        this.NodeId = aid;
        this.paacc = paacc;
        this.pacc = pacc;
        this.@enum = @enum;
        this.State = pc;
        this.current = current;
      }
      
      /// <summary>
      /// State 0 yields the Area node, State 1 opens paacc.Result, and State 3 yields each
      /// page-action result. When those run out, the enumerator is disposed and the continuation
      /// becomes pacc.Result. For example, one page action and two properties come out as area
      /// node, page action, property, property.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
      {
        bool hasItem = false;
        switch (this.State) {
          case 1:
            // The page-action results are only enumerated after the area node was consumed, so
            // stopping after the first item never opens them.
            this.@enum = this.paacc.Result.GetEnumerator();
            // Set before MoveNext so that a throwing MoveNext leaves a state that CheckClose
            // reports and Close disposes.
            this.State = 2;
            hasItem = this.@enum.MoveNext();
            break;
          
          // Only left standing when MoveNext threw; a later call falls through with hasItem false
          // to disposal and the hand-off.
          case 2:
            break;
          
          case 3:
            hasItem = this.@enum.MoveNext();
            break;
          
          // State 4 follows the hand-off to pacc.Result; a call here finishes the sequence.
          case 4:
            this.State = 5;
            this.current = null;
            return 0;
          
          case 5:
            this.current = null;
            return 0;
          
          // The Area node's property and page-action lists are empty because both kinds of
          // children come after it in this sequence.
          default:
            this.State = 1;
            this.current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(PageActionIndexNode<SymbolContext>.NewArea(new PageActionAreaIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(this.options.context), this.NodeId, ListModule.Empty<PropertyIndexNode<SymbolContext>>(), ListModule.Empty<PageActionIndexNode<SymbolContext>>())));
            return 1;
        }
        if (hasItem) {
          this.State = 3;
          this.current = this.@enum.Current;
          return 1;
        }
        // Marked finished before Dispose so that a throwing Dispose cannot lead Close to dispose
        // the same enumerator again.
        this.State = 5;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
        this.@enum = null;
        this.State = 4;
        // Returning 2 with pacc.Result lets the property results stream directly after the page
        // actions.
        next = this.pacc.Result;
        return 2;
      }
      
      public override void Close()
      {
        Exception error = null;
        while (this.State != 5) {
          try {
            switch (this.State) {
              case 2:
              case 3:
                this.State = 5;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                break;
            }
            this.State = 5;
            this.current = null;
          }
          catch (global::System.Exception exception) {
            object unwrapped = ((exception is global::System.Runtime.CompilerServices.RuntimeWrappedException) ? (((global::System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException) : exception);
            error = (Exception)unwrapped;
          }
        }
        if (error != null) {
          throw error;
        }
      }
      
      /// <summary>
      /// True only while paacc.Result's enumerator is open (states 2 and 3), which is when Close
      /// has something to dispose.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State) {
            case 0:
              return false;
              
            case 1:
              return false;
              
            case 2:
              return true;
              
            case 3:
              return true;
              
            case 4:
              return false;
              
            case 5:
              return false;
              
            default:
              return false;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override ObjectIndexSearchResult<SymbolContext> LastGenerated
      {
        get
        {
          return this.current;
        }
      }
      
      /// <summary>
      /// A new instance in state 0 with no enumerator, so each enumeration reopens paacc.Result and
      /// shares no state with earlier ones.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
      {
        return new ObjectSymbolIndexer.PageAreaSequence(this.options, this.NodeId, this.paacc, this.pacc, default(global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>>), 0, default(ObjectIndexSearchResult<SymbolContext>));
      }
    }
  }
}
