/*
 * Defines the message type a workspace discovery agent receives, laid out as a closed set of five
 * cases told apart by an integer tag from 0 to 4. Start and Stop each carry a reply channel on
 * which the handler can send back either success or an exception. CriticalDataflowError carries an
 * exception, and OnDiscovery carries a file path together with a discovery result.
 * ProcessDependencies has no payload and is served as one shared instance. Callers build messages
 * through the New* factories or the ProcessDependencies property, branch on Tag or the Is* flags,
 * and use Descriptor to classify a message by case name and kind.
 */
using System;

namespace Vallavan.Workspace;

/// <summary>
/// The F# attributes mark this as a sum type that can only be named through its qualified case
/// names. The debugger shows the result of __DebugDisplay in place of the raw object.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public class WorkspaceDiscoveryAgentMessage : global::System.IEquatable<global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>, global::System.Collections.IStructuralEquatable
{
    /// <summary>
    /// The case index. Each nested case class passes a fixed value to the base constructor, so Tag
    /// always agrees with the runtime subclass: 0 Start, 1 Stop, 2 CriticalDataflowError, 3
    /// OnDiscovery, 4 ProcessDependencies.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal so that only the case classes and the ProcessDependencies singleton can choose a
    /// tag. DynamicDependency tells the trimmer to keep this type's fields, properties and nested
    /// types, because reflection-based printing in ToString and __DebugDisplay reads them at run
    /// time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode,
     global::System.Diagnostics.CodeAnalysis.DynamicDependency(
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
         | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
         | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
         | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
         | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
         | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
         typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
    internal WorkspaceDiscoveryAgentMessage(int _tag)
    {
        this._tag = _tag;
    }
    /// <summary>
    /// Builds a Start message around the caller's reply channel. The handler is meant to answer on
    /// that channel with an Ok unit or an Error exception, so a caller posting and awaiting a reply
    /// can find out whether starting succeeded.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage NewStart(global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> item) => new global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Start(item);
    /// <summary>
    /// Compares only the tag, which is cheaper than a type test and gives the same answer because
    /// each subclass fixes its own tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode,
     global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsStart => _tag == 0;
    /// <summary>
    /// Builds a Stop message. Its reply channel has the same result shape as Start's, so the caller
    /// awaiting a stop learns of success or of the exception that ended it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage NewStop(global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> item) => new global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Stop(item);
    [global::System.Diagnostics.DebuggerNonUserCode,
     global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsStop => _tag == 1;
    /// <summary>
    /// Wraps an exception raised in the processing pipeline so that it can reach the agent as an
    /// ordinary message instead of being thrown on another thread.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage NewCriticalDataflowError(global::System.Exception item) => new global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.CriticalDataflowError(item);
    [global::System.Diagnostics.DebuggerNonUserCode,
     global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCriticalDataflowError => _tag == 2;
    /// <summary>
    /// Pairs the file path where something was discovered with the discovery result itself. Both
    /// values are kept as given and are compared field by field in Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage NewOnDiscovery(global::Vallavan.FileSystem.FilePath item1, global::Vallavan.Workspace.WorkspaceDiscovery item2) => new global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscovery(item1, item2);
    [global::System.Diagnostics.DebuggerNonUserCode,
     global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsOnDiscovery => _tag == 3;
    /// <summary>
    /// ProcessDependencies carries no data, so one instance with tag 4 is created once and reused.
    /// There is no subclass for this case, so its runtime type is the base class itself.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage _unique_ProcessDependencies = new global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage(4);
    /// <summary>
    /// Every read returns the same object, so reference comparison also works for this case, and
    /// posting it repeatedly allocates nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage ProcessDependencies
    {
        [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        get => _unique_ProcessDependencies;
    }
    [global::System.Diagnostics.DebuggerNonUserCode,
     global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsProcessDependencies => _tag == 4;
    /// <summary>
    /// Exposes the case index for switch statements such as the one in Descriptor. The values match
    /// the UnionCase numbers in the CompilationMapping attributes above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag => _tag;
    /// <summary>
    /// Formats the message for the debugger with the F# structured printer. It uses a different
    /// format string from ToString, and the switch has only a discard arm, so every case takes the
    /// same path.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode, global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() => this switch
    { _ => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this)!, };
    
    
    /// <summary>
    /// Renders the message with F# structured "%+A" formatting. That formatter reads the case and
    /// its fields by reflection, which is why the DynamicDependency attributes keep those members
    /// available.
    /// </summary>
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>("%+A")).Invoke(this)!;
    /// <summary>
    /// Hands hashing to a helper in another namespace, passing the comparer through so that
    /// structural hashing can follow the caller's comparer.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) => this == null ? 0 : global::PackageCacheAsync.DiscoveryClosures.DiscoveryMessageHashCode(comp, this, null);
    /// <summary>
    /// Hashes with the F# generic equality comparer, which gives the default hash used by
    /// dictionaries and sets. It is sealed so that no case class can replace it with a hash that
    /// disagrees with Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Structural equality with an explicit comparer, handed to the same helper family as the hash
    /// so that equal messages under that comparer also hash alike.
    /// </summary>
    public bool Equals(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage obj, global::System.Collections.IEqualityComparer comp) => this == null ? obj == null : global::PackageCacheAsync.DiscoveryClosures.DiscoveryMessageEquals(this, obj, comp, null);
    /// <summary>
    /// Accepts any object, returns false for anything that is not one of these messages, and
    /// otherwise moves on to the typed overload.
    /// </summary>
    public bool Equals(object? obj, global::System.Collections.IEqualityComparer comp) => obj is global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage _4 && this.Equals(_4, comp);
    public void ReplyToDroppedMessage()
    {
    }
    /// <summary>
    /// Classifies each case for code that handles messages generically. Start and Stop are critical
    /// external commands, ProcessDependencies is a critical internal command, and
    /// CriticalDataflowError and OnDiscovery are internal events. Each descriptor is labelled with
    /// its case name.
    /// </summary>
    public global::Vallavan.Workspace.AgentMessageDescriptor Descriptor
    {
        get
        {
            // Switches on the integer tag instead of testing types, because ProcessDependencies
            // has no subclass of its own to match against.
            switch (Tag)
            {
                // Tag 1 means a Stop. It is grouped with Start as an external command, since only
                // outside callers create these through the factories with their reply channels.
                case 1:
                    return global::Vallavan.Workspace.AgentMessageDescriptor.CriticalExternalCommand("Stop");
                // Tag 2 means a CriticalDataflowError, which is reported as an event and not as a
                // command.
                case 2:
                    return global::Vallavan.Workspace.AgentMessageDescriptor.InternalEvent("CriticalDataflowError");
                case 3:
                    return global::Vallavan.Workspace.AgentMessageDescriptor.InternalEvent("OnDiscovery");
                // Tag 4 means the shared ProcessDependencies instance. It is the only case
                // classified as a critical internal command.
                case 4:
                    return global::Vallavan.Workspace.AgentMessageDescriptor.CriticalInternalCommand("ProcessDependencies");
                // Start has tag 0, which has no case of its own and reaches this default. If a new
                // tag is added without its own case, it would also be described as Start here.
                default:
                    return global::Vallavan.Workspace.AgentMessageDescriptor.CriticalExternalCommand("Start");
            }
        }
    }
    /// <summary>
    /// Compares tags first, so different cases fail without looking at their payloads. For example,
    /// Start (tag 0) against Stop (tag 1) returns false at once. After that, the cast of obj in
    /// each arm cannot fail, because equal tags mean the same subclass. Two ProcessDependencies
    /// values share tag 4, have no payload, and reach the discard arm, which returns true.
    /// </summary>
    public bool Equals(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage? obj) => this == null ? obj == null : obj != null && _tag == obj._tag && this switch
    {
        global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Start _0 => global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_0.item, ((global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Start)obj).item),
        global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Stop _1 => global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_1.item, ((global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Stop)obj).item),
        global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.CriticalDataflowError _2 => global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_2.item, ((global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.CriticalDataflowError)obj).item),
        global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscovery _3 => _3.item1.Equals(((global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscovery)obj).item1) && _3.item2.Equals(((global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscovery)obj).item2),
        _ => true
    };
    /// <summary>
    /// Sealed override of Equals, so that hashing and equality stay consistent across all case
    /// classes. It is used by collections that compare through object.
    /// </summary>
    public sealed override bool Equals(object? obj) => obj is global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage _5 && Equals(_5);
    /// <summary>
    /// The debugger shows this case through StartProxy, which exposes only the Item property and
    /// hides the raw field.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.StartProxy)), global::System.Serializable]
    public class Start : global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage
    {
        /// <summary>
        /// The reply channel given to NewStart. It is readonly, so the same channel stays attached
        /// for the whole life of the message.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> item;
        
        /// <summary>
        /// Passes tag 0 to the base class. This fixes the link between this subclass and the Start
        /// arm in Equals and the default arm in Descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        internal Start(global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> item) : base(0)
        {
            this.item = item;
        }
        
        
        /// <summary>
        /// Public, read-only access to the reply channel. The CompilationMapping values mean case
        /// 0, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> Item => item;
    }
    /// <summary>
    /// Stop has the same shape as Start and differs only in its tag. Equality and Descriptor
    /// therefore never mix up the two cases.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.StopProxy)), global::System.Serializable]
    public class Stop : global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage
    {
        /// <summary>
        /// The reply channel on which the outcome of stopping is reported.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> item;
        
        /// <summary>
        /// Passes tag 1 to the base class. Descriptor relies on that value to classify the message
        /// as the Stop command.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        internal Stop(global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> item) : base(1)
        {
            this.item = item;
        }
        
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> Item => item;
    }
    /// <summary>
    /// The case for pipeline failures. Its single field holds the exception, which Equals compares
    /// with F# generic equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.CriticalDataflowErrorProxy)), global::System.Serializable]
    public class CriticalDataflowError : global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage
    {
        /// <summary>
        /// The exception exactly as it was handed to NewCriticalDataflowError.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.Exception item;
        
        /// <summary>
        /// Passes tag 2 to the base class, which makes Descriptor report this case as an internal
        /// event.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        internal CriticalDataflowError(global::System.Exception item) : base(2)
        {
            this.item = item;
        }
        
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::System.Exception Item => item;
    }
    /// <summary>
    /// The only case with two fields. Equals compares both of them in order, and the second
    /// comparison runs only if the file paths are equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscoveryProxy)), global::System.Serializable]
    public class OnDiscovery : global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage
    {
        /// <summary>
        /// The file path that goes with the discovery result.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.FileSystem.FilePath item1;
        /// <summary>
        /// The discovery result that was reported for item1.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.Workspace.WorkspaceDiscovery item2;
        
        /// <summary>
        /// Passes tag 3 to the base class, which sends this case to the OnDiscovery arms in Equals
        /// and Descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        internal OnDiscovery(global::Vallavan.FileSystem.FilePath item1, global::Vallavan.Workspace.WorkspaceDiscovery item2) : base(3)
        {
            this.item1 = item1;
            this.item2 = item2;
        }
        
        
        /// <summary>
        /// Field 0 of case 3, exposed as Item1 to match the F# naming of unnamed fields.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.FileSystem.FilePath Item1 => item1;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.Workspace.WorkspaceDiscovery Item2 => item2;
    }
    /// <summary>
    /// A debugger view for Start. It is created by the debugger through the DebuggerTypeProxy
    /// attribute on that class and is not called by program code.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class StartProxy
    {
        /// <summary>
        /// The message being shown. It is hidden itself so that the debugger lists only the proxy's
        /// Item.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Start _obj;
        
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        public StartProxy(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Start obj)
        {
            _obj = obj;
        }
        
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> Item => _obj.item;
    }
    /// <summary>
    /// A debugger view for Stop that shows only its reply channel.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class StopProxy
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Stop _obj;
        
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        public StopProxy(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.Stop obj)
        {
            _obj = obj;
        }
        
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> Item => _obj.item;
    }
    /// <summary>
    /// A debugger view for CriticalDataflowError, letting the wrapped exception be expanded
    /// directly as Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class CriticalDataflowErrorProxy
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.CriticalDataflowError _obj;
        
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        public CriticalDataflowErrorProxy(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.CriticalDataflowError obj)
        {
            _obj = obj;
        }
        
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::System.Exception Item => _obj.item;
    }
    /// <summary>
    /// A debugger view for OnDiscovery that shows the path and the discovery result as two separate
    /// entries.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class OnDiscoveryProxy
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscovery _obj;
        
        [global::System.Diagnostics.DebuggerNonUserCode,
         global::System.Diagnostics.CodeAnalysis.DynamicDependency(
             global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
             | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
             typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage))]
        public OnDiscoveryProxy(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.OnDiscovery obj)
        {
            _obj = obj;
        }
        
        
        /// <summary>
        /// Reads the internal field directly, which works because the proxy is nested inside the
        /// message type.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.FileSystem.FilePath Item1 => _obj.item1;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1),
         global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.Workspace.WorkspaceDiscovery Item2 => _obj.item2;
    }
}
