namespace DYMO.LabelAPI
{
    /// <summary>
    /// A span whose text comes from a data column; ColumnName keeps the binding.
    /// </summary>
    public class DataMappingTextSpan : TextSpan
    {
        public DataMappingTextSpan(string columnName, FontInfo font, ETextFitMode fitMode)
            : base(string.Empty, font, fitMode)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }
    }
}
