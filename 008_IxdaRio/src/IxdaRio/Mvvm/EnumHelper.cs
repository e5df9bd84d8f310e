/*
 * Reads the DescriptionAttribute on the enum field named by the value, falling back to the name. A
 * combined flag or an undefined number has no single field, so it gets no description.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace IxdaRio.Mvvm
{
    public static class EnumHelper
    {
        public static string? GetDescription(Enum value)
        {
            var field = (value).GetType().GetField(value.ToString());
            var att = field?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                           .FirstOrDefault();
            return (att as DescriptionAttribute)?.Description;
        }

        public static string? GetDescriptionOrName(Enum value) => GetDescription(value) ?? value.ToString();
    }
}
