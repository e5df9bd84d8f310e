using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using Vallavan.Syntax.AlPrismPath;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Semantics.PrismPath
{
  public static partial class PrismPathResolution
  {
    [Serializable]
    internal sealed class OnModuleNameSpace : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnModuleNameSpace(){ }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return pracc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnModuleNameSpace Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnModuleNameSpace();
    }

    [Serializable]
    internal sealed class OnModuleName : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnModuleName(){ }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return pracc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnModuleName Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnModuleName();
    }

    [Serializable]
    internal sealed class OnDotNetModuleQualifiedName : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnDotNetModuleQualifiedName(){ }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return pracc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleQualifiedName Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleQualifiedName();
    }

    [Serializable]
    internal sealed class OnDotNetModuleReference : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnDotNetModuleReference(){ }
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc)
      {
        return new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleReferenceAt(this, ctx, id, name, oref, pracc);
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleReference Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleReference();
    }

    [Serializable]
    internal sealed class OnDotNetModuleReferenceAt : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleReference parent;
      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
      public int id;
      public string name;
      public global::Vallavan.Syntax.ObjectReference oref;
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnDotNetModuleReferenceAt(global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetModuleReference parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc)
      {
        this.parent = parent;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.pracc = pracc;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return this.pracc.Result;
      }
    }

    [Serializable]
    internal sealed class OnNameSpace : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnNameSpace(){ }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pracc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return pracc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnNameSpace Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnNameSpace();
    }

    [Serializable]
    internal sealed class OnDotNetType : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnDotNetType(){ }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::Microsoft.FSharp.Core.Unit> dnaacc)
      {
        return null;
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetType Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetType();
    }

    [Serializable]
    internal sealed class OnDotNetAssembly : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.DotNetAssembly>, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OnDotNetAssembly(){ }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.DotNetAssembly>, global::Microsoft.FSharp.Core.Unit> bacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return bacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetAssembly Instance = new global::Vallavan.Semantics.PrismPath.PrismPathResolution.OnDotNetAssembly();
    }

    [Serializable]
    internal sealed class AddToBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Microsoft.FSharp.Core.Unit>
    {
      public global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Semantics.SemanticAnalysis.NodePath>.Builder builder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AddToBuilder(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Semantics.SemanticAnalysis.NodePath>.Builder builder)
      {
        this.builder = builder;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath item)
      {
        builder.Add(item);
        return null;
      }
    }

    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class NodeStepPathSteps : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Syntax.AlPrismPath.PrismPathStep>
    {
      public global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath;
      public global::Vallavan.Semantics.PrismPath.QNaming qnaming;
      public global::Microsoft.FSharp.Core.FSharpOption<int> overloadIndex;
      public global::Vallavan.Index.WorkspaceSymbolIndex symbols;
      public global::Vallavan.Semantics.SemanticAnalysis.NodePath subpath;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int pc;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Syntax.AlPrismPath.PrismPathStep current;
      public NodeStepPathSteps(global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Semantics.PrismPath.QNaming qnaming, global::Microsoft.FSharp.Core.FSharpOption<int> overloadIndex, global::Vallavan.Index.WorkspaceSymbolIndex symbols, global::Vallavan.Semantics.SemanticAnalysis.NodePath subpath, int pc, global::Vallavan.Syntax.AlPrismPath.PrismPathStep current)
      {
        this.nodePath = nodePath;
        this.qnaming = qnaming;
        this.overloadIndex = overloadIndex;
        this.symbols = symbols;
        this.subpath = subpath;
        this.pc = pc;
        this.current = current;
      }
    }
  }
}
