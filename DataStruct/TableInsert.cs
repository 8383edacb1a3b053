/*
 * Four table-insertion operations: a whole table, or rows, cells or columns; numbered 0 to 3.
 */
namespace DataStruct
{
    public enum TableInsert
    {
        InsertTable, 
        InsertRows, 
        InsertCells, 
        InsertColumns       
    }
}
