using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RandomRat.Tests
{
	/// <summary>
	/// Drives the program's forms as a user would: finds controls, clicks, and answers the modal
	/// dialogs that an action opens.
	/// </summary>
	public static class Ui
	{
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		// How many Answering calls are running; only the innermost one answers.
		static int depth;

		static Ui()
		{
			// Mono keeps the registry in files under the user's home; the tests keep the
			// program's settings in a registry folder of their own, so the user's are left alone.
			Type keys = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
			keys.GetField("user_store", all).SetValue(null, Path.Combine(Path.GetTempPath(), "randomrat-registry-" + Guid.NewGuid().ToString("N")));
		}

		/// <summary>
		/// Starts the main window with the blank criteria and no Quick Start, in a new working
		/// directory (where criteria.xml is kept).
		/// </summary>
		public static Form1 Start()
		{
			string dir = Path.Combine(Path.GetTempPath(), "randomrat-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
			ApplicationSettings.ShowQuickStart = false;
			ApplicationSettings.StartupCriteria = StartupCriteriaType.Blank;
			return Ui.Restart();
		}

		/// <summary>
		/// Starts the main window again in the same working directory.
		/// </summary>
		public static Form1 Restart()
		{
			Form1 form1 = new Form1();
			form1.Show();
			Application.DoEvents();
			return form1;
		}

		/// <summary>
		/// Closes the main window the way File > Exit does, answering a save prompt with No.
		/// </summary>
		public static void Exit(Form1 form1)
		{
			Ui.Answering(delegate { form1.Close(); }, Ui.OptionalClick("No"));
			form1.Dispose();
		}

		public static object Get(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, all);
				if (field != null)
					return field.GetValue(target);
				PropertyInfo property = type.GetProperty(name, all);
				if (property != null)
					return property.GetValue(target, null);
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		public static T Get<T>(object target, string name)
		{
			return (T)Ui.Get(target, name);
		}

		public static object Call(object target, string name, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(all))
					if (method.Name == name && method.GetParameters().Length == args.Length)
						return method.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		/// <summary>
		/// Raises a control's event through its protected On... method, as a user's action does.
		/// </summary>
		public static void Raise(Control control, string eventName, EventArgs e)
		{
			Ui.Call(control, "On" + eventName, e);
		}

		public static void Click(Form form, string text)
		{
			Button button = Ui.Find<Button>(form, text);
			Assert.True(button.Enabled, "'" + text + "' is not enabled");
			button.PerformClick();
		}

		public static T Find<T>(Control root, string text) where T : Control
		{
			foreach (Control control in root.Controls)
			{
				if (control is T && control.Text.Replace("&", "") == text)
					return (T)control;
				T found = Ui.Find<T>(control, text);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The text of a message box, or of the form's title for other dialogs.
		/// </summary>
		public static string Message(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", all);
			return text != null ? (string)text.GetValue(form) : form.Text;
		}

		/// <summary>
		/// An answer that clicks a button; a message box is answered with its button's result.
		/// </summary>
		public static Action<Form> Clicking(string text)
		{
			return delegate(Form form)
			{
				if (form.GetType().Name == "MessageBoxForm")
					form.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), text);
				else
					Ui.Click(form, text);
			};
		}

		/// <summary>
		/// Like Clicking, but not missed when no dialog comes.
		/// </summary>
		public static Action<Form> OptionalClick(string text)
		{
			return new OptionalAnswer(Ui.Clicking(text)).Answer;
		}

		/// <summary>
		/// An answer that types a file name into Mono's file dialog and accepts it.
		/// </summary>
		public static Action<Form> ChoosingFile(string path)
		{
			return delegate(Form form)
			{
				foreach (Control control in form.Controls)
					if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
						control.Text = path;
				Button accept = Ui.Find<Button>(form, "Save");
				(accept != null ? accept : Ui.Find<Button>(form, "Open")).PerformClick();
			};
		}

		/// <summary>
		/// Runs the action and gives each modal dialog that opens meanwhile to the next answer, in
		/// order. A dialog with no answer left is cancelled and fails the test, and so does an
		/// answer with no dialog.
		/// </summary>
		public static void Answering(Action action, params Action<Form>[] answers)
		{
			ArrayList seen = new ArrayList(Application.OpenForms);
			ArrayList unexpected = new ArrayList();
			ArrayList failures = new ArrayList();
			int next = 0;
			int level = ++Ui.depth;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (level != Ui.depth)
					return;
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form.Modal && form.Visible && !seen.Contains(form))
					{
						seen.Add(form);
						if (next < answers.Length)
						{
							// Answered after the tick, so that the timer goes on while an answer
							// waits on a dialog of its own. A failed answer cancels its dialog.
							Action<Form> answer = answers[next++];
							form.BeginInvoke(new Action<Form>(delegate(Form dialog)
							{
								try
								{
									answer(dialog);
								}
								catch (Exception e)
								{
									failures.Add(e);
									dialog.DialogResult = DialogResult.Cancel;
								}
							}), form);
						}
						else
						{
							unexpected.Add(Ui.Message(form));
							form.DialogResult = DialogResult.Cancel;
						}
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
				Application.DoEvents();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				Ui.depth--;
			}
			if (failures.Count > 0)
				ExceptionDispatchInfo.Capture((Exception)failures[0]).Throw();
			Assert.Empty(unexpected);
			while (next < answers.Length && answers[next].Target is OptionalAnswer)
				next++;
			Assert.True(next == answers.Length, "Dialogs answered: " + next + " of " + answers.Length);
		}

		/// <summary>
		/// Clicks a menu item of a form, answering the dialogs it opens.
		/// </summary>
		public static void Menu(Form form, string name, params Action<Form>[] answers)
		{
			Ui.Answering(delegate { Ui.Get<MenuItem>(form, name).PerformClick(); }, answers);
		}

		/// <summary>
		/// Pumps messages until the condition holds, for work done on a worker thread.
		/// </summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		class OptionalAnswer
		{
			Action<Form> answer;

			public OptionalAnswer(Action<Form> answer)
			{
				this.answer = answer;
			}

			public void Answer(Form form)
			{
				this.answer(form);
			}
		}
	}
}
