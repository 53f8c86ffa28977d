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
			CriteriaFormState formState = new CriteriaFormState();
			formState.Slots = "12";
			formState.SuccessionTol = "";
			formState.EveryOtherTol = "3";
			formState.Types = new string[] {"A", "B"};
			formState.advancedPatternRules.Add(new int[] {3, 1});
			formState.advancedPatternRules.Add(new int[] {4, 2});
			SetArguments setArgs = formState.ToSetArguments();
			Assert.Equal(-1, setArgs.SuccessionTol);
			Assert.Equal(new int[][] {new int[] {2, 3}, new int[] {3, 1}, new int[] {4, 2}}, setArgs.patternRules);
			Assert.Equal("n = 12   EO-Tol = 3   AP(3,1)(4,2)", setArgs.ToString());
			Assert.True(SetArguments.ValidateSetArgs(setArgs));

			formState.Slots = "";
			formState.checkedForceEqualTypes = true;
			Assert.False(SetArguments.ValidateSetArgs(formState.ToSetArguments()));
			formState.Slots = "13";
			Assert.False(SetArguments.ValidateSetArgs(formState.ToSetArguments()));
			formState.Types = new string[] {"A"};
			formState.checkedForceEqualTypes = false;
			Assert.False(SetArguments.ValidateSetArgs(formState.ToSetArguments()));
		}
	}
}
