namespace BriviRen.Common.Model.ExcelValidate
{
    /// <summary>
    /// Values of ColumnFormatModel.ValueType and FormatFieldModel.ValueType: what an imported cell
    /// must hold. String only requires a value, Number requires a number and DateTime requires a
    /// date in the field's ValueFormat.
    /// </summary>
    public enum DataTypeOfValue
    {
        String = 0,
        Number = 1,
        DateTime = 2
    }
}
