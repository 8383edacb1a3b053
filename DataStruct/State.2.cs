/*
 * Four execution states numbered 0 to 3, starting at NotExecute.
 */
namespace DataStruct
{
	public enum State
	{
		NotExecute,
		Executing,
		ExecuteError,
		ExecuteFinished,
	}
}
