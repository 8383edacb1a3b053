/*
 * Eight data kinds, numbered 0 to 7 in the order written, since none has an explicit value.
 */
namespace DataStruct
{
    public enum SurpportDataType
    {
        PRInt, PRNumeric, PRMoney, PRString, PRText, PRGraphic, PRTable, PRSegment
    }
}
