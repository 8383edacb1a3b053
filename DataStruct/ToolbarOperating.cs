/*
 * Nine toolbar operations, numbered 0 to 8 in declaration order; Preview and InsertChart each have
 * a matching close member.
 */
namespace DataStruct
{
    public enum ToolbarOperating
    {
        Update,
        Add,
        Delete,
        Preview,
        PreviewClose,
        WebOnly,
        WebAll,
        InsertChart,
        InsertChartClose
    }
}
