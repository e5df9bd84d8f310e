/*
 * Models where a license key comes from: a command-line argument, a key file path, or standard
 * input. It also starts the command-line tool and carries the outcome of a license install.
 * LicenseKeySource is a closed three-case type with value equality, ordering and hashing over its
 * tag and its single string. Program.main decides whether to print the logo, builds a root command
 * with dump, diff, verify, license-status, two MCP server commands and a schema command, then
 * parses and runs argv. Three small function objects bind a license manager's load, save and
 * machine-code calls so the license-status command can call them without knowing the manager.
 * LicenseInstallResult is an immutable record of status lines, an optional reason and an exit
 * code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.PrismCmd;
using System.CommandLine;
using Vallavan.License;

namespace Vallavan.PrismCmd;

/// <summary>
/// Each instance is exactly one case: Argument, KeyFile or the shared _Stdin. The constructor is
/// internal, so only code in this assembly can add subclasses. Equality, ordering and hashing all
/// read Tag first and then the case's one string, so the three members stay consistent with each
/// other.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class LicenseKeySource :
    IEquatable<LicenseKeySource>,
    System.Collections.IStructuralEquatable,
    IComparable<LicenseKeySource>,
    IComparable,
    System.Collections.IStructuralComparable
{
    /// <summary>
    /// Returns a new object on every call, so two arguments with the same key are distinct
    /// references but compare equal through Equals.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static LicenseKeySource NewArgument(string _key)
    {
        return new Argument(_key);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsArgument
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Argument;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static LicenseKeySource NewKeyFile(string _path)
    {
        return new KeyFile(_path);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsKeyFile
    {
        [DebuggerNonUserCode]
        get
        {
            return this is KeyFile;
        }
    }

    /// <summary>
    /// The single Stdin value; the Stdin property always returns this object, so all Stdin values
    /// share one reference and carry no data.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly LicenseKeySource _unique_Stdin =
        new _Stdin();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static LicenseKeySource Stdin
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        get
        {
            return _unique_Stdin;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStdin
    {
        [DebuggerNonUserCode]
        get
        {
            return this is _Stdin;
        }
    }

    /// <summary>
    /// Tests _Stdin first, then KeyFile; any other instance falls through to 0, the Argument case.
    /// These numbers set the cross-case order used by CompareTo: Argument (0) before KeyFile (1)
    /// before Stdin (2).
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            if (this is _Stdin)
            {
                return 2;
            }
            else if (this is KeyFile)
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
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(LicenseKeySource))]
    internal LicenseKeySource()
    {
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        // Feeds the DebuggerDisplay attribute, rendering the value with F# structured "%A"
        // formatting, so debuggers show the case and its field instead of the type name.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseKeySource, string>>(
            new PrintfFormat<FSharpFunc<LicenseKeySource, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseKeySource, string>>(
            new PrintfFormat<FSharpFunc<LicenseKeySource, string>, Unit, string, string, LicenseKeySource>("%+A"))
            .Invoke(this);
    }

    /// <summary>
    /// Cases with different tags are ordered by the tag difference. For example, Argument against
    /// Stdin gives 0 - 2 = -2, which is negative, so Argument sorts first. Within one case the
    /// strings are compared ordinally, so "B" sorts before "a" because 'B' is 66 and 'a' is 97. A
    /// non-null value sorts after null.
    /// </summary>
    public int CompareTo(LicenseKeySource? obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                var thisTag = this.Tag;
                var otherTag = obj.Tag;
                if (thisTag == otherTag)
                {
                    if (this is Argument argument)
                    {
                        var other = (Argument)obj;
                        return string.CompareOrdinal(argument._key, other._key);
                    }
                    else if (this is KeyFile keyFile)
                    {
                        var other = (KeyFile)obj;
                        return string.CompareOrdinal(keyFile._path, other._path);
                    }
                    else
                    {
                        return 0;
                    }
                }
                return thisTag - otherTag;
            }
            return 1;
        }
        else if (obj is not null)
        {
            return -1;
        }
    
        return 0;
    }

    public int CompareTo(object? obj)
    {
        // The cast throws InvalidCastException when obj is a non-null object of another type. A
        // null obj passes through and yields 1.
        return CompareTo((LicenseKeySource)obj);
    }

    /// <summary>
    /// The comparer argument is never consulted, so the result always matches the typed CompareTo
    /// overload.
    /// </summary>
    public int CompareTo(object? obj, System.Collections.IComparer comp)
    {
        // Throws InvalidCastException at this point for any other type, before any null or tag
        // checks run.
        var obj2 = (LicenseKeySource)obj;
        if (this is not null)
        {
            if ((object)(LicenseKeySource)obj is not null)
            {
                var thisTag = this.Tag;
                var otherTag = ((LicenseKeySource)obj).Tag;
                if (thisTag == otherTag)
                {
                    if (this is Argument argument)
                    {
                        var other = (Argument)obj2;
                        return string.CompareOrdinal(argument._key, other._key);
                    }
                    else if (this is KeyFile keyFile)
                    {
                        var other = (KeyFile)obj2;
                        return string.CompareOrdinal(keyFile._path, other._path);
                    }
                    else
                    {
                        return 0;
                    }
                }
                return thisTag - otherTag;
            }
            return 1;
        }
        else
        {
            if ((object)(LicenseKeySource)obj is not null)
            {
                return -1;
            }
        }
    
        return 0;
    }

    /// <summary>
    /// The comparer is ignored and each string hashes with string.GetHashCode, whose values can
    /// change from one process run to the next. An Argument resets hashResult to 0, so its hash is
    /// -1640531527 + keyHash + (0 &lt;&lt; 6) + (0 &gt;&gt; 2). A KeyFile adds (1 &lt;&lt; 6) + (1
    /// &gt;&gt; 2) = 64. Stdin keeps its tag and returns 2. A null string contributes 0.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this is not null)
        {
            var hashResult = this.Tag;

            if (this is Argument argument)
            {
                hashResult = 0;
                var num = -1640531527;
                var _key = argument._key;
                var num2 = num + (((_key is not null) ? _key.GetHashCode() : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = num2;
            }
            else if (this is KeyFile keyFile)
            {
                hashResult = 1;
                var num3 = -1640531527;
                var _path = keyFile._path;
                var num4 = num3 + (((_path is not null) ? _path.GetHashCode() : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = num4;
            }

            return hashResult;
        }

        return 0;
    }

    /// <summary>
    /// Uses the same tag and string as Equals, so values that are equal always produce the same
    /// hash and can serve as dictionary keys.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The comparer is ignored. Strings are compared with string.Equals, which is ordinal and
    /// case-sensitive, so "Key" and "key" differ. Values with different tags are never equal.
    /// </summary>
    public bool Equals(LicenseKeySource obj, System.Collections.IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                var thisTag = this.Tag;
                var otherTag = obj.Tag;
                if (thisTag == otherTag)
                {
                    if (this is Argument argument)
                    {
                        var other = (Argument)obj;
                        return string.Equals(argument._key, other._key);
                    }
                    else if (this is KeyFile keyFile)
                    {
                        var other = (KeyFile)obj;
                        return string.Equals(keyFile._path, other._path);
                    }
                    else
                    {
                        return true;
                    }
                }

                return false;
            }

            return false;
        }

        // Reached only when this is null, which happens when the method is called vallavanly
        // through reflection or as a delegate; two nulls are equal.
        return (object)obj is null;
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        // A null obj or an object of another type fails this pattern and gives false, so no cast
        // can throw here.
        if (obj is LicenseKeySource c)
        {
            return Equals(c, comp);
        }

        return false;
    }

    /// <summary>
    /// Follows the same tag-then-string rules as the comparer overload. This is the overload used
    /// by the sealed object Equals, and through it by collections.
    /// </summary>
    public bool Equals(LicenseKeySource? obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                var thisTag = this.Tag;
                var otherTag = obj.Tag;
                if (thisTag == otherTag)
                {
                    if (this is Argument argument)
                    {
                        var other = (Argument)obj;
                        return string.Equals(argument._key, other._key);
                    }
                    else if (this is KeyFile keyFile)
                    {
                        var other = (KeyFile)obj;
                        return string.Equals(keyFile._path, other._path);
                    }
                    else
                    {
                        return true;
                    }
                }
        
                return false;
            }
        
            return false;
        }
        else if (obj is null)
        {
            return true;
        }
    
        return false;
    }

    /// <summary>
    /// Sealed, so the case subclasses cannot change equality and it stays consistent with
    /// GetHashCode.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        if (obj is LicenseKeySource c)
        {
            return Equals(c);
        }

        return false;
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ArgumentDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Argument : LicenseKeySource
    {
        /// <summary>
        /// Stored exactly as passed in and may be null. Two null keys are equal, sort together, and
        /// hash as if the string hash were 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _key;

        [DebuggerNonUserCode]
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(LicenseKeySource))]
        internal Argument(string _key)
        {
            this._key = _key;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string key
        {
            [DebuggerNonUserCode]
            get
            {
                return _key;
            }
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(KeyFileDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class KeyFile : LicenseKeySource
    {
        /// <summary>
        /// Holds the path text as given. The shown code never opens, checks or normalizes it, so
        /// "a/b" and "a//b" count as different values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _path;

        [DebuggerNonUserCode]
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(LicenseKeySource))]
        internal KeyFile(string _path)
        {
            this._path = _path;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string path
        {
            [DebuggerNonUserCode]
            get
            {
                return _path;
            }
        }
    }

    /// <summary>
    /// Has no fields. The shown code creates an instance only in _unique_Stdin, which is why
    /// equality for this case reduces to the tag check.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(StdinDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Stdin : LicenseKeySource
    {
        [DebuggerNonUserCode]
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(LicenseKeySource))]
        internal _Stdin()
        {
        }
    }

    /// <summary>
    /// Debugger proxies that show each case's one field by name when a value is expanded in a
    /// debugger watch window.
    /// </summary>
    [SpecialName]
    internal class ArgumentDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Argument _obj;

        [DebuggerNonUserCode]
        public ArgumentDebugView(Argument obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string key
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._key;
            }
        }
    }

    [SpecialName]
    internal class KeyFileDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal KeyFile _obj;

        [DebuggerNonUserCode]
        public KeyFileDebugView(KeyFile obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string path
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._path;
            }
        }
    }

    [SpecialName]
    internal class StdinDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Stdin _obj;

        [DebuggerNonUserCode]
        public StdinDebugView(_Stdin obj)
        {
            _obj = obj;
        }
    }
}

[CompilationMapping(SourceConstructFlags.Module)]
public static class Program
{
    /// <summary>
    /// Forwards to main so the process entry and the attributed entry point share one body and one
    /// exit code.
    /// </summary>
    public static int Main(string[] argv) => main(argv);

    [EntryPoint]
    public static int main(string[] argv)
    {
        // Check if we are running an MCP mode to silence the logo (which writes to stdout)

        bool isMcp = false;
        // Any argv entry that exactly equals "mcp" or "stdio" counts, including an option value in
        // another position. The match is case-sensitive, so "MCP" does not suppress the logo.
        for (int i = 0; i < argv.Length; i++)
        {
            var arg = argv[i];
            if (arg == "mcp" || arg == "stdio")
            {
                isMcp = true;
                break;
            }
        }

        // The logo is also skipped whenever stdout is redirected, such as when piped to a file or
        // another process, even for commands that are not MCP.
        if (!isMcp && !Console.IsOutputRedirected)
        {
            Logo.print();
        }

        // The help description is fixed text followed by the exit-code help text, so `--help` on
        // the root command also lists the exit codes.
        var rootCommand = new RootCommand(
            "Vallavan Prism for C/AL — canonical dump / diff / verify / MCP server utility.\n\n" +
            PrismCmdExitCodes.helpText
        );

        rootCommand.Subcommands.Add(Dump.command);
        rootCommand.Subcommands.Add(Diff.command);
        rootCommand.Subcommands.Add(Verify.command);
        // The license command receives the license file path plus three function objects, each
        // holding a manager read from LicenseManager.Instance. The command can therefore load,
        // save and read the machine code without depending on the manager type.
        rootCommand.Subcommands.Add(LicenseStatus.command(
                Vallavan.License.LicenseManager.Instance.LicenseFilePath,
                new LoadLicense(Vallavan.License.LicenseManager.Instance),
                new SaveLicense(Vallavan.License.LicenseManager.Instance),
                new GetMachineCode(Vallavan.License.LicenseManager.Instance)));
        rootCommand.Subcommands.Add(McpServer.command);
        rootCommand.Subcommands.Add(McpServer.stdioCommand);
        rootCommand.Subcommands.Add(McpSchema.command);

        // The int returned by Invoke becomes the process exit code through Main.
        return rootCommand.Parse(argv).Invoke();
    }

    /// <summary>
    /// Adapts LicenseManager.Load to an F# function from unit to a license status. Every Invoke
    /// calls Load again and nothing is cached, so each call reflects the license state at that
    /// moment.
    /// </summary>
    [Serializable]
    internal sealed class LoadLicense : FSharpFunc<Unit, Vallavan.License.PrismLicenseStatus>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Vallavan.License.LicenseManager objectArg;

        [DebuggerNonUserCode]
        internal LoadLicense(Vallavan.License.LicenseManager objectArg)
        {
            this.objectArg = objectArg;
        }

        public override Vallavan.License.PrismLicenseStatus Invoke(Unit unitVar)
        {
            return objectArg.Load();
        }
    }

    [Serializable]
    internal sealed class SaveLicense : FSharpFunc<string, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Vallavan.License.LicenseManager objectArg;

        [DebuggerNonUserCode]
        internal SaveLicense(Vallavan.License.LicenseManager objectArg)
        {
            this.objectArg = objectArg;
        }

        /// <summary>
        /// Returns null because F# represents its unit value as null. The caller gets no result
        /// from the save, and any exception thrown by Save passes straight through.
        /// </summary>
        public override Unit Invoke(string licenseCode)
        {
            objectArg.Save(licenseCode);
            return null;
        }
    }

    [Serializable]
    internal sealed class GetMachineCode : FSharpFunc<Unit, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Vallavan.License.LicenseManager objectArg;

        [DebuggerNonUserCode]
        internal GetMachineCode(Vallavan.License.LicenseManager objectArg)
        {
            this.objectArg = objectArg;
        }

        /// <summary>
        /// Calls GetLocalMachineCode on every Invoke and caches nothing, so the code is computed
        /// again each time.
        /// </summary>
        public override string Invoke(Unit unitVar)
        {
            return objectArg.GetLocalMachineCode();
        }
    }
}

/// <summary>
/// An immutable record. Its fields are set only by the constructor and exposed through read-only
/// properties. The NoEquality and NoComparison attributes tell F# code not to give it structural
/// equality or ordering.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LicenseInstallResult
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<string> _statusLines;

    /// <summary>
    /// An F# option; a missing reason is None, which is represented as null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> _reason;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PrismCmdExit _exitCode;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<string> StatusLines
    {
        [DebuggerNonUserCode]
        get
        {
            return _statusLines;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<string> Reason
    {
        [DebuggerNonUserCode]
        get
        {
            return _reason;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public PrismCmdExit ExitCode
    {
        [DebuggerNonUserCode]
        get
        {
            return _exitCode;
        }
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(LicenseInstallResult))]
    public LicenseInstallResult(FSharpList<string> statusLines, FSharpOption<string> reason, PrismCmdExit exitCode)
    {
        _statusLines = statusLines;
        _reason = reason;
        _exitCode = exitCode;
    }

    /// <summary>
    /// Prints every field with F# "%+A" structured formatting, which helps when logging an install
    /// result.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseInstallResult, string>>(
            new PrintfFormat<
                FSharpFunc<LicenseInstallResult, string>,
                Unit,
                string,
                string,
                LicenseInstallResult>("%+A"))
            .Invoke(this);
    }
}
