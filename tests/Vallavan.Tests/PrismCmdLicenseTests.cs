/*
 * Runs the command-line program's help and license commands in-process and checks their exit codes
 * and console text. Each instance points XDG_CONFIG_HOME at its own temporary folder, so the
 * licence file the program resolves lands there; Dispose puts the variable and the console streams
 * back and deletes the folder. Run swaps in string writers and a string reader around one
 * Program.main call and returns the exit code with both captured outputs. LicenseFile asks the
 * program for its licence path, so later steps can check whether that file exists after each
 * install. The Console collection keeps these tests from running in parallel with others that swap
 * the process-wide console.
 */
using System;
using System.IO;
using Vallavan.PrismCmd;
using Xunit;

namespace Vallavan.Tests;

/// <summary>PrismCmd's help and <c>license</c> commands, run in-process through <c>Program.main</c>.</summary>
[Collection("Console")]
public class PrismCmdLicenseTests : IDisposable
{
    // On Linux the licence file sits under XDG_CONFIG_HOME (the user's ApplicationData folder).
    readonly string root = Path.Combine(Path.GetTempPath(), "prismcmd_lic_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Captured when the field is initialised, before the constructor overrides the variable, so
    /// Dispose can restore it, including null when it was unset.
    /// </summary>
    readonly string? savedConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    /// <summary>
    /// These are restored after each Run and again in Dispose; Console.In is only put back in
    /// Dispose.
    /// </summary>
    readonly TextWriter savedOut = Console.Out, savedErr = Console.Error;
    readonly TextReader savedIn = Console.In;

    public PrismCmdLicenseTests()
    {
        Directory.CreateDirectory(root);
        // This setting is process-wide, and the program under test reads it to place its licence
        // file inside root.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
    }

    public void Dispose()
    {
        Console.SetOut(savedOut);
        Console.SetError(savedErr);
        Console.SetIn(savedIn);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", savedConfig);
        // The delete is recursive because the install tests leave key and licence files under
        // root.
        Directory.Delete(root, true);
    }

    (int Exit, string Out, string Err) Run(string stdin, params string[] args)
    {
        var o = new StringWriter();
        var e = new StringWriter();
        Console.SetOut(o);
        Console.SetError(e);
        // Each call supplies its own stdin text; the --stdin install reads its key from this
        // reader.
        Console.SetIn(new StringReader(stdin));
        var exit = Program.main(args);
        Console.SetOut(savedOut);
        Console.SetError(savedErr);
        // The writers are read only after main returns, so they hold everything the command
        // printed.
        return (exit, o.ToString(), e.ToString());
    }

    string LicenseFile()
    {
        var (exit, output, _) = Run("", "license");
        Assert.Equal(0, exit);
        // Exactly one line must carry the prefix; because the split is on '\n' only, TrimEnd
        // removes the carriage return left by CRLF line endings.
        var line = Assert.Single(output.Split('\n'), l => l.StartsWith("License file: "));
        var path = line.Substring("License file: ".Length).TrimEnd('\r');
        // Guard: nothing below may write outside the test's own folder.
        Assert.StartsWith(root, path);
        return path;
    }

    [Fact]
    public void Help_lists_the_commands_and_the_exit_codes()
    {
        var (exit, output, _) = Run("", "--help");
        Assert.Equal(0, exit);
        foreach (var command in new[] { "dump", "diff", "verify", "license", "mcp", "stdio", "schema" })
            Assert.Matches(@"(?m)^\s+" + command + @"\b", output);
        Assert.Contains("Exit codes:", output);
        Assert.Contains("-30  License key rejected", output);
        Assert.Contains("0  Success", output);
    }

    [Fact]
    public void License_prints_the_unlicensed_status_and_the_licence_file()
    {
        var (exit, output, _) = Run("", "license");
        Assert.Equal(0, exit);
        Assert.Contains("Status: Unlicensed", output);
        Assert.Contains("Machine code: ", output);
        // Path.Combine with an empty second part returns root unchanged, so this checks that the
        // printed path begins with the test folder.
        Assert.Contains("License file: " + Path.Combine(root, ""), output);
    }

    [Fact]
    public void Install_rejects_a_key_from_the_argument_a_key_file_and_stdin()
    {
        var licenseFile = LicenseFile();
        var keyFile = Path.Combine(root, "key.txt");
        File.WriteAllText(keyFile, "FILE-KEY\n");
        // The same rejection is expected from each of the three ways of giving a key: an argument,
        // a key file and standard input.
        foreach (var (stdin, args) in new[]
                 {
                     ("", new[] { "license", "install", "SOMEKEY" }),
                     ("", new[] { "license", "install", "--key-file", keyFile }),
                     ("STDIN-KEY\n", new[] { "license", "install", "--stdin" }),
                 })
        {
            var (exit, output, err) = Run(stdin, args);
            Assert.Equal((int)PrismCmdExit.LicenseRejected, exit);
            Assert.Contains("Status: Invalid", output);
            Assert.Contains("signature is invalid", err);
            // The test expects a rejected key to leave the licence file in place, whichever source
            // it came from.
            Assert.True(File.Exists(licenseFile));
        }

        // Two key sources at once, or a key file that cannot be read, stop before anything is stored.
        Assert.Equal((int)PrismCmdExit.GenericError, Run("", "license", "install", "A", "--stdin").Exit);
        var missing = Run("", "license", "install", "--key-file", Path.Combine(root, "none.txt"));
        Assert.Equal((int)PrismCmdExit.GenericError, missing.Exit);
        // The message goes to stderr, which Run captures as Err.
        Assert.Contains("Could not read the key file", missing.Err);
    }

    [Fact]
    public void An_empty_key_removes_the_licence_and_an_empty_argument_is_refused()
    {
        var licenseFile = LicenseFile();
        // A rejected install comes first, so a licence file exists for the later steps to keep or
        // remove.
        Assert.Equal((int)PrismCmdExit.LicenseRejected, Run("", "license", "install", "SOMEKEY").Exit);
        Assert.True(File.Exists(licenseFile));

        // An empty argument (or empty stdin) is a usage error and never removes the licence.
        var refused = Run("", "license", "install", "");
        Assert.Equal((int)PrismCmdExit.GenericError, refused.Exit);
        Assert.Contains("Provide the license key", refused.Err);
        Assert.True(File.Exists(licenseFile));

        // A blank key file is the empty key: the licence is removed.
        var blank = Path.Combine(root, "blank.txt");
        File.WriteAllText(blank, "  \n");
        var (exit, output, _) = Run("", "license", "install", "--key-file", blank);
        Assert.Equal(0, exit);
        // The removal notice must open the output, and the Unlicensed status follows it.
        Assert.StartsWith("License removed.", output);
        Assert.Contains("Status: Unlicensed", output);
        Assert.False(File.Exists(licenseFile));
    }
}
