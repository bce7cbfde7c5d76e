/*
 * Marks a record property with its position in a packed row, a display-format hint, a scale Factor
 * and an identifier flag.
 */
using System;
using NorreRia.Conversion;

namespace NorreRia.Transport
{
    /// <summary>
    /// Поле записи: индекс в пакете и формат отображения
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class FieldAttribute : Attribute
    {
        public FieldAttribute(ushort index, HumanFormatType format = HumanFormatType.None)
        {
            Index = index;
            Format = format;
            // Factor is 1 unless the attribute's named arguments set it.
            Factor = 1;
        }

        public ushort Index { get; private set; }
        public HumanFormatType Format { get; private set; }
        public float Factor { get; set; }
        public bool IsIdentifier { get; set; }
    }
}
