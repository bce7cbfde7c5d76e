namespace NorreRia.Conversion
{
    /// <summary>
    /// Подсказка формата отображения значения поля
    /// </summary>
    public enum HumanFormatType
    {
        None = 0,
        NoFormat,
        Unspecified,
        Raw,
        Bare,
        Custom,
        Numeric,
        IGNORE
    }
}
