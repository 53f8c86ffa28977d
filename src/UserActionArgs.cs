/*
 * Event data for CriteriaSummaryControl's Action event: the user action, the criteria ID and its
 * form state, which are null after all criteria are deleted.
 */
namespace RandomRat
{
	using System;

	/// <summary>
	/// Summary description for UserActionArgs.
	/// </summary>
	public class UserActionArgs : System.EventArgs
	{
		public UserAction UserAction;
		public string CriteriaID;
		public CriteriaFormState FormState;

		public UserActionArgs(UserAction userAction, string criteriaID, CriteriaFormState formState)
		{
			this.UserAction = userAction;
			this.CriteriaID = criteriaID;
			this.FormState = formState;
		}
	}
}
