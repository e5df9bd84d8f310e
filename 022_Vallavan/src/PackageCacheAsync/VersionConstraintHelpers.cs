/*
 * Supplies structural hashing and equality for ResolvedModule and TraceableVersionConstraint
 * values, along with small function objects that filter, order, enumerate and log version
 * constraints. Each hash function folds field hashes in the reverse of the order its matching
 * equality function tests those fields, so a hash/equality pair must be changed together to keep
 * equal values hashing alike. The logging types are FSharpFunc closures that capture an ILogWriter
 * and the data to print. Outer closures such as WriteDependencyAction build inner ones such as
 * WriteVersionAction and hand them to an ILogWriterExtensions method, so output is built as nested
 * blocks. The static constructor fills the two shared TraceableVersionConstraintEqualityComparer
 * instances, one strict and one not.
 */
namespace PackageCacheAsync
{
    internal static class VersionConstraintHelpers
    {
        /// <summary>
        /// Hashes a resolved module through the supplied comparer. Fields are folded in the reverse
        /// of the order in which ResolvedModulesEqualWithComparer tests them, ending with
        /// resolutionOrder and version. The equality-with-comparer method also tests
        /// resolutionOrder and version, matching this hash. Any change to the field list
        /// must keep equal values producing equal hashes.
        /// </summary>
        internal static int GetResolvedModuleHashCode(System.Collections.IEqualityComparer comp, Vallavan.Workspace.ResolvedModule @this, Microsoft.FSharp.Core.Unit unitVar)
        {
            // The fold starts from zero, so the first step reduces to the constant plus
            // moduleRef's hash, because both shift terms of 0 are 0.
            int num = 0;
            // Each step mixes the running value as num << 6 plus num >> 2 (an arithmetic,
            // sign-keeping shift) before adding the next field hash; with num = 8, for instance,
            // that adds 512 + 2 = 514. The sums can pass the int range and wrap in an unchecked
            // context.
            num = -1640531527 + (@this.moduleRef.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Optional fields are hashed through GenericHashWithComparerIntrinsic, which accepts
            // None as well as Some, using the same comp that the equality method applies to them.
            num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.WorkspaceDiscovery>>(comp, @this.discovery) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.source.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCommit>>(comp, @this.packageCommit) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageSignature>>(comp, @this.packageSignature) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.module.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.FileSystem.FilePath>>(comp, @this.physicalPath) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.path.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // resolutionOrder is cast to int and added directly instead of being hashed through
            // the comparer; the equality methods compare it with ==, so equal orders still give
            // equal hashes.
            num = -1640531527 + ((int)@this.resolutionOrder + ((num << 6) + (num >> 2)));
            // System.Version is hashed with the same comp through the generic intrinsic that the
            // equality method uses for it, so a comparer that treats two versions as equal must
            // also hash them alike.
            return -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Version>(comp, @this.version) + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Compares two resolved modules field by field through comp and returns false at the first
        /// field that differs. The test order is version, resolutionOrder, path, physicalPath,
        /// module, packageSignature, packageCommit, source, discovery and finally moduleRef, whose
        /// result is returned. unitVar is not read.
        /// </summary>
        internal static bool ResolvedModulesEqualWithComparer(Vallavan.Workspace.ResolvedModule @this, Vallavan.Workspace.ResolvedModule obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar)
        {
            // The first three tests share one condition, so a version or order mismatch returns
            // false before any path or module comparison runs.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Version>(comp, @this.version, obj.version) && @this.resolutionOrder == obj.resolutionOrder && @this.path.Equals(obj.path, comp))
            {
                // physicalPath is an option compared through the generic intrinsic, so None on
                // both sides counts as a match.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.FileSystem.FilePath>>(comp, @this.physicalPath, obj.physicalPath))
                {
                    if (@this.module.Equals(obj.module, comp))
                    {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageSignature>>(comp, @this.packageSignature, obj.packageSignature))
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCommit>>(comp, @this.packageCommit, obj.packageCommit))
                            {
                                if (@this.source.Equals(obj.source, comp))
                                {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.WorkspaceDiscovery>>(comp, @this.discovery, obj.discovery))
                                    {
                                        // Reached only when the nine earlier fields all matched;
                                        // moduleRef alone now decides the result.
                                        return @this.moduleRef.Equals(obj.moduleRef, comp);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes a constraint by case. Each case seeds num with its own value (Application 1,
        /// Dependency 2, Intrinsic 0) and then folds its items from the last to the first, the
        /// reverse of the order in which ConstraintsEqualWithComparer tests them. unitVar is not
        /// read.
        /// </summary>
        internal static int GetConstraintHashCode(System.Collections.IEqualityComparer comp, Vallavan.Workspace.TraceableVersionConstraint @this, Microsoft.FSharp.Core.Unit unitVar)
        {
            int num = 0;
            if (@this is Vallavan.Workspace.TraceableVersionConstraint.Application application)
            {
                // The seed separates cases whose items hash alike. On the first step Application
                // adds (1 << 6) + (1 >> 2) = 64, Dependency adds (2 << 6) + (2 >> 2) = 128, and
                // Intrinsic adds 0.
                num = 1;
                num = -1640531527 + (application.item4.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (application.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (application.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return -1640531527 + (application.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            if (@this is Vallavan.Workspace.TraceableVersionConstraint.Dependency dependency)
            {
                num = 2;
                num = -1640531527 + (dependency.item5.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (dependency.item4.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (dependency.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (dependency.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return -1640531527 + (dependency.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            // Anything that is neither Application nor Dependency is cast to Intrinsic here; a
            // value of some other type would raise InvalidCastException instead of being hashed.
            Vallavan.Workspace.TraceableVersionConstraint.Intrinsic intrinsic = (Vallavan.Workspace.TraceableVersionConstraint.Intrinsic)@this;
            // Intrinsic is seeded with 0, so its first step is just the constant plus item3's
            // hash.
            num = 0;
            num = -1640531527 + (intrinsic.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (intrinsic.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return -1640531527 + (intrinsic.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        internal static bool ConstraintsEqualWithComparer(Vallavan.Workspace.TraceableVersionConstraint @this, Vallavan.Workspace.TraceableVersionConstraint obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar)
        {
            if (@this is Vallavan.Workspace.TraceableVersionConstraint.Application application)
            {
                // If obj is null this cast succeeds, and the field access that follows throws
                // NullReferenceException.
                Vallavan.Workspace.TraceableVersionConstraint.Application application2 = (Vallavan.Workspace.TraceableVersionConstraint.Application)obj;
                if (!application.item1.Equals(application2.item1, comp))
                {
                    return false;
                }
                if (!application.item2.Equals(application2.item2, comp))
                {
                    return false;
                }
                if (!application.item3.Equals(application2.item3, comp))
                {
                    return false;
                }
                return application.item4.Equals(application2.item4, comp);
            }
            if (@this is Vallavan.Workspace.TraceableVersionConstraint.Dependency dependency)
            {
                Vallavan.Workspace.TraceableVersionConstraint.Dependency dependency2 = (Vallavan.Workspace.TraceableVersionConstraint.Dependency)obj;
                if (!dependency.item1.Equals(dependency2.item1, comp))
                {
                    return false;
                }
                if (!dependency.item2.Equals(dependency2.item2, comp))
                {
                    return false;
                }
                if (!dependency.item3.Equals(dependency2.item3, comp))
                {
                    return false;
                }
                if (!dependency.item4.Equals(dependency2.item4, comp))
                {
                    return false;
                }
                return dependency.item5.Equals(dependency2.item5, comp);
            }
            // Uses the same fallback as GetConstraintHashCode: a value that is neither Application
            // nor Dependency is treated as Intrinsic, and both values are cast without checking.
            Vallavan.Workspace.TraceableVersionConstraint.Intrinsic intrinsic = (Vallavan.Workspace.TraceableVersionConstraint.Intrinsic)@this;
            Vallavan.Workspace.TraceableVersionConstraint.Intrinsic intrinsic2 = (Vallavan.Workspace.TraceableVersionConstraint.Intrinsic)obj;
            if (!intrinsic.item1.Equals(intrinsic2.item1, comp))
            {
                return false;
            }
            if (!intrinsic.item2.Equals(intrinsic2.item2, comp))
            {
                return false;
            }
            return intrinsic.item3.Equals(intrinsic2.item3, comp);
        }

        /// <summary>
        /// Wraps the constraint in ValueSome when its VersionConstraint is anything other than
        /// Exact, and returns ValueNone for Exact. NonInexactConstraintsEnumerable relies on this
        /// to skip Exact constraints, and since ValueOption is a struct, no option object is
        /// allocated per item.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Workspace.TraceableVersionConstraint> TryGetInexactConstraint(Vallavan.Workspace.TraceableVersionConstraint tc)
        {
            if (!(tc.Constraint is Vallavan.Workspace.VersionConstraint.Exact))
            {
                return Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Workspace.TraceableVersionConstraint>.NewValueSome(tc);
            }
            return Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Workspace.TraceableVersionConstraint>.ValueNone;
        }

        /// <summary>
        /// Returns the minimum version of an AtLeast constraint. CompareByMinimumVersionDescending
        /// calls it on both operands, so every constraint it sorts must be AtLeast.
        /// </summary>
        internal static System.Version GetMinimumVersion(Vallavan.Workspace.TraceableVersionConstraint tc)
        {
            Vallavan.Workspace.VersionConstraint constraint = tc.Constraint;
            if (!(constraint is Vallavan.Workspace.VersionConstraint.AtLeast))
            {
                // Any other constraint kind, Exact included, stops here with a plain
                // System.Exception instead of returning a version.
                throw new System.Exception("Unexpected discriminator");
            }
            Vallavan.Workspace.VersionConstraint.AtLeast atLeast = (Vallavan.Workspace.VersionConstraint.AtLeast)constraint;
            return atLeast._minimumVersion;
        }

        /// <summary>
        /// Structural equality without a comparer. Like the comparer overload, it requires
        /// version and resolutionOrder to match, and it tests them first because they are the
        /// cheapest checks. Both overloads therefore check the same fields as
        /// ResolvedModulesEqualWithComparer.
        /// </summary>
        internal static bool ResolvedModulesEqual(Vallavan.Workspace.ResolvedModule @this, Vallavan.Workspace.ResolvedModule obj, Microsoft.FSharp.Core.Unit unitVar)
        {
            // Uses GenericEqualityERIntrinsic and the parameterless Equals overloads instead of a
            // supplied comparer, so each field type's own equality decides the result.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Version>(@this.version, obj.version))
            {
                if (@this.resolutionOrder == obj.resolutionOrder)
                {
                    if (@this.path.Equals(obj.path))
                    {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.FileSystem.FilePath>>(@this.physicalPath, obj.physicalPath))
                        {
                            if (@this.module.Equals(obj.module))
                            {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageSignature>>(@this.packageSignature, obj.packageSignature))
                                {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCommit>>(@this.packageCommit, obj.packageCommit))
                                    {
                                        if (@this.source.Equals(obj.source))
                                        {
                                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.WorkspaceDiscovery>>(@this.discovery, obj.discovery))
                                            {
                                                return @this.moduleRef.Equals(obj.moduleRef);
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        internal static bool ConstraintsEqual(Vallavan.Workspace.TraceableVersionConstraint @this, Vallavan.Workspace.TraceableVersionConstraint obj, Microsoft.FSharp.Core.Unit unitVar)
        {
            if (@this is Vallavan.Workspace.TraceableVersionConstraint.Application application)
            {
                Vallavan.Workspace.TraceableVersionConstraint.Application application2 = (Vallavan.Workspace.TraceableVersionConstraint.Application)obj;
                if (!application.item1.Equals(application2.item1))
                {
                    return false;
                }
                if (!application.item2.Equals(application2.item2))
                {
                    return false;
                }
                if (!application.item3.Equals(application2.item3))
                {
                    return false;
                }
                return application.item4.Equals(application2.item4);
            }
            if (@this is Vallavan.Workspace.TraceableVersionConstraint.Dependency dependency)
            {
                Vallavan.Workspace.TraceableVersionConstraint.Dependency dependency2 = (Vallavan.Workspace.TraceableVersionConstraint.Dependency)obj;
                if (!dependency.item1.Equals(dependency2.item1))
                {
                    return false;
                }
                if (!dependency.item2.Equals(dependency2.item2))
                {
                    return false;
                }
                if (!dependency.item3.Equals(dependency2.item3))
                {
                    return false;
                }
                if (!dependency.item4.Equals(dependency2.item4))
                {
                    return false;
                }
                return dependency.item5.Equals(dependency2.item5);
            }
            Vallavan.Workspace.TraceableVersionConstraint.Intrinsic intrinsic = (Vallavan.Workspace.TraceableVersionConstraint.Intrinsic)@this;
            Vallavan.Workspace.TraceableVersionConstraint.Intrinsic intrinsic2 = (Vallavan.Workspace.TraceableVersionConstraint.Intrinsic)obj;
            if (!intrinsic.item1.Equals(intrinsic2.item1))
            {
                return false;
            }
            if (!intrinsic.item2.Equals(intrinsic2.item2))
            {
                return false;
            }
            return intrinsic.item3.Equals(intrinsic2.item3);
        }
        /// <summary>
        /// Runs once, before the first access to a static member of VersionConstraintHelpers, and
        /// stores two comparers into static fields of TraceableVersionConstraintEqualityComparer.
        /// The nested classes have their own static initializers, so reading only their Instance
        /// fields does not by itself run this constructor.
        /// </summary>
        static VersionConstraintHelpers()
        {
            // The two instances differ only in the strict flag passed to the
            // TraceableVersionConstraintEqualityComparer constructor.
            Vallavan.Workspace.TraceableVersionConstraintEqualityComparer.strictInstance = new Vallavan.Workspace.TraceableVersionConstraintEqualityComparer(strict: true);
            Vallavan.Workspace.TraceableVersionConstraintEqualityComparer.justVersionConstraintsInstance = new Vallavan.Workspace.TraceableVersionConstraintEqualityComparer(strict: false);
        }
        /// <summary>
        /// A closure that writes one VersionConstraint to the captured writer when invoked with
        /// Unit; WriteModuleAction creates it for its nested constraint block.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteConstraintAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.VersionConstraint VersionConstraint;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteConstraintAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.VersionConstraint vc)
            {
                this.writer = writer;
                this.VersionConstraint = vc;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.VersionConstraint.Write(this.writer);
                // F# represents its Unit value as null, so returning null is the normal result.
                return null;
            }
        }


        /// <summary>
        /// A closure that writes a module's path, definition and constraint; unlike
        /// WriteApplicationSourceAction, it writes no Source line.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteModuleAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.VersionConstraint VersionConstraint;

            public Vallavan.FileSystem.FilePath path;

            public Vallavan.Workspace.ModuleDefinition ModuleDefinition;

            /// <summary>
            /// The same writer is passed to the nested WriteConstraintAction, so the whole record
            /// goes to one log.
            /// </summary>
            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteModuleAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.VersionConstraint vc, Vallavan.FileSystem.FilePath path, Vallavan.Workspace.ModuleDefinition md)
            {
                this.writer = writer;
                this.VersionConstraint = vc;
                this.path = path;
                this.ModuleDefinition = md;
            }

            /// <summary>
            /// Writes in a fixed order: the Path entry and a newline, then the module definition
            /// via ModuleExtensions.WriteTo, then a nested block for the constraint.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.writer.Eq("Path", this.path.Name);
                this.writer.Newline();
                Vallavan.Workspace.ModuleExtensions.WriteTo(this.ModuleDefinition, this.writer, null);
                // The constraint is wrapped in a new WriteConstraintAction and passed to
                // __ndc2204ae12ac5c7603b78f32 without being invoked here, so that method
                // determines whether and when it is written.
                Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(this.writer, new VersionConstraintHelpers.WriteConstraintAction(this.writer, this.VersionConstraint));
                return null;
            }
        }


        /// <summary>
        /// A closure that writes the text Application and then the constraint, giving the
        /// constraint line that label.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteApplicationConstraintAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.VersionConstraint VersionConstraint;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteApplicationConstraintAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.VersionConstraint vc)
            {
                this.writer = writer;
                this.VersionConstraint = vc;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.writer.Text("Application");
                this.VersionConstraint.Write(this.writer);
                return null;
            }
        }


        /// <summary>
        /// A closure for a full application record: path, source, module definition, then a nested
        /// constraint block labelled Application.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteApplicationSourceAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.VersionConstraint VersionConstraint;

            public Vallavan.Workspace.ModuleSource source;

            public Vallavan.FileSystem.FilePath path;

            public Vallavan.Workspace.ModuleDefinition ModuleDefinition;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteApplicationSourceAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.VersionConstraint vc, Vallavan.Workspace.ModuleSource source, Vallavan.FileSystem.FilePath path, Vallavan.Workspace.ModuleDefinition md)
            {
                this.writer = writer;
                this.VersionConstraint = vc;
                this.source = source;
                this.path = path;
                this.ModuleDefinition = md;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.writer.Eq("Path", this.path.Name);
                this.writer.Newline();
                // The ModuleSource object itself is passed, so writer.Eq decides how it is
                // rendered.
                this.writer.Eq("Source", this.source);
                this.writer.Newline();
                Vallavan.Workspace.ModuleExtensions.WriteTo(this.ModuleDefinition, this.writer, null);
                // __n78acb6a3620f13e846893f4c is called here with an empty LogInstr array, between
                // the module definition and the nested constraint block; WriteDependencyAction
                // makes the same call at the same point.
                Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(this.writer, System.Array.Empty<Vallavan.Basis.LogInstr>());
                Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(this.writer, new VersionConstraintHelpers.WriteApplicationConstraintAction(this.writer, this.VersionConstraint));
                return null;
            }
        }


        /// <summary>
        /// A closure with the same body as WriteConstraintAction; WriteDependencyAction uses it for
        /// its nested constraint block.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteVersionAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.VersionConstraint VersionConstraint;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteVersionAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.VersionConstraint vc)
            {
                this.writer = writer;
                this.VersionConstraint = vc;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.VersionConstraint.Write(this.writer);
                return null;
            }
        }


        /// <summary>
        /// A closure for a full dependency record; it follows WriteApplicationSourceAction's layout
        /// but also writes the dependency block before the constraint.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteDependencyAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.VersionConstraint VersionConstraint;

            public Vallavan.Workspace.ModuleSource source;

            public Vallavan.FileSystem.FilePath path;

            public Vallavan.Workspace.ModuleDefinition ModuleDefinition;

            /// <summary>
            /// The dependency whose block ModuleExtensions.WriteDependencyBlock writes between the
            /// module definition and the constraint.
            /// </summary>
            public Vallavan.Workspace.ModuleDependency Dependency;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteDependencyAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.VersionConstraint vc, Vallavan.Workspace.ModuleSource source, Vallavan.FileSystem.FilePath path, Vallavan.Workspace.ModuleDefinition md, Vallavan.Workspace.ModuleDependency dep)
            {
                this.writer = writer;
                this.VersionConstraint = vc;
                this.source = source;
                this.path = path;
                this.ModuleDefinition = md;
                this.Dependency = dep;
            }

            /// <summary>
            /// Output order: Path, newline, Source, newline, module definition, the empty-array
            /// __n78acb6a3620f13e846893f4c call, the dependency block, then the nested constraint
            /// block.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.writer.Eq("Path", this.path.Name);
                this.writer.Newline();
                this.writer.Eq("Source", this.source);
                this.writer.Newline();
                Vallavan.Workspace.ModuleExtensions.WriteTo(this.ModuleDefinition, this.writer, null);
                Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(this.writer, System.Array.Empty<Vallavan.Basis.LogInstr>());
                Vallavan.Workspace.ModuleExtensions.WriteDependencyBlock(this.Dependency, this.writer);
                // Unlike WriteApplicationSourceAction, the nested block here carries no
                // Application label.
                Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(this.writer, new VersionConstraintHelpers.WriteVersionAction(this.writer, this.VersionConstraint));
                return null;
            }
        }


        /// <summary>
        /// A closure that writes every constraint of an immutable set; WriteConstraintsSection and
        /// the MultipleExactVersions branch of WriteVersionConflictAction both use it.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteVersionsSetAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            /// <summary>
            /// Enumerated in whatever order the set implementation yields, so an empty set writes
            /// nothing.
            /// </summary>
            public System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint> versions;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteVersionsSetAction(Vallavan.Basis.ILogWriter writer, System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint> versions)
            {
                this.writer = writer;
                this.versions = versions;
            }

            /// <summary>Writes each constraint of the set in turn.</summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Each constraint writes itself through TraceableVersionConstraint.Write, and no
                // separator is added between them here.
                foreach (Vallavan.Workspace.TraceableVersionConstraint version in this.versions)
                    version.Write(this.writer);
                return null;
            }
        }


        /// <summary>
        /// A closure that logs all the constraints held by a ResolvableVersionConstraints value.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteConstraintsSection : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// The owning constraints object; its item field is counted for the heading and then
            /// enumerated for the body.
            /// </summary>
            public Vallavan.Workspace.ResolvableVersionConstraints @this;

            public Vallavan.Basis.ILogWriter writer;

            internal WriteConstraintsSection(Vallavan.Workspace.ResolvableVersionConstraints @this, Vallavan.Basis.ILogWriter writer)
            {
                this.@this = @this;
                this.writer = writer;
            }

            /// <summary>Writes a heading with the number of constraints, then each constraint in a block.</summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Count is read when the heading text is built, so with three constraints it reads
                // Version constraints (3):.
                Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(this.writer, $"Version constraints ({this.@this.item.Count}):");
                Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(this.writer, new VersionConstraintHelpers.WriteVersionsSetAction(this.writer, this.@this.item));
                return null;
            }
        }


        /// <summary>
        /// A closure that logs the two sides of an ExactVersionBelowTopMinimumVersion conflict.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteMinMaxVersionAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.TraceableVersionConstraint min;

            public Vallavan.Workspace.TraceableVersionConstraint exact;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal WriteMinMaxVersionAction(Vallavan.Basis.ILogWriter writer, Vallavan.Workspace.TraceableVersionConstraint min, Vallavan.Workspace.TraceableVersionConstraint exact)
            {
                this.writer = writer;
                this.min = min;
                this.exact = exact;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Writes exact first through writer.Eq and then min through
                // __n3a1ef57ea69c921ed80c33d0, both under the key Version:l and each followed by a
                // newline; the constructor takes these in the opposite order, min before exact.
                this.writer.Eq("Version:l", this.exact);
                this.writer.Newline();
                Vallavan.Basis.ILogWriterExtensions.__n3a1ef57ea69c921ed80c33d0(this.writer, "Version:l", this.min);
                this.writer.Newline();
                return null;
            }
        }


        /// <summary>
        /// A closure that logs the outcome of resolving a ResolvableVersionConstraints value:
        /// either the resolved version or a description of the conflict.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteVersionConflictAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.ResolvableVersionConstraints @this;

            public Vallavan.Basis.ILogWriter writer;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WriteVersionConflictAction(Vallavan.Workspace.ResolvableVersionConstraints @this, Vallavan.Basis.ILogWriter writer)
            {
                this.@this = @this;
                this.writer = writer;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Resolve is read once into a local, so every branch works on the same result.
                Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.VersionConstraint, Vallavan.Workspace.VersionConstraintsConflict> resolve = this.@this.Resolve;
                // In FSharpResult, Tag 0 is Ok and the other tag is Error.
                if (resolve.Tag == 0)
                {
                    Vallavan.Workspace.VersionConstraint resultValue = resolve.ResultValue;
                    // Any Ok value that is not AtLeast is cast to Exact, which assumes
                    // VersionConstraint has just these two cases; any other case would throw
                    // InvalidCastException.
                    if (!(resultValue is Vallavan.Workspace.VersionConstraint.AtLeast))
                    {
                        Vallavan.Workspace.VersionConstraint.Exact exact = (Vallavan.Workspace.VersionConstraint.Exact)resultValue;
                        System.Version specificVersion = exact._specificVersion;
                        // An exact result logs its specific version through writer.Eq, while an
                        // AtLeast result below uses __n3a1ef57ea69c921ed80c33d0;
                        // WriteMinMaxVersionAction uses the same pairing for exact and minimum
                        // versions.
                        this.writer.Eq("version:l", specificVersion);
                    }
                    else
                    {
                        Vallavan.Workspace.VersionConstraint.AtLeast atLeast = (Vallavan.Workspace.VersionConstraint.AtLeast)resultValue;
                        System.Version minimumVersion = atLeast._minimumVersion;
                        Vallavan.Basis.ILogWriterExtensions.__n3a1ef57ea69c921ed80c33d0(this.writer, "version:l", minimumVersion);
                    }
                }
                else
                {
                    Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions multipleExactVersions;
                    System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint> versions;
                    Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion exactVersionBelowTopMinimumVersion;
                    Vallavan.Workspace.TraceableVersionConstraint min;
                    Vallavan.Workspace.TraceableVersionConstraint exact2;
                    // On Error, the conflict case chooses the heading text and any nested block.
                    Vallavan.Workspace.VersionConstraintsConflict errorValue = resolve.ErrorValue;
                    // For multiple exact versions, a heading line is followed by every conflicting
                    // constraint through WriteVersionsSetAction.
                    if ((errorValue is Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions))
                    {
                        multipleExactVersions = (Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)errorValue;
                        versions = multipleExactVersions._versions;
                        Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(this.writer, "Version conflict: multiple exact versions");
                        Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(this.writer, new VersionConstraintHelpers.WriteVersionsSetAction(this.writer, versions));
                    }
                    else
                    {
                        // For an exact version below the top minimum, a heading line is followed
                        // by the two offending constraints through WriteMinMaxVersionAction.
                        if ((errorValue is Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion))
                        {
                            exactVersionBelowTopMinimumVersion = (Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion)errorValue;
                            min = exactVersionBelowTopMinimumVersion._min;
                            exact2 = exactVersionBelowTopMinimumVersion._exact;
                            Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(this.writer, "Version conflict: exact version below top minimum version:");
                            Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(this.writer, new VersionConstraintHelpers.WriteMinMaxVersionAction(this.writer, min, exact2));
                        }
                        else
                        {
                            // Every other conflict case falls through to this single line, with no
                            // nested block.
                            Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(this.writer, "Version conflict: version is unconstrained.");
                        }
                    }
                }
                // Runs after every branch, Ok or Error, so the record ends with one newline in all
                // cases.
                this.writer.Newline();
                return null;
            }
        }


        /// <summary>
        /// A stateless predicate that keeps a constraint when ModuleExtensions.ResolveTargetFlag
        /// returns true for its SourceModule; it is shared through Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class SourceModuleFilter : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal SourceModuleFilter()
            {
            }

            public override bool Invoke(Vallavan.Workspace.TraceableVersionConstraint x)
            {
                return Vallavan.Workspace.ModuleExtensions.ResolveTargetFlag(x.SourceModule);
            }

            /// <summary>
            /// One shared instance is enough, because the class has no fields.
            /// </summary>
            internal static readonly VersionConstraintHelpers.SourceModuleFilter Instance = new VersionConstraintHelpers.SourceModuleFilter();
        }


        /// <summary>
        /// A predicate that keeps constraints whose ModuleSource equals the captured moduleSource.
        /// </summary>
        [System.Serializable()]
        internal sealed class MatchesModuleSource : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint, bool>
        {

            public Vallavan.Workspace.ModuleSource moduleSource;

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal MatchesModuleSource(Vallavan.Workspace.ModuleSource moduleSource)
            {
                this.moduleSource = moduleSource;
            }

            /// <summary>
            /// Passes F#'s GenericEqualityComparer to ModuleSource's comparer-taking Equals
            /// overload, so that overload decides the match.
            /// </summary>
            public override bool Invoke(Vallavan.Workspace.TraceableVersionConstraint x)
            {
                return x.ModuleSource.Equals(this.moduleSource, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
        }


        /// <summary>
        /// A lazy sequence that yields, in order, each constraint of items whose VersionConstraint
        /// is not Exact, as chosen by TryGetInexactConstraint; Exact constraints are skipped and
        /// nothing is buffered.
        /// </summary>
        [System.Serializable()]
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class NonInexactConstraintsEnumerable : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Vallavan.Workspace.TraceableVersionConstraint>
        {
            /// <summary>
            /// The source sequence, enumerated afresh by each enumerator that GetFreshEnumerator
            /// creates.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Collections.Generic.IEnumerable<Vallavan.Workspace.TraceableVersionConstraint> items;

            /// <summary>
            /// The open enumerator over items; it is set when enumeration starts and cleared after
            /// disposal.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Collections.Generic.IEnumerator<Vallavan.Workspace.TraceableVersionConstraint> @enum;

            /// <summary>
            /// 0 means not started, 1 means the enumerator is open, 2 means a value was just
            /// yielded and the loop will resume, and 3 means finished. GenerateNext, Close and
            /// CheckClose all branch on these codes.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public int State;

            /// <summary>
            /// The value last yielded and returned by LastGenerated; it is reset to null when the
            /// sequence ends or is closed.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public Vallavan.Workspace.TraceableVersionConstraint current;

            /// <summary>
            /// GetFreshEnumerator passes null, 0 and null for the last three arguments, which gives
            /// a not-yet-started enumerator.
            /// </summary>
            public NonInexactConstraintsEnumerable(System.Collections.Generic.IEnumerable<Vallavan.Workspace.TraceableVersionConstraint> items, System.Collections.Generic.IEnumerator<Vallavan.Workspace.TraceableVersionConstraint> @enum, int pc, Vallavan.Workspace.TraceableVersionConstraint current)
            {
                this.items = items;
                this.@enum = @enum;
                this.State = pc;
                this.current = current;
            }

            /// <summary>
            /// Advances to the next non-Exact constraint and returns 1 after storing it in current.
            /// Once items is exhausted it disposes the enumerator, sets State to 3 and returns 0.
            /// The next parameter is never assigned.
            /// </summary>
            public override int GenerateNext(ref System.Collections.Generic.IEnumerable<Vallavan.Workspace.TraceableVersionConstraint> next)
            {
                // A finished sequence stays finished: each later call returns 0 without touching
                // items.
                if (this.State == 3)
                {
                    this.current = null;
                    return 0;
                }
                if (this.State != 1)
                {
                    // Only state 0 opens a new enumerator; state 2 resumes the existing one after
                    // the value last yielded.
                    if (this.State != 2)
                    {
                        this.@enum = this.items.GetEnumerator();
                        this.State = 1;
                    }
                    // For items Exact 1.0, AtLeast 2.0, Exact 3.0, the first call skips Exact 1.0
                    // and yields AtLeast 2.0. The second call resumes, skips Exact 3.0, finds no
                    // more items and returns 0.
                    while (this.@enum.MoveNext())
                    {
                        Vallavan.Workspace.TraceableVersionConstraint current = this.@enum.Current;
                        Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Workspace.TraceableVersionConstraint> fSharpValueOption = VersionConstraintHelpers.TryGetInexactConstraint(current);
                        // Tag 1 of FSharpValueOption is ValueSome; the value is yielded and State
                        // is set to 2 so the next call resumes this loop.
                        if (fSharpValueOption.Tag == 1)
                        {
                            this.State = 2;
                            this.current = fSharpValueOption.Item;
                            return 1;
                        }
                    }
                }
                // Reached when items has no further non-Exact constraint; the enumerator is
                // disposed and released, and current is cleared.
                this.State = 3;
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<Vallavan.Workspace.TraceableVersionConstraint>>(this.@enum);
                this.@enum = null;
                this.State = 3;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Ends the sequence early. It disposes the open enumerator if enumeration had started,
            /// sets State to 3, clears current, and then rethrows the last exception caught while
            /// doing so.
            /// </summary>
            public override void Close()
            {
                System.Exception ex = null;
                // The loop exits because State is set to 3 before Dispose is called, so a throwing
                // Dispose does not make it run again.
                while (this.State != 3)
                {
                    try
                    {
                        // State 0 means no enumerator was ever opened, so there is nothing to
                        // dispose.
                        if (this.State != 0)
                        {
                            this.State = 3;
                            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<Vallavan.Workspace.TraceableVersionConstraint>>(this.@enum);
                        }
                        this.State = 3;
                        this.current = null;
                    }
                    catch (System.Exception ex2)
                    {
                        // A RuntimeWrappedException is replaced by the object it wraps, and any
                        // other exception is kept as it is.
                        object thrown = ex2 is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? wrapped.WrappedException : ex2;
                        ex = (System.Exception)thrown;
                    }
                }
                // The failure is rethrown only after State has reached 3, so the sequence is
                // already closed when the caller sees it.
                if (ex != null)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Returns true in states 1 and 2, when an enumerator over items is open and Close has
            /// work to do, and false before the start and after the finish.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                        case 3:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// Returns current, which is null before the first yield and after the sequence ends.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public override Vallavan.Workspace.TraceableVersionConstraint LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public override System.Collections.Generic.IEnumerator<Vallavan.Workspace.TraceableVersionConstraint> GetFreshEnumerator()
            {
                // Each call builds a new state machine in state 0 over the same items, so several
                // enumerations run independently.
                return new VersionConstraintHelpers.NonInexactConstraintsEnumerable(this.items, null, 0, null);
            }
        }


        /// <summary>
        /// A comparison that orders AtLeast constraints by minimum version, highest first.
        /// </summary>
        [System.Serializable()]
        internal sealed class CompareByMinimumVersionDescending : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint, Vallavan.Workspace.TraceableVersionConstraint, int>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal CompareByMinimumVersionDescending()
            {
            }

            /// <summary>
            /// The arguments are swapped, so b's minimum is compared with a's. For a at 1.2 and b
            /// at 2.0, comparing 2.0 with 1.2 is positive, so a sorts after b. An operand that is
            /// not AtLeast makes GetMinimumVersion throw.
            /// </summary>
            public override int Invoke(Vallavan.Workspace.TraceableVersionConstraint a, Vallavan.Workspace.TraceableVersionConstraint b)
            {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<System.Version>(VersionConstraintHelpers.GetMinimumVersion(b), VersionConstraintHelpers.GetMinimumVersion(a));
            }

            /// <summary>
            /// A shared instance of this stateless comparison.
            /// </summary>
            internal static readonly VersionConstraintHelpers.CompareByMinimumVersionDescending Instance = new VersionConstraintHelpers.CompareByMinimumVersionDescending();
        }


        /// <summary>
        /// A predicate that is true only for the Intrinsic case of TraceableVersionConstraint,
        /// decided by a type test alone.
        /// </summary>
        [System.Serializable()]
        internal sealed class IsIntrinsicConstraint : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal IsIntrinsicConstraint()
            {
            }

            public override bool Invoke(Vallavan.Workspace.TraceableVersionConstraint x)
            {
                return x is Vallavan.Workspace.TraceableVersionConstraint.Intrinsic;
            }

            internal static readonly VersionConstraintHelpers.IsIntrinsicConstraint Instance = new VersionConstraintHelpers.IsIntrinsicConstraint();
        }


        /// <summary>
        /// A predicate that is true when a constraint's VersionConstraint is anything other than
        /// AtLeast, Exact included.
        /// </summary>
        [System.Serializable()]
        internal sealed class IsNotAtLeastConstraint : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal IsNotAtLeastConstraint()
            {
            }

            public override bool Invoke(Vallavan.Workspace.TraceableVersionConstraint _arg1)
            {
                return !((_arg1.Constraint is Vallavan.Workspace.VersionConstraint.AtLeast));
            }

            internal static readonly VersionConstraintHelpers.IsNotAtLeastConstraint Instance = new VersionConstraintHelpers.IsNotAtLeastConstraint();
        }


        /// <summary>
        /// Applies the same test as IsNotAtLeastConstraint, in a separate class with its own shared
        /// Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class IsNotAtLeastConstraintAlternate : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal IsNotAtLeastConstraintAlternate()
            {
            }

            public override bool Invoke(Vallavan.Workspace.TraceableVersionConstraint _arg2)
            {
                return !((_arg2.Constraint is Vallavan.Workspace.VersionConstraint.AtLeast));
            }

            internal static readonly VersionConstraintHelpers.IsNotAtLeastConstraintAlternate Instance = new VersionConstraintHelpers.IsNotAtLeastConstraintAlternate();
        }


        /// <summary>
        /// A closure that writes the full set of version constraints held by the target of an
        /// UnresolvableVersionConstraintException.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteUnresolvableTargetAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.UnresolvableVersionConstraintException @this;

            public Vallavan.Basis.ILogWriter writer;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WriteUnresolvableTargetAction(Vallavan.Workspace.UnresolvableVersionConstraintException @this, Vallavan.Basis.ILogWriter writer)
            {
                this.@this = @this;
                this.writer = writer;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.@this.target.versionConstraints.Write(this.writer);
                return null;
            }
        }


        /// <summary>
        /// A closure that writes only the single constraint stored on an
        /// UnresolvableVersionConstraintException, not its target's whole set.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteUnresolvableConstraintAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.UnresolvableVersionConstraintException @this;

            public Vallavan.Basis.ILogWriter writer;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WriteUnresolvableConstraintAction(Vallavan.Workspace.UnresolvableVersionConstraintException @this, Vallavan.Basis.ILogWriter writer)
            {
                this.@this = @this;
                this.writer = writer;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                this.@this.versionConstraint.Write(this.writer);
                return null;
            }
        }


        /// <summary>
        /// A closure that writes the target's constraints combined with the exception's own
        /// constraint.
        /// </summary>
        [System.Serializable()]
        internal sealed class WriteUnsatisfiableConstraintAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {


            public Vallavan.Workspace.UnsatisfiableVersionConstraintException @this;

            public Vallavan.Basis.ILogWriter writer;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal WriteUnsatisfiableConstraintAction(Vallavan.Workspace.UnsatisfiableVersionConstraintException @this, Vallavan.Basis.ILogWriter writer)
            {
                this.@this = @this;
                this.writer = writer;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The exception's constraint is wrapped in Some before Add is called, and Write is
                // called on the value that Add returns.
                this.@this.target.versionConstraints.Add(Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.TraceableVersionConstraint>.Some(this.@this.versionConstraint)).Write(this.writer);
                return null;
            }
        }

    }
}
