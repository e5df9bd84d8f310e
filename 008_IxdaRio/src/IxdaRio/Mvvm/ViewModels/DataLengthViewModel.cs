/*
 * Holds a byte count and derives a display value, unit, number format and formatted text from it
 * whenever the count changes. The generated LengthInBytes setter calls OnLengthInBytesChanged,
 * which uses CountDigits to choose a unit and then sets Length, UnitName, Format and
 * FormattedLength in that order, each raising PropertyChanged. Units are decimal: one thousand
 * bytes per KB and one million per MB, never 1024.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels;

public sealed partial class DataLengthViewModel : ViewModel
{
    /// <summary>
    /// The constructor assignment runs the generated setter, and the change hook is also called
    /// directly, so the derived unit, format and text are filled in before the object is returned.
    /// </summary>
    public DataLengthViewModel(long lengthInBytes)
    {
        LengthInBytes = lengthInBytes;
        OnLengthInBytesChanged(LengthInBytes);
    }

    [ObservableProperty]
    public partial long LengthInBytes { get; set; }

    /// <summary>
    /// The size in the chosen unit; it keeps the sign of LengthInBytes, so -2048 becomes -2.048 KB.
    /// </summary>
    public double Length { get; private set => SetProperty(ref field, value); }

    public string UnitName { get; private set => SetProperty(ref field, value); }

    public string Format { get; private set => SetProperty(ref field, value); }

    public string FormattedLength { get; private set => SetProperty(ref field, value); }

    private static int CountDigits(long value)
    {
        value = Math.Abs(value);

        // Checks the magnitude against powers of ten and returns the number of decimal digits. For
        // example, 12345 is below 1e11 and 1e7, not below 1e3, below 1e5 and not below 1e4, which
        // gives 5.
        switch (value)
        {
            case 0: return 1;
            case var e when Math.Abs(e) < 100000000000L:
                switch (e)
                {
                    case var f when f < 10000000L:
                        switch (f)
                        {
                            case var g when g < 1000L:
                                switch (g)
                                {
                                    case var h when h < 10L: return 1;
                                    case var i when i < 100L: return 2;
                                    default: return 3;
                                }
                            case var g when g < 100000L:
                                switch (g)
                                {
                                    case var h when h < 10000L: return 4;
                                    default: return 5;
                                }
                            case var g when g < 1000000L: return 6;
                            default: return 7;
                        }
                    case var f when f < 100000000L: return 8;
                    case var f when f < 1000000000L: return 9;
                    case var f when f < 10000000000L: return 10;
                    default: return 11;
                }
            case var e when Math.Abs(e) < 1000000000000000L:
                switch (e)
                {
                    case var f when f < 10000000000000L:
                        switch (f)
                        {
                            case var g when g < 1000000000000L: return 12;
                            default: return 13;
                        }
                    case var f when f < 100000000000000L: return 14;
                    default: return 15;
                }
            case var e when Math.Abs(e) < 100000000000000000L:
            {
                switch (e)
                {
                    case var f when f < 10000000000000000L: return 16;
                    default: return 17;
                }
            }
            case var e when Math.Abs(e) < 1000000000000000000L: return 18;
            default: return 19;
        }
    }

    partial void OnLengthInBytesChanged(long value)
    {
        // Up to 3 digits stays in bytes, 4 to 5 digits becomes KB, and 6 or more digits becomes
        // MB. For example, 999 gives "999" B, 12345 gives 12.345 KB shown as "12.3", and 1234567
        // gives about 1.23 MB shown as "1.2".
        var (length, unitName, format) = CountDigits(value) switch
        {
            <= 3 => ((double)LengthInBytes, "B", "N0"),
            <= 5 => (LengthInBytes / 1E3, "KB", "N1"),
            _ => (LengthInBytes / 1E6, "MB", "N1"),
        };

        Length = length;
        UnitName = unitName;
        Format = format;
        // Format must be assigned first because the composite format string is built from it. It
        // is formatted with the current culture, so group and decimal separators follow the user's
        // locale.
        FormattedLength = string.Format("{0:" + Format + "}", Length);
    }
}
