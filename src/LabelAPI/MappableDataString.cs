namespace DYMO.LabelAPI
{
    /// <summary>
    /// Data taken from a column of a data source; Text holds the column's current value.
    /// </summary>
    public class MappableDataString : DataString
    {
        public MappableDataString(string columnName)
            : base(string.Empty)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }
    }
}
