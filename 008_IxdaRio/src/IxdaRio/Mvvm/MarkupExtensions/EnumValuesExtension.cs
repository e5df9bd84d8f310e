/*
 * XAML markup extension yielding an array of every value of EnumType.
 */
using System.Windows.Markup;

namespace IxdaRio.Mvvm.MarkupExtensions;

public class EnumValuesExtension : MarkupExtension
{
    public Type EnumType { get; set; }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // A non-enum EnumType makes Enum.GetValues throw ArgumentException.
        if (this.EnumType is not null)
            return Enum.GetValues(this.EnumType);
        throw new InvalidOperationException("EnumType is not set.");
    }
}
