/*
 * Implements the license command and its install subcommand on System.CommandLine, with loading,
 * saving, machine code lookup and file or console reading passed in as F# functions rather than
 * called directly. The bare command loads the status, turns it into lines with format and prints
 * them followed by the license file line. Install gathers key sources from the parsed command line
 * and requires exactly one. It resolves that source to a trimmed key with resolveKey, then calls
 * install, which saves the key, reloads the status and picks the exit code through
 * rejectionReason. Status lines go to standard output, while errors and rejection reasons go to
 * standard error.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Vallavan.License;

namespace Vallavan.PrismCmd;

/// <summary>
/// The <c>license</c> command.
///
/// <para><c>license</c> prints the current status and the license file to
/// standard output. <c>license install</c> stores a key, prints the status it
/// leaves in place and exits with the result's exit code.</para>
/// </summary>
[RequireQualifiedAccess]
public static class LicenseStatus
{
    /// <summary>
    /// The license status as the lines <c>license</c> prints, starting with the
    /// profile and ending with the machine code.
    ///
    /// <para>An unlicensed status is explained with its own reason. A licensed
    /// one is described field by field — <c>Status</c>, <c>Licensed to</c>,
    /// <c>Company</c>, <c>Email</c>, <c>Expires</c>, <c>Trial</c>,
    /// <c>Expired</c>, <c>Not valid on this machine</c>, <c>License hash</c>,
    /// <c>Fallback reason</c>.</para>
    /// </summary>
    public static FSharpList<string> format(PrismLicenseStatus status, string machineCode)
    {
        // Lines are collected in a mutable list and converted to an F# list once at the end. The
        // Profile line is always first and the Machine code line always last, in both branches.
        List<string> lines = new List<string>();
        lines.Add("Profile: " + status.ActiveApplicationProfile.Version.ProfileName);
        // Only the Licensed case gets per-field lines; every other status goes through the cast to
        // Unlicensed below.
        if (status is PrismLicenseStatus.Licensed)
        {
            // The trailing null is passed as F#'s unit argument.
            addLicenseLines(status, lines, null);
        }
        else
        {
            PrismLicenseStatus.Unlicensed unlicensed = (PrismLicenseStatus.Unlicensed)status;
            string reason = unlicensed.Item;
            lines.Add("Status: Unlicensed");
            lines.Add("Reason: " + reason);
        }
        lines.Add("Machine code: " + machineCode);
        // Example: an unlicensed status with reason R and machine code M yields Profile, Status:
        // Unlicensed, Reason: R, Machine code: M.
        return SeqModule.ToList(lines);
    }

    /// <summary>
    /// The license key <c>install</c> writes, read from the given source and
    /// trimmed, or the message explaining why no key could be read.
    /// </summary>
    public static FSharpResult<string, string> resolveKey(FSharpFunc<string, string> readFile, FSharpFunc<Unit, string> readStdin, FSharpOption<LicenseKeySource> source)
    {
        // A null FSharpOption is F#'s None, meaning no source was chosen.
        if (source == null)
        {
            return FSharpResult<string, string>.NewError("Provide the license key as an argument, or with --key-file <path>, or with --stdin.");
        }

        LicenseKeySource licenseKeySource = source.Value;
        // Cases are tested in the order key file, standard input, argument; whatever is left is
        // cast to Argument.
        if (licenseKeySource is LicenseKeySource.KeyFile)
        {
            LicenseKeySource.KeyFile keyFile = (LicenseKeySource.KeyFile)licenseKeySource;
            string path = keyFile._path;

            FSharpResult<string, string> result;
            try
            {
                // Any exception from the reader, such as a missing file, becomes an Error carrying
                // its message. The content is only trimmed, not checked for emptiness, so an empty
                // or whitespace-only file yields Ok with an empty string, which install treats as
                // a removal request.
                result = FSharpResult<string, string>.NewOk(readFile.Invoke(path).Trim());
            }
            catch (Exception exc)
            {
                Exception exception = exc;
                result = FSharpResult<string, string>.NewError("Could not read the key file " + path + ": " + exception.Message);
            }

            return result;
        }

        if (licenseKeySource is LicenseKeySource._Stdin)
        {
            // Whitespace-only input, such as a bare newline, trims to empty and is rejected.
            string text = readStdin.Invoke(null).Trim();
            if (string.IsNullOrEmpty(text))
            {
                return FSharpResult<string, string>.NewError("No license key was read from standard input.");
            }

            return FSharpResult<string, string>.NewOk(text);
        }

        LicenseKeySource.Argument argument = (LicenseKeySource.Argument)licenseKeySource;
        string txt = argument._key;
        // A key made only of spaces trims to empty and gets the same message as a missing key.
        string text2 = txt.Trim();
        if (string.IsNullOrEmpty(text2))
        {
            return FSharpResult<string, string>.NewError("Provide the license key as an argument, or with --key-file <path>, or with --stdin.");
        }

        return FSharpResult<string, string>.NewOk(text2);
    }

    /// <summary>
    /// The reason a status rejects <c>install</c>'s key, or <c>None</c> when
    /// the key was accepted.
    /// </summary>
    public static FSharpOption<string> rejectionReason(PrismLicenseStatus status, string machineCode)
    {
        PrismLicenseStatus.Unlicensed unlicensed;
        string reason;
        // Checks run in a fixed order: wrong machine, then expired, then otherwise invalid. A key
        // that is both expired and not valid on this machine therefore reports only the machine
        // mismatch.
        if (status is PrismLicenseStatus.Licensed licensed)
        {
            if (licensed.Item.IsNotValidOnThisMachine)
            {
                return FSharpOption<string>.Some("License key is not valid on this machine (machine code: " + machineCode + ").");
            }

            if (licensed.Item.IsExpired)
            {
                DateTime expirationDate = licensed.Item.ExpirationDate;
                return FSharpOption<string>.Some("License key has expired (" + expirationDate.ToString("yyyy-MM-dd") + ").");
            }

            PrismLicense licence = licensed.Item;
            if (!licence.IsValid)
            {
                FSharpOption<string> fallbackReason = licence.FallbackReason;
                // Uses the license's own fallback reason when it has one, otherwise a generic
                // message.
                string text = ((fallbackReason != null) ? fallbackReason.Value : "License key is not valid.");
                return FSharpOption<string>.Some(text);
            }

            // Returning null is None: a licensed, valid status means the key was accepted.
            return null;
        }

        unlicensed = (PrismLicenseStatus.Unlicensed)status;
        reason = unlicensed.Item;
        // An Unlicensed status after saving means the key was not taken, and its reason is quoted.
        return FSharpOption<string>.Some("License key rejected: " + reason);
    }

    /// <summary>
    /// <c>install</c> at its seam: store <c>key</c> (an empty key removes the
    /// license) and report the status it leaves in place.
    /// </summary>
    public static LicenseInstallResult install(FSharpFunc<string, Unit> save, FSharpFunc<Unit, PrismLicenseStatus> load, FSharpFunc<Unit, string> getMachineCode, string key)
    {
        // The machine code is read before saving. The same value appears both in the printed
        // status lines and in any machine-mismatch message.
        string machineCode = getMachineCode.Invoke(null);
        save.Invoke(key);
        // The status is reloaded after saving, so the result reflects what the loader reports
        // rather than the key that was passed in.
        PrismLicenseStatus status = load.Invoke(null);
        FSharpList<string> statusLines = format(status, machineCode);

        // An empty key is a removal request. It succeeds only if the reloaded status is
        // Unlicensed; any other status returns the status lines, a could-not-remove reason and
        // GenericError.
        if (string.IsNullOrEmpty(key))
        {
            if (status is not PrismLicenseStatus.Unlicensed)
            {
                return new LicenseInstallResult(statusLines, FSharpOption<string>.Some("The license could not be removed."), PrismCmdExit.GenericError);
            }

            // On success, License removed. is prepended to the status lines.
            return new LicenseInstallResult(FSharpList<string>.Cons("License removed.", statusLines), null, PrismCmdExit.Ok);
        }

        // For a non-empty key, any rejection reason yields LicenseRejected. The status lines are
        // returned in both outcomes so the caller can print them.
        FSharpOption<string> fSharpOption = rejectionReason(status, machineCode);
        if (fSharpOption != null)
        {
            string value = fSharpOption.Value;
            return new LicenseInstallResult(statusLines, FSharpOption<string>.Some(value), PrismCmdExit.LicenseRejected);
        }

        return new LicenseInstallResult(statusLines, null, PrismCmdExit.Ok);
    }

    /// <summary>
    /// The <c>license</c> command group.
    /// </summary>
    public static Command command(string licenseFile, FSharpFunc<Unit, PrismLicenseStatus> load, FSharpFunc<string, Unit> save, FSharpFunc<Unit, string> getMachineCode)
    {
        Command value = new Command("license");
        value.Description = "Show the current license status";
        Command root = value;
        // Built once and shared by both actions, each of which prints it after the status lines.
        string licenseFileLine = "License file: " + licenseFile;
        // The bare license command prints the status and always exits 0.
        root.SetAction(new Func<ParseResult, CancellationToken, Task<int>>(new StatusAction(load, getMachineCode, licenseFileLine).Invoke));

        // Arity zero-or-one lets install run with --key-file or --stdin and no positional key. The
        // choice among sources is made later, in InstallAction.
        Argument<string> keyArgument = new Argument<string>("key");
        keyArgument.Description = "The license key. Omit when using --key-file or --stdin.";
        ((Argument)keyArgument).Arity = ArgumentArity.ZeroOrOne;

        Option<string> keyFile = new Option<string>("--key-file");
        keyFile.Description = "Read the license key from this file";

        Option<bool> stdin = new Option<bool>("--stdin");
        stdin.Description = "Read the license key from standard input";

        // All three inputs are optional to the parser; InstallAction enforces that exactly one is
        // given.
        Command install = new Command("install");
        install.Description = "Install a license key and print the resulting status";
        install.Arguments.Add(keyArgument);
        install.Options.Add(keyFile);
        install.Options.Add(stdin);

        install.SetAction(new Func<ParseResult, CancellationToken, Task<int>>(new InstallAction(load, save, getMachineCode, licenseFileLine, keyArgument, keyFile, stdin).Invoke));

        root.Subcommands.Add(install);
        return root;
    }

    /// <summary>
    /// The licence details, added only for a <c>Licensed</c> status.
    /// </summary>
    internal static void addLicenseLines(PrismLicenseStatus status, List<string> lines, Unit unitVar)
    {
        // Precondition: status must be Licensed, or this cast throws. format calls this only in
        // its Licensed branch.
        PrismLicenseStatus.Licensed licensed = (PrismLicenseStatus.Licensed)status;
        string licenseToDate;
        // The Status line reflects IsValid only; expiry and machine binding are reported on their
        // own lines below.
        if (licensed.Item.IsValid)
        {
            licenseToDate = "Licensed";
        }
        else
        {
            licenseToDate = "Invalid";
        }

        string expires;
        // An expiration date equal to DateTime.MinValue prints as - instead of a yyyy-MM-dd date.
        if (DateTime.Equals(licensed.Item.ExpirationDate, DateTime.MinValue))
        {
            expires = "-";
        }
        else
        {
            DateTime expirationDate = licensed.Item.ExpirationDate;
            expires = expirationDate.ToString("yyyy-MM-dd");
        }

        string text;
        if (licensed.Item.IsTrial)
        {
            text = "yes";
        }
        else
        {
            text = "no";
        }

        string text2;
        if (licensed.Item.IsExpired)
        {
            text2 = "yes";
        }
        else
        {
            text2 = "no";
        }

        lines.Add("Status: " + licenseToDate);
        lines.Add("Licensed to: " + licensed.Item.LicensedToUser);
        lines.Add("Company: " + licensed.Item.LicensedToCompany);
        lines.Add("Email: " + licensed.Item.UserEmailAddress);
        lines.Add("Expires: " + expires);
        lines.Add("Trial: " + text);
        lines.Add("Expired: " + text2);
        // This line appears only when the flag is set, so its absence means the license is not
        // flagged for this machine.
        if (licensed.Item.IsNotValidOnThisMachine)
        {
            lines.Add("Not valid on this machine: yes");
        }

        lines.Add("License hash: " + licensed.Item.LicenseHash);
        // Fallback reason is likewise printed only when the license carries one.
        FSharpOption<string> fallbackReason = licensed.Item.FallbackReason;
        if (fallbackReason != null)
        {
            FSharpOption<string> fSharpOption = fallbackReason;
            string value = fSharpOption.Value;
            lines.Add("Fallback reason: " + value);
        }
    }

    /// <summary>
    /// Closure for the bare license command, holding the loader, the machine code source and the
    /// prepared license file line.
    /// </summary>
    [Serializable]
    internal sealed class StatusAction
    {
        public FSharpFunc<Unit, PrismLicenseStatus> load;

        public FSharpFunc<Unit, string> getMachineCode;

        public string licenseFileLine;

        public StatusAction(FSharpFunc<Unit, PrismLicenseStatus> load, FSharpFunc<Unit, string> getMachineCode, string licenseFileLine)
        {
            this.load = load;
            this.getMachineCode = getMachineCode;
            this.licenseFileLine = licenseFileLine;
        }

        internal Task<int> Invoke(ParseResult _parseResult, CancellationToken _cancellationToken)
        {
            PrismLicenseStatus status = load.Invoke(null);
            FSharpList<string> fSharpList = LicenseStatus.format(status, getMachineCode.Invoke(null));
            // Walks the F# list cell by cell. The empty list at the end has a null TailOrNull,
            // which stops the loop after every element has been printed.
            for (FSharpList<string> fSharpList2 = fSharpList.TailOrNull; fSharpList2 != null; fSharpList2 = fSharpList.TailOrNull)
            {
                string headOrDefault = fSharpList.HeadOrDefault;
                Console.Out.WriteLine(headOrDefault);
                fSharpList = fSharpList2;
            }

            Console.Out.WriteLine(licenseFileLine);
            // Exits 0 even for an unlicensed status. An exception from load or getMachineCode is
            // not caught here.
            return Task.FromResult(0);
        }
    }

    /// <summary>
    /// Default file reader handed to resolveKey, kept as one shared instance. Exceptions from
    /// File.ReadAllText are caught in resolveKey.
    /// </summary>
    [Serializable]
    internal sealed class ReadFileFunc : FSharpFunc<string, string>
    {
        internal ReadFileFunc()
        {
        }

        public override string Invoke(string path)
        {
            return File.ReadAllText(path);
        }

        internal static readonly ReadFileFunc Instance = new ReadFileFunc();
    }

    /// <summary>
    /// Default standard input reader. It reads to end of input, so on an interactive terminal it
    /// waits until the stream is closed.
    /// </summary>
    [Serializable]
    internal sealed class ReadStdinFunc : FSharpFunc<Unit, string>
    {
        internal ReadStdinFunc()
        {
        }

        public override string Invoke(Unit unitVar0)
        {
            return Console.In.ReadToEnd();
        }

        internal static readonly ReadStdinFunc Instance = new ReadStdinFunc();
    }

    /// <summary>
    /// Closure for license install. It holds the injected functions plus the argument and option
    /// objects it needs to read values from the ParseResult.
    /// </summary>
    [Serializable]
    internal sealed class InstallAction
    {
        public FSharpFunc<Unit, PrismLicenseStatus> load;

        public FSharpFunc<string, Unit> save;

        public FSharpFunc<Unit, string> getMachineCode;

        public string licenseFileLine;

        public Argument<string> keyArgument;

        public Option<string> keyFile;

        public Option<bool> stdin;

        public InstallAction(FSharpFunc<Unit, PrismLicenseStatus> load, FSharpFunc<string, Unit> save, FSharpFunc<Unit, string> getMachineCode, string licenseFileLine, Argument<string> keyArgument, Option<string> keyFile, Option<bool> stdin)
        {
            this.load = load;
            this.save = save;
            this.getMachineCode = getMachineCode;
            this.licenseFileLine = licenseFileLine;
            this.keyArgument = keyArgument;
            this.keyFile = keyFile;
            this.stdin = stdin;
        }

        internal Task<int> Invoke(ParseResult parseResult, CancellationToken _cancellationToken)
        {
            // Sources are collected in a fixed order: argument, key file, stdin. The checks below
            // use only how many there are, and the single one if there is exactly one.
            ListCollector<LicenseKeySource> builder = default(ListCollector<LicenseKeySource>);
            string value = parseResult.GetValue(keyArgument);
            string value2 = parseResult.GetValue(keyFile);
            bool value3 = parseResult.GetValue(stdin);
            // A whitespace-only argument or path counts as not given, so a key argument of only
            // spaces ends in the no-source error.
            if (!string.IsNullOrWhiteSpace(value))
            {
                builder.Add(LicenseKeySource.NewArgument(value));
            }

            if (!string.IsNullOrWhiteSpace(value2))
            {
                builder.Add(LicenseKeySource.NewKeyFile(value2));
            }

            if (value3)
            {
                builder.Add(LicenseKeySource.Stdin);
            }

            FSharpList<LicenseKeySource> fSharpList = builder.Close();
            FSharpResult<string, string> resolved;
            // TailOrNull is null only on the empty list, meaning no source was given.
            if (fSharpList.TailOrNull == null)
            {
                resolved = FSharpResult<string, string>.NewError("Provide the license key as an argument, or with --key-file <path>, or with --stdin.");
            }
            else
            {
                FSharpList<LicenseKeySource> fSharpList2 = fSharpList;
                // A null tail of the tail means exactly one element. Two or more, for example a
                // key argument plus --stdin, get the Give the license key once error.
                if (fSharpList2.TailOrNull.TailOrNull == null)
                {
                    LicenseKeySource headOrDefault = fSharpList2.HeadOrDefault;
                    resolved = LicenseStatus.resolveKey(LicenseStatus.ReadFileFunc.Instance, LicenseStatus.ReadStdinFunc.Instance, FSharpOption<LicenseKeySource>.Some(headOrDefault));
                }
                else
                {
                    resolved = FSharpResult<string, string>.NewError("Give the license key once. " + "Provide the license key as an argument, or with --key-file <path>, or with --stdin.");
                }
            }

            FSharpResult<string, string> fSharpResult = resolved;
            int num;
            // Tag 0 is the Ok case; any other tag is Error, printed to standard error.
            if (fSharpResult.Tag != 0)
            {
                string errorValue = fSharpResult.ErrorValue;
                Console.Error.WriteLine(errorValue);
                // Any failure to read a key exits with -1 (PrismCmdExit.GenericError).
                num = -1;
            }
            else
            {
                string resultValue = fSharpResult.ResultValue;
                try
                {
                    // Any exception thrown during install, whether from save, load or the machine
                    // code source, lands in the catch below and is reported as a save failure with
                    // GenericError.
                    LicenseInstallResult licenseInstallResult = LicenseStatus.install(save, load, getMachineCode, resultValue);
                    FSharpList<string> lines = licenseInstallResult.StatusLines;
                    // Same cell-by-cell walk as StatusAction, so the removal note and status lines
                    // print before the license file line.
                    for (FSharpList<string> fSharpList3 = lines.TailOrNull; fSharpList3 != null; fSharpList3 = lines.TailOrNull)
                    {
                        string headOrDefault2 = lines.HeadOrDefault;
                        Console.Out.WriteLine(headOrDefault2);
                        lines = fSharpList3;
                    }

                    Console.Out.WriteLine(licenseFileLine);
                    // A rejection or removal failure reason goes to standard error, after the
                    // status and file lines have gone to standard output.
                    FSharpOption<string> rejection = licenseInstallResult.Reason;
                    if (rejection != null)
                    {
                        FSharpOption<string> fSharpOption = rejection;
                        string value4 = fSharpOption.Value;
                        Console.Error.WriteLine(value4);
                    }

                    // The exit code comes from install: Ok, LicenseRejected or GenericError.
                    num = (int)licenseInstallResult.ExitCode;
                }
                catch (Exception exc)
                {
                    Exception exception = exc;
                    Console.Error.WriteLine("Could not save the license key: " + exception.Message);
                    num = (int)PrismCmdExit.GenericError;
                }
            }

            // Converts the code to PrismCmdExit and back to int before handing it to
            // System.CommandLine as the command's exit code.
            PrismCmdExit value5 = (PrismCmdExit)num;
            return Task.FromResult((int)value5);
        }
    }
}
