namespace Vallavan.Graph;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Microsoft.FSharp.Core;

[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
public abstract class CodeGraphStartupData : global::System.IEquatable<global::Vallavan.Graph.CodeGraphStartupData>, global::System.Collections.IStructuralEquatable
{
    [DebuggerNonUserCode]
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CodeGraphStartupData))]
    internal CodeGraphStartupData()
    {
    }

    [DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static CodeGraphStartupData NewTriples(string _tripleDirectoryPath)
    {
        return new CodeGraphStartupData.Triples(_tripleDirectoryPath);
    }

    [DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsTriples
    {
        [DebuggerNonUserCode]
        get
        {
            return this is CodeGraphStartupData.Triples;
        }
    }

    [DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static CodeGraphStartupData NewAppFiles(string _appDirectoryPath, global::System.Ulid _serviceId, global::Vallavan.Graph.WorkspaceCodeGraphIndex item3, FSharpOption<string> _tripleDirectoryPath)
    {
        return new CodeGraphStartupData.AppFiles(_appDirectoryPath, _serviceId, item3, _tripleDirectoryPath);
    }

    [DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAppFiles
    {
        [DebuggerNonUserCode]
        get
        {
            return this is CodeGraphStartupData.AppFiles;
        }
    }

    [DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            if (this is CodeGraphStartupData.AppFiles)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.CodeGraphStartupData, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.CodeGraphStartupData, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.CodeGraphStartupData, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.CodeGraphStartupData, string>, Unit, string, string, global::Vallavan.Graph.CodeGraphStartupData>("%+A")).Invoke(this);
    }

    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            CodeGraphStartupData.Triples triples;
            if ((triples = this as CodeGraphStartupData.Triples) is not null)
            {
                num = 0;
                int num2 = -1640531527;
                string tripleDirectoryPath = triples._tripleDirectoryPath;
                int hc = (tripleDirectoryPath != null) ? tripleDirectoryPath.GetHashCode() : 0;
                num = num2 + (hc + ((num << 6) + (num >> 2)));
                return num;
            }

            CodeGraphStartupData.AppFiles appFiles = (CodeGraphStartupData.AppFiles)this;
            num = 1;
            num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, appFiles._tripleDirectoryPath) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (appFiles.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Ulid>(comp, appFiles._serviceId) + ((num << 6) + (num >> 2)));
            int num3 = -1640531527;
            string appDirectoryPath = appFiles._appDirectoryPath;
            int hc2 = (appDirectoryPath != null) ? appDirectoryPath.GetHashCode() : 0;
            num = num3 + (hc2 + ((num << 6) + (num >> 2)));
            return num;
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(global::Vallavan.Graph.CodeGraphStartupData obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                if (this is CodeGraphStartupData.AppFiles)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }

                int num2;
                if (obj is CodeGraphStartupData.AppFiles)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }

                if (num == num2)
                {
                    CodeGraphStartupData.Triples triples;
                    CodeGraphStartupData.Triples triples2;
                    if ((triples = this as CodeGraphStartupData.Triples) is not null)
                    {
                        triples2 = (CodeGraphStartupData.Triples)(object)obj;
                        return string.Equals(triples._tripleDirectoryPath, triples2._tripleDirectoryPath);
                    }

                    CodeGraphStartupData.AppFiles appFiles = (CodeGraphStartupData.AppFiles)this;
                    CodeGraphStartupData.AppFiles appFiles2 = (CodeGraphStartupData.AppFiles)obj;
                    if (string.Equals(appFiles._appDirectoryPath, appFiles2._appDirectoryPath))
                    {
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Ulid>(comp, appFiles._serviceId, appFiles2._serviceId))
                        {
                            global::Vallavan.Graph.WorkspaceCodeGraphIndex item = appFiles.item3;
                            global::Vallavan.Graph.WorkspaceCodeGraphIndex item2 = appFiles2.item3;
                            if (item.Equals(item2, comp))
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, appFiles._tripleDirectoryPath, appFiles2._tripleDirectoryPath);
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        if (obj is not global::Vallavan.Graph.CodeGraphStartupData cgd)
        {
            return false;
        }

        return Equals(cgd, comp);
    }

    public bool Equals(global::Vallavan.Graph.CodeGraphStartupData obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                if (this is CodeGraphStartupData.AppFiles)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }

                int num2;
                if (obj is CodeGraphStartupData.AppFiles)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }

                if (num == num2)
                {
                    CodeGraphStartupData.Triples triples;
                    CodeGraphStartupData.Triples triples2;
                    if ((triples = this as CodeGraphStartupData.Triples) is not null)
                    {
                        triples2 = (CodeGraphStartupData.Triples)(object)obj;
                        return string.Equals(triples._tripleDirectoryPath, triples2._tripleDirectoryPath);
                    }

                    CodeGraphStartupData.AppFiles appFiles = (CodeGraphStartupData.AppFiles)this;
                    CodeGraphStartupData.AppFiles appFiles2 = (CodeGraphStartupData.AppFiles)obj;
                    if (string.Equals(appFiles._appDirectoryPath, appFiles2._appDirectoryPath))
                    {
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Ulid>(appFiles._serviceId, appFiles2._serviceId))
                        {
                            if (appFiles.item3.Equals(appFiles2.item3))
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(appFiles._tripleDirectoryPath, appFiles2._tripleDirectoryPath);
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public sealed override bool Equals(object obj)
    {
        if (obj is not global::Vallavan.Graph.CodeGraphStartupData cgd)
        {
            return false;
        }

        return Equals(cgd);
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Graph.CodeGraphStartupData.TriplesDebugProxy))]
    [global::System.Serializable]
    [SpecialName]
    public class Triples : global::Vallavan.Graph.CodeGraphStartupData
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string _tripleDirectoryPath;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CodeGraphStartupData))]
        internal Triples(string _tripleDirectoryPath)
            : base()
        {
            this._tripleDirectoryPath = _tripleDirectoryPath;
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public string tripleDirectoryPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _tripleDirectoryPath;
            }
        }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Graph.CodeGraphStartupData.AppFilesDebugProxy))]
    [global::System.Serializable]
    [SpecialName]
    public class AppFiles : global::Vallavan.Graph.CodeGraphStartupData
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string _appDirectoryPath;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.Ulid _serviceId;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.Graph.WorkspaceCodeGraphIndex item3;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<string> _tripleDirectoryPath;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CodeGraphStartupData))]
        internal AppFiles(string _appDirectoryPath, global::System.Ulid _serviceId, global::Vallavan.Graph.WorkspaceCodeGraphIndex item3, FSharpOption<string> _tripleDirectoryPath)
            : base()
        {
            this._appDirectoryPath = _appDirectoryPath;
            this._serviceId = _serviceId;
            this.item3 = item3;
            this._tripleDirectoryPath = _tripleDirectoryPath;
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public string appDirectoryPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _appDirectoryPath;
            }
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        public global::System.Ulid serviceId
        {
            [DebuggerNonUserCode]
            get
            {
                return _serviceId;
            }
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 2)]
        public global::Vallavan.Graph.WorkspaceCodeGraphIndex Item3
        {
            [DebuggerNonUserCode]
            get
            {
                return item3;
            }
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 3)]
        public FSharpOption<string> tripleDirectoryPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _tripleDirectoryPath;
            }
        }
    }

    [SpecialName]
    internal class TriplesDebugProxy
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Graph.CodeGraphStartupData.Triples _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CodeGraphStartupData))]
        public TriplesDebugProxy(CodeGraphStartupData.Triples obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public string tripleDirectoryPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._tripleDirectoryPath;
            }
        }
    }

    [SpecialName]
    internal class AppFilesDebugProxy
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Graph.CodeGraphStartupData.AppFiles _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CodeGraphStartupData))]
        public AppFilesDebugProxy(CodeGraphStartupData.AppFiles obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public string appDirectoryPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._appDirectoryPath;
            }
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        public global::System.Ulid serviceId
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._serviceId;
            }
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 2)]
        public global::Vallavan.Graph.WorkspaceCodeGraphIndex Item3
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item3;
            }
        }

        [DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 3)]
        public FSharpOption<string> tripleDirectoryPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._tripleDirectoryPath;
            }
        }
    }
}
