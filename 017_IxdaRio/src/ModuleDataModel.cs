/*
 * Models a module as one of two cases: an agent for a workspace module, or an unresolved module
 * reference paired with its required-module status. Outside code builds values through NewAgent
 * and NewUnresolved because the base constructor is internal, and IsAgent, IsUnresolved and Tag
 * report the case. Equality and hashing first separate the cases by tag, then compare or mix that
 * case's fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace IxdaRio;

[Serializable]
public abstract class ModuleDataModel : IEquatable<ModuleDataModel>, IStructuralEquatable {
    internal ModuleDataModel() {
    }

    public static ModuleDataModel NewAgent(IWorkspaceModuleAgent _agent) => new Agent(_agent);

    public bool IsAgent => this is Agent;

    public static ModuleDataModel NewUnresolved(ModuleRef _moduleRef, RequiredModuleStatus _status) =>
        new Unresolved(_moduleRef, _status);

    public bool IsUnresolved => this is Unresolved;

    /// <summary>
    /// Tag is 0 for Agent and 1 for Unresolved; both Equals overloads compare tags before casting,
    /// so each cast only meets its own case.
    /// </summary>
    public int Tag => this is Unresolved ? 1 : 0;

    /// <summary>
    /// The "%+A" format prints the case name with its field values.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleDataModel, string>>(
            new PrintfFormat<FSharpFunc<ModuleDataModel, string>, Unit, string, string, ModuleDataModel>("%+A")).Invoke(this);

    /// <summary>
    /// The hash is seeded with the tag (0 or 1), and each field is folded in by adding its hash and
    /// shifted copies of the running value to a fixed constant. Unresolved folds status before
    /// moduleRef, so changing that order changes the hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        int hash;
        if (this is Agent agentCase) {
            hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IWorkspaceModuleAgent>(comp, agentCase._agent) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        var unresolved = (Unresolved)this;
        hash = 1;
        hash = -1640531527 + (unresolved._status.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (unresolved._moduleRef.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// For Unresolved, status is only compared when the module references are already equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is not ModuleDataModel other || Tag != other.Tag) {
            return false;
        }
        if (this is Agent agentCase) {
            var otherAgent = (Agent)other;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IWorkspaceModuleAgent>(comp, agentCase._agent, otherAgent._agent);
        }
        var unresolved = (Unresolved)this;
        var otherUnresolved = (Unresolved)other;
        if (unresolved._moduleRef.Equals((object)otherUnresolved._moduleRef, comp)) {
            return unresolved._status.Equals((object)otherUnresolved._status, comp);
        }
        return false;
    }

    /// <summary>
    /// Agents use F# ER equality here, and Unresolved fields use their own Equals without a
    /// comparer.
    /// </summary>
    public bool Equals(ModuleDataModel obj) {
        if (obj is null || Tag != obj.Tag) {
            return false;
        }
        if (this is Agent agentCase) {
            var otherAgent = (Agent)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IWorkspaceModuleAgent>(agentCase._agent, otherAgent._agent);
        }
        var unresolved = (Unresolved)this;
        var otherUnresolved = (Unresolved)obj;
        if (unresolved._moduleRef.Equals(otherUnresolved._moduleRef)) {
            return unresolved._status.Equals(otherUnresolved._status);
        }
        return false;
    }

    /// <summary>
    /// Null and objects of other types return false.
    /// </summary>
    public sealed override bool Equals(object obj) =>
        obj is ModuleDataModel other && Equals(other);

    [Serializable]
    public class Agent : ModuleDataModel {
        internal readonly IWorkspaceModuleAgent _agent;

        internal Agent(IWorkspaceModuleAgent _agent) {
            this._agent = _agent;
        }

        public IWorkspaceModuleAgent agent => _agent;
    }

    [Serializable]
    public class Unresolved : ModuleDataModel {
        internal readonly ModuleRef _moduleRef;
        internal readonly RequiredModuleStatus _status;

        internal Unresolved(ModuleRef _moduleRef, RequiredModuleStatus _status) {
            this._moduleRef = _moduleRef;
            this._status = _status;
        }

        public ModuleRef moduleRef => _moduleRef;

        public RequiredModuleStatus status => _status;
    }
}
