/*
 * Checks how CriteriaFormState.ToSetArguments turns the form's fields into SetArguments. It also
 * checks that a tolerance whose check box is unticked drops out of both the arguments and the
 * generated sets.
 */
using System;
using System.Collections;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// The rules that turn a criteria into the generator's arguments, which Generate..., Quick
	/// Start and the Sets Viewer rest on.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void TheEveryOtherToleranceGoesFirstAmongThePatternRules()
		{
			// The blank succession tolerance becomes -1. The ticked every-other tolerance of 3 is
			// put first among the pattern rules as {2, 3}, ahead of the two advanced rules in the
			// order they were added. ToString still shows it as EO-Tol, apart from the AP list.
			CriteriaFormState formState = new CriteriaFormState();
			formState.Slots = "12";
			formState.SuccessionTol = "";
			formState.EveryOtherTol = "3";
			formState.checkedEveryOtherTol = true;
			formState.checkedPatternRules = true;
			formState.Types = new string[] {"A", "B"};
			formState.advancedPatternRules.Add(new int[] {3, 1});
			formState.advancedPatternRules.Add(new int[] {4, 2});
			SetArguments setArgs = formState.ToSetArguments();
			Assert.Equal(-1, setArgs.SuccessionTol);
			Assert.Equal(new int[][] {new int[] {2, 3}, new int[] {3, 1}, new int[] {4, 2}}, setArgs.patternRules);
			Assert.Equal("n = 12   EO-Tol = 3   AP(3,1)(4,2)", setArgs.ToString());
			Assert.True(SetArguments.ValidateSetArgs(setArgs));

			// The same state is then broken one field at a time. No slots, 13 slots with two types
			// and equal types forced, and a single type with forcing off are each expected to fail
			// validation.
			formState.Slots = "";
			formState.checkedForceEqualTypes = true;
			Assert.False(SetArguments.ValidateSetArgs(formState.ToSetArguments()));
			formState.Slots = "13";
			Assert.False(SetArguments.ValidateSetArgs(formState.ToSetArguments()));
			formState.Types = new string[] {"A"};
			formState.checkedForceEqualTypes = false;
			Assert.False(SetArguments.ValidateSetArgs(formState.ToSetArguments()));
		}

		[Fact]
		public void GenerateLeavesOutAToleranceWhoseBoxIsUnticked()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "10", "1", "5", "Up", "Down");
			Criteria.AddRules(form1, "3", "1");
			foreach (string box in new string[] {"chkSuccessionTol", "chkEveryOtherTol", "chkAdvPatTol"})
				Criteria.Check(form1, box).Checked = false;
			Ui.Menu(form1, "menFile_Generate", SetsTests.generating("6"));
			Assert.Equal("n = 10   ", Ui.Get<SetArguments>(form1, "setArgsForLastGeneratedSet").ToString());
			bool repeated = false;
			foreach (string[] set in Ui.Get<ArrayList>(form1, "lastRndSetGenerated"))
				repeated |= Criteria.Repeats(set, 1, 1);
			Assert.True(repeated);

			Criteria.Check(form1, "chkSuccessionTol").Checked = true;
			Ui.Menu(form1, "menFile_Generate", SetsTests.generating("6"));
			Assert.Equal("n = 10   S-Tol = 1   ", Ui.Get<SetArguments>(form1, "setArgsForLastGeneratedSet").ToString());
			foreach (string[] set in Ui.Get<ArrayList>(form1, "lastRndSetGenerated"))
				Assert.False(Criteria.Repeats(set, 1, 1));
			Ui.Exit(form1);
		}
	}
}
