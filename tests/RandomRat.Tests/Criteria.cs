using System.Windows.Forms;

namespace RandomRat.Tests
{
	/// <summary>
	/// Fills in the main window's options and element types as a user types them.
	/// </summary>
	public static class Criteria
	{
		public static OptionsControl Options(Form1 form1)
		{
			return Ui.Get<OptionsControl>(form1, "optionsControl1");
		}

		public static TextBox Box(Form1 form1, string name)
		{
			return Ui.Get<TextBox>(Criteria.Options(form1), name);
		}

		public static CheckBox Check(Form1 form1, string name)
		{
			return Ui.Get<CheckBox>(Criteria.Options(form1), name);
		}

		public static void Enter(Form1 form1, string slots, string successionTol, string everyOtherTol, params string[] types)
		{
			Criteria.Box(form1, "txtSlots").Text = slots;
			Criteria.Box(form1, "txtSuccessionToler").Text = successionTol;
			Criteria.Box(form1, "txtEveryOtherTol").Text = everyOtherTol;
			TypeControl typeControl = Ui.Get<TypeControl>(form1, "typeControl1");
			foreach (string type in types)
			{
				Ui.Get<TextBox>(typeControl, "txtType").Text = type;
				Ui.Get<Button>(typeControl, "butAddType").PerformClick();
			}
		}

		/// <summary>
		/// Adds advanced pattern rules through the View... dialog, each as grouping and tolerance.
		/// </summary>
		public static void AddRules(Form1 form1, params string[] groupingsAndTolerances)
		{
			OptionsControl options = Criteria.Options(form1);
			Criteria.Check(form1, "chkAdvPatTol").Checked = true;
			Ui.Answering(delegate { Ui.Get<Button>(options, "butViewAdvPattTol").PerformClick(); },
				delegate(Form settings)
				{
					PatternControl rules = Ui.Get<PatternControl>(settings, "patternControl1");
					for (int i = 0; i < groupingsAndTolerances.Length; i += 2)
					{
						Ui.Get<TextBox>(rules, "numGrouping").Text = groupingsAndTolerances[i];
						Ui.Get<TextBox>(rules, "numTolerance").Text = groupingsAndTolerances[i + 1];
						Ui.Get<Button>(rules, "butAdd").PerformClick();
					}
					Ui.Click(settings, "OK");
				});
		}

		/// <summary>
		/// Answers the criteria name dialog with a name.
		/// </summary>
		public static System.Action<Form> Naming(string name)
		{
			return delegate(Form dialog)
			{
				Ui.Get<TextBox>(dialog, "txtName").Text = name;
				Ui.Click(dialog, "OK");
			};
		}

		/// <summary>
		/// The main window's sample list.
		/// </summary>
		public static string[] Sample(Form1 form1)
		{
			ListBox list = Ui.Get<ListBox>(form1, "listBox1");
			string[] sample = new string[list.Items.Count];
			list.Items.CopyTo(sample, 0);
			return sample;
		}

		/// <summary>
		/// True when some group of the given length, not all of one type, comes more than
		/// tolerance times in a row; grouping 1 is a run of one type.
		/// </summary>
		public static bool Repeats(string[] set, int grouping, int tolerance)
		{
			for (int start = 0; start + grouping <= set.Length; start++)
			{
				bool alike = true;
				for (int j = 1; j < grouping; j++)
					alike &= set[start + j] == set[start];
				if (alike && grouping > 1)
					continue;
				int count = 1;
				while (start + grouping * (count + 1) <= set.Length && Criteria.sameGroup(set, start, start + grouping * count, grouping))
					count++;
				if (count > tolerance)
					return true;
			}
			return false;
		}

		static bool sameGroup(string[] set, int first, int second, int grouping)
		{
			for (int j = 0; j < grouping; j++)
				if (set[first + j] != set[second + j])
					return false;
			return true;
		}
	}
}
