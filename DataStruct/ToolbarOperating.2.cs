/*
 * Toolbar operation codes with explicit values 0 through 8.
 */
namespace DataStruct
{
	public enum ToolbarOperating
	{
		Update = 0,
		Add = 1,
		Delete = 2,
		Preview = 3,
		PreviewClose = 4,
		WebOnly = 5,
		WebAll = 6,
		InsertChart = 7,
		InsertChartClose = 8,
	}
}
