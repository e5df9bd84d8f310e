/*
 * Turns a candidate license key's status into a preview decision for the key box, and supplies the
 * display strings around it, plus helpers for remembering earlier keys and building a rename
 * buffer. LicenseKeyPreview.create first asks rejectionReason whether the candidate is usable. It
 * then compares the candidate's LicenseHash with the installed license, and for a different
 * license it collects stepDowns warnings where the candidate is weaker than a valid, unexpired
 * installed one. The result is a KeyPreview, a tagged class whose Tag selects Empty, Rejected,
 * AlreadyInstalled or Accepted; Rejected and Accepted are subclasses carrying their data.
 * PreviousLicense decides which earlier key strings are worth offering again, and PosixRename
 * declares Windows file APIs and lays out a FILE_RENAME_INFO byte buffer.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.Win32.SafeHandles;

namespace Vallavan.License
{
    /// <summary>
    /// What installing a candidate license would amount to, before anything is stored.
    /// </summary>
    [RequireQualifiedAccess]
    public class KeyPreview
    {
        /// <summary>
        /// Case selector read through Tag: 0 Empty, 1 Rejected, 2 AlreadyInstalled, 3 Accepted,
        /// matching the Is properties below and the base calls in the subclasses.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// Cases without data are held once here and handed out by the Empty and AlreadyInstalled
        /// properties, so every request for them returns the same object.
        /// </summary>
        internal static readonly KeyPreview _unique_Empty = new KeyPreview(0);
        internal static readonly KeyPreview _unique_AlreadyInstalled = new KeyPreview(2);

        /// <summary>
        /// Internal, so code outside the assembly gets values only from Empty, AlreadyInstalled and
        /// the New factories, which keep the tag and the concrete type in step.
        /// </summary>
        internal KeyPreview(int _tag)
        {
            this._tag = _tag;
        }

        public static KeyPreview Empty => _unique_Empty;

        public bool IsEmpty => Tag == 0;

        /// <summary>
        /// Each call allocates a new Rejected with tag 1; the reason is stored as given.
        /// </summary>
        public static KeyPreview NewRejected(string _reason) => new Rejected(_reason);

        public bool IsRejected => Tag == 1;

        public static KeyPreview AlreadyInstalled => _unique_AlreadyInstalled;

        public bool IsAlreadyInstalled => Tag == 2;

        /// <summary>
        /// Accepted carries the parsed candidate and the warnings from stepDowns; the list can be
        /// empty.
        /// </summary>
        public static KeyPreview NewAccepted(PrismLicense _license, FSharpList<string> _stepDowns) => new Accepted(_license, _stepDowns);

        public bool IsAccepted => Tag == 3;

        public int Tag => _tag;

        public class Rejected : KeyPreview
        {
            internal readonly string _reason;

            internal Rejected(string _reason) : base(1)
            {
                this._reason = _reason;
            }

            public string reason => _reason;
        }

        public class Accepted : KeyPreview
        {
            internal readonly PrismLicense _license;
            internal readonly FSharpList<string> _stepDowns;

            internal Accepted(PrismLicense _license, FSharpList<string> _stepDowns) : base(3)
            {
                this._license = _license;
                this._stepDowns = _stepDowns;
            }

            public PrismLicense license => _license;

            public FSharpList<string> stepDowns => _stepDowns;
        }
    }

    /// <summary>
    /// The decision for whatever is in the key box, compared against what is installed.
    /// </summary>
    [RequireQualifiedAccess]
    public static class LicenseKeyPreview
    {
        /// <summary>
        /// Day without leading zero, abbreviated month and four-digit year under the invariant
        /// culture, so month names don't follow the user's locale; rejectionReason and stepDowns
        /// write the same pattern inline.
        /// </summary>
        public static string formatDate(System.DateTime date)
        {
            return date.ToString("d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Takes user then company, drops null or whitespace-only entries, trims the rest and joins
        /// them with " · "; e.g. user "  X  " and company "Y" give "X · Y", a blank company gives
        /// "X", and two blanks give an empty string.
        /// </summary>
        public static string holder(PrismLicense license)
        {
            FSharpList<string> _arg2 = FSharpList<string>.Cons(license.LicensedToUser, FSharpList<string>.Cons(license.LicensedToCompany, FSharpList<string>.Empty));
            FSharpFunc<string, string> _arg1 = FuncConvert.FromFunc<string, string>(s => s.Trim());
            FSharpFunc<string, bool> _arg3 = FuncConvert.FromFunc<string, bool>(x => !string.IsNullOrWhiteSpace(x));
            FSharpList<string> _arg4 = ListModule.Map<string, string>(_arg1, ListModule.Filter<string>(_arg3, _arg2));
            return StringModule.Concat(" · ", _arg4);
        }

        /// <summary>
        /// Two independent checks, IsTrial and the edition's IsDeveloper, pick one of four fixed
        /// labels; the result is never empty, which inSentence relies on.
        /// </summary>
        public static string title(PrismLicense license)
        {
            bool _arg1 = license.IsTrial;
            ProfileEdition _arg2 = license.ApplicationProfile.Edition;
            if (_arg1)
            {
                if (_arg2.IsDeveloper)
                {
                    return "Developer trial license";
                }
                else
                {
                    return "Trial license";
                }
            }
            else if (_arg2.IsDeveloper)
            {
                return "Developer license";
            }
            else
            {
                return "License";
            }
        }

        /// <summary>
        /// Lower-cases only the first letter and prefixes "a", so "Developer trial license" becomes
        /// "a developer trial license"; every title starts with a consonant, so the article fits.
        /// </summary>
        public static string inSentence(PrismLicense license)
        {
            string _arg1 = LicenseKeyPreview.title(license);
            return "a " + _arg1[0].ToString().ToLowerInvariant() + _arg1.Substring(1);
        }

        /// <summary>
        /// Returns None (null) only for a Licensed status that is valid and not expired; every
        /// other status yields a user-facing sentence.
        /// </summary>
        public static FSharpOption<string> rejectionReason(PrismLicenseStatus status)
        {
            PrismLicenseStatus _arg1 = status;
            if (_arg1 is PrismLicenseStatus.Unlicensed)
            {
                PrismLicenseStatus.Unlicensed _arg2 = (PrismLicenseStatus.Unlicensed)_arg1;
                // An Unlicensed status passes its own message through unchanged.
                return FSharpOption<string>.Some(_arg2.item);
            }
            PrismLicenseStatus.Licensed _arg3 = (PrismLicenseStatus.Licensed)_arg1;
            if (_arg3.item.IsValid && !_arg3.item.IsExpired)
                return null;
            // Expiry is checked before FallbackReason, so an expired key reports its expiration
            // date even when it is also flagged invalid.
            if (_arg3.item.IsExpired)
            {
                System.DateTime _arg6 = _arg3.item.ExpirationDate;
                return FSharpOption<string>.Some("This key expired on " + _arg6.ToString("d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture) + ".");
            }
            // An invalid key with no fallback reason gets the generic sentence.
            if (_arg3.item.FallbackReason == null)
            {
                return FSharpOption<string>.Some("This key isn't valid.");
            }
            else
            {
                string _arg10 = _arg3.item.FallbackReason.Value;
                // Known fallback reasons are matched by exact ordinal text and rewritten into
                // shorter wording; two different source texts map to the same "isn't for Prism for
                // C/AL" message.
                if (string.Equals(_arg10, LicenseFallbackReason.SignatureInvalid))
                {
                    return FSharpOption<string>.Some("This key isn't valid. Check that you copied all of it.");
                }
                else if (string.Equals(_arg10, "This license key is not valid for Prism for C/AL; the license key is for Prism for AL"))
                {
                    return FSharpOption<string>.Some("This key is for Prism for AL, not Prism for C/AL.");
                }
                else if (string.Equals(_arg10, "The license key is not for Prism for C/AL"))
                {
                    return FSharpOption<string>.Some("This key isn't for Prism for C/AL.");
                }
                else if (string.Equals(_arg10, "This license key is not valid for Prism for C/AL"))
                {
                    return FSharpOption<string>.Some("This key isn't for Prism for C/AL.");
                }
                else if (string.Equals(_arg10, "Not valid on this machine"))
                {
                    return FSharpOption<string>.Some("This key isn't valid on this computer.");
                }
                else if (string.Equals(_arg10, "Unknown license type"))
                {
                    return FSharpOption<string>.Some("This key has no license type. Contact Vallavan.");
                }
                else if (_arg10.EndsWith("."))
                {
                    return FSharpOption<string>.Some(_arg10);
                }
                else
                {
                    return FSharpOption<string>.Some("This key isn't valid.");
                }
            }
        }

        /// <summary>
        /// Orders editions for stepDowns: DEV 2, SE 1, any other short name 0, compared
        /// case-sensitively. A lower rank than the installed license counts as a step down, so SE
        /// replacing DEV and an unranked edition replacing SE both add the developer-features
        /// warning.
        /// </summary>
        internal static int editionRank(PrismLicense license)
        {
            string _arg1 = license.ApplicationProfile.Edition.ShortName;
            if (string.Equals(_arg1, "DEV"))
            {
                return 2;
            }
            else if (string.Equals(_arg1, "SE"))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Lists what the candidate would lose, but only when the installed status is a Licensed
        /// license that is valid and not expired; otherwise it returns an empty list. Messages are
        /// added in a fixed order: trial, edition, expiry, holder.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpList<string> stepDowns(PrismLicenseStatus installed, PrismLicense candidate)
        {
            PrismLicenseStatus _arg3 = installed;
            if (_arg3 is PrismLicenseStatus.Licensed _arg4
                && _arg4.item.IsValid
                && !_arg4.item.IsExpired)
            {
                PrismLicense _arg2 = _arg4.item;
                ListCollector<string> _builder = new ListCollector<string>();
                // Only a trial replacing a non-trial warns; a trial replacing a trial does not.
                if (candidate.IsTrial && !_arg2.IsTrial)
                {
                    _builder.Add("It's a trial license.");
                }
                if (LicenseKeyPreview.editionRank(candidate) < LicenseKeyPreview.editionRank(_arg2))
                {
                    _builder.Add("It has no developer features.");
                }
                // Compares calendar dates only, so the same day with different times gives no
                // warning; a candidate ending one day before the installed one warns and shows the
                // candidate's date.
                if (System.DateTime.Compare(candidate.ExpirationDate.Date, _arg2.ExpirationDate.Date) < 0)
                {
                    _builder.Add("It expires on " + candidate.ExpirationDate.ToString("d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture) + ", earlier than your current license.");
                }
                string _arg5 = LicenseKeyPreview.holder(candidate);
                string _arg6 = LicenseKeyPreview.holder(_arg2);
                // Holders are compared after holder's trimming and joining, ignoring case, so "X ·
                // Y" and "x · y" match; if both are blank they are equal and no warning is added.
                if (!string.Equals(_arg5, _arg6, System.StringComparison.OrdinalIgnoreCase))
                {
                    _builder.Add($"It's licensed to {_arg5}, not {_arg6}.");
                }
                // Close turns the collected messages into an F# list in the order they were added.
                return _builder.Close();
            }
            else
            {
                return FSharpList<string>.Empty;
            }
        }

        /// <summary>
        /// Decides in order: rejected, then already installed, then accepted; Empty is never
        /// produced here.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static KeyPreview create(PrismLicenseStatus installed, PrismLicenseStatus candidate)
        {
            PrismLicenseStatus _arg2 = candidate;
            PrismLicense _arg1;
            FSharpOption<string> _arg4 = LicenseKeyPreview.rejectionReason(_arg2);
            if (_arg4 != null)
            {
                return KeyPreview.NewRejected(_arg4.Value);
            }
            if (!(_arg2 is PrismLicenseStatus.Licensed))
            {
                return KeyPreview.NewRejected("This key isn't valid.");
            }
            else
            {
                PrismLicenseStatus.Licensed _arg3 = (PrismLicenseStatus.Licensed)_arg2;
                PrismLicenseStatus _arg5 = installed;
                // The hash comparison needs only the Licensed case, so it applies even when the
                // installed license is invalid or expired.
                if (_arg5 is PrismLicenseStatus.Licensed)
                {
                    PrismLicenseStatus.Licensed _arg6 = (PrismLicenseStatus.Licensed)_arg5;
                    _arg1 = _arg3.item;
                    PrismLicense _arg7 = _arg6.item;
                    // Matching licence hash alone counts as already installed, even if other fields of the
                    // two licenses differ.
                    if (string.Equals(_arg1.LicenseHash, _arg7.LicenseHash))
                    {
                        return KeyPreview.AlreadyInstalled;
                    }
                    else
                    {
                        _arg1 = _arg3.item;
                        // stepDowns checks for itself that the installed license is valid and
                        // unexpired, so this call may yield an empty list.
                        return KeyPreview.NewAccepted(_arg1, LicenseKeyPreview.stepDowns(installed, _arg1));
                    }
                }
                else
                {
                    // With no Licensed status installed, stepDowns returns an empty list, so the
                    // candidate is accepted without warnings.
                    _arg1 = _arg3.item;
                    return KeyPreview.NewAccepted(_arg1, LicenseKeyPreview.stepDowns(installed, _arg1));
                }
            }
        }

        /// <summary>
        /// Heading for the installed license: only IsValid decides, so a valid but expired license
        /// still gets its normal title, while an invalid one is shown as "License key".
        /// </summary>
        public static string installedTitle(PrismLicenseStatus installed)
        {
            PrismLicenseStatus _arg1 = installed;
            if (_arg1 is PrismLicenseStatus.Unlicensed)
            {
                return "No license";
            }
            else
            {
                PrismLicenseStatus.Licensed _arg2 = (PrismLicenseStatus.Licensed)_arg1;
                if (_arg2.item.IsValid)
                {
                    PrismLicense _arg3 = _arg2.item;
                    return LicenseKeyPreview.title(_arg3);
                }
                else
                {
                    return "License key";
                }
            }
        }

        /// <summary>
        /// A valid or expired license shows the caller's statusLine unchanged; only a Licensed
        /// status that is neither gets "Not valid", and Unlicensed gets its own text.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static string installedStatus(PrismLicenseStatus installed, string statusLine)
        {
            PrismLicenseStatus _arg1 = installed;
            if (_arg1 is PrismLicenseStatus.Unlicensed)
            {
                return "No license key";
            }
            else
            {
                PrismLicenseStatus.Licensed _arg2 = (PrismLicenseStatus.Licensed)_arg1;
                if (_arg2.item.IsValid || _arg2.item.IsExpired)
                {
                    return statusLine;
                }
                else
                {
                    return "Not valid";
                }
            }
        }

        /// <summary>
        /// True for every status that isn't Licensed; a Licensed status counts as not neutral even
        /// when it is invalid or expired.
        /// </summary>
        public static bool installedIsNeutral(PrismLicenseStatus installed)
        {
            PrismLicenseStatus _arg1 = installed;
            if (_arg1 is PrismLicenseStatus.Licensed)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    [RequireQualifiedAccess]
    public static class PreviousLicense
    {
        /// <summary>
        /// Returns the trimmed current key only when it is non-blank, reported valid, and differs
        /// (ordinal, case-sensitive) from the trimmed new key; e.g. a valid current " K " with new
        /// "K" gives None, because both trim to "K".
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static FSharpOption<string> toKeep(string current, bool currentIsValid, string newCode)
        {
            string _arg1 = current.Trim();
            if (string.Equals(_arg1, "") || !currentIsValid || string.Equals(_arg1, newCode.Trim()))
            {
                return null;
            }
            else
            {
                return FSharpOption<string>.Some(_arg1);
            }
        }

        /// <summary>
        /// Keeps previous before lastValid, drops None, trims, removes empty strings, then Distinct
        /// keeps the first of equal strings; e.g. Some(" K ") and Some("K") give ["K"], and None
        /// with Some("  ") gives an empty list.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpList<string> candidates(FSharpOption<string> previous, FSharpOption<string> lastValid)
        {
            FSharpList<FSharpOption<string>> _arg3 = FSharpList<FSharpOption<string>>.Cons(previous, FSharpList<FSharpOption<string>>.Cons(lastValid, FSharpList<FSharpOption<string>>.Empty));
            FSharpFunc<FSharpOption<string>, FSharpOption<string>> _arg2 = FuncConvert.FromFunc<FSharpOption<string>, FSharpOption<string>>(x => x);
            FSharpFunc<string, string> _arg1 = FuncConvert.FromFunc<string, string>(s => s.Trim());
            FSharpFunc<string, bool> _arg4 = FuncConvert.FromFunc<string, bool>(y => !string.Equals("", y));
            return ListModule.Distinct<string>(ListModule.Filter<string>(_arg4, ListModule.Map<string, string>(_arg1, ListModule.Choose<FSharpOption<string>, string>(_arg2, _arg3))));
        }
    }

    /// <summary>
    /// Windows declarations for working on a file through a handle, plus the byte layout that
    /// SetFileInformationByHandle takes as its information argument.
    /// </summary>
    [RequireQualifiedAccess]
    internal static class PosixRename
    {
        [LiteralAttribute()]
        internal const uint DeleteAccess = 65536u;
        [LiteralAttribute()]
        internal const uint FileShareReadWriteDelete = 7u;
        [LiteralAttribute()]
        internal const uint OpenExisting = 3u;
        [LiteralAttribute()]
        internal const int FileRenameInfoEx = 22;
        /// <summary>
        /// <c>FILE_RENAME_FLAG_REPLACE_IF_EXISTS | FILE_RENAME_FLAG_POSIX_SEMANTICS</c>.
        /// </summary>
        [LiteralAttribute()]
        internal const uint ReplaceIfExistsPosixSemantics = 3u;

        /// <summary>
        /// CharSet.Unicode marshals fileName as UTF-16 to match the W entry point; the returned
        /// SafeFileHandle releases the handle when disposed.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode)]
        internal static extern SafeFileHandle CreateFileW(string fileName, uint desiredAccess, uint shareMode, nint securityAttributes, uint creationDisposition, uint flagsAndAttributes, nint templateFile);

        /// <summary>
        /// fileInformation is a raw byte array, so the caller supplies the layout built by
        /// renameInfo, with bufferSize as its length in bytes.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetFileInformationByHandle")]
        internal static extern bool SetFileInformationByHandle(SafeFileHandle file, int fileInformationClass, byte[] fileInformation, uint bufferSize);

        /// <summary>
        /// A <c>FILE_RENAME_INFO</c> buffer: flags, root directory handle, name length in bytes, then the name.
        /// </summary>
        internal static byte[] renameInfo(string destination)
        {
            // Encoding.Unicode gives UTF-16LE with no terminator; the length field below counts
            // these bytes only.
            byte[] nameBytes = Encoding.Unicode.GetBytes(destination);
            // Flags fill the first pointer-sized slot and the root directory handle the second, so
            // the length sits at offset 16 on 64-bit and 8 on 32-bit.
            int lengthOffset = 2 * IntPtr.Size;
            // The name follows the 4-byte length: offset 20 on 64-bit, 12 on 32-bit.
            int nameOffset = lengthOffset + sizeof(uint);
            // Rounds nameOffset plus one UTF-16 char up to pointer size, giving the structure size
            // with its one-char name array: on 64-bit (20 + 2 + 7) / 8 * 8 = 24, on 32-bit (12 + 2
            // + 3) / 4 * 4 = 16.
            int headerSize = (nameOffset + sizeof(char) + IntPtr.Size - 1) / IntPtr.Size * IntPtr.Size;
            // The new array is zero-filled, so the root directory handle stays zero, and the 4
            // bytes after the name end it with a null character.
            byte[] buffer = new byte[headerSize + nameBytes.Length];
            // Writes only the low 4 bytes of the first slot, little-endian as Windows expects,
            // holding the replace-if-exists and POSIX flags.
            BinaryPrimitives.WriteUInt32LittleEndian(buffer.AsSpan(0), ReplaceIfExistsPosixSemantics);
            BinaryPrimitives.WriteUInt32LittleEndian(buffer.AsSpan(lengthOffset), (uint)nameBytes.Length);
            nameBytes.CopyTo(buffer, nameOffset);
            return buffer;
        }
    }
}
