/*
 * Event data holding the current process, the amount of work completed and the criteria in use,
 * each set once through the constructor.
 */
using System;

namespace RandomRat
{
	public class ProgressEventArgs : System.EventArgs
	{
		public ProgressEventArgs(Process curProcess, int workCompleted, SetArguments setArgs)
		{
			CurProcess = curProcess;
			WorkCompleted = workCompleted;
			SetArgs = setArgs;
		}

		public Process CurProcess;
		public int WorkCompleted;
		public SetArguments SetArgs;
	}
}
