using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using wordtojpg;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the window as a user would: its own buttons, and its dialogs answered from a timer
/// that ticks inside their modal loop.
/// </summary>
static class Ui
{
	public const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

	/// <summary>
	/// Runs body on a thread of its own, as Program.Main runs, and throws what it threw.
	/// </summary>
	public static void OnUiThread(Action body)
	{
		Exception error = null;
		var thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		thread.Join();
		if (error != null)
		{
			ExceptionDispatchInfo.Capture(error).Throw();
		}
	}

	/// <summary>
	/// Shows the window and hands it to body.
	/// </summary>
	public static void WithWindow(Action<ConvertForm> body)
	{
		OnUiThread(() =>
		{
			using (var form = new ConvertForm())
			{
				form.Show();
				body(form);
			}
		});
	}

	/// <summary>
	/// Runs action and answers the dialogs that it opens, in turn: OK presses the dialog's
	/// accept button, any other answer closes it with that result, and a dialog beyond the
	/// answers is cancelled. Gives each dialog's message, or its caption where it has none.
	/// </summary>
	public static List<string> Answering(Action action, params DialogResult[] answers)
	{
		var seen = new List<string>();
		Form last = null;
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != last);
			if (dialog == null)
			{
				return;
			}
			last = dialog;
			FieldInfo message = dialog.GetType().GetField("msgbox_text", Hidden);
			seen.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
			DialogResult answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : DialogResult.Cancel;
			if (answer == DialogResult.OK)
			{
				((Button)dialog.AcceptButton).PerformClick();
			}
			else
			{
				dialog.DialogResult = answer;
			}
		};
		timer.Start();
		try
		{
			action();
		}
		finally
		{
			timer.Dispose();
		}
		return seen;
	}

	/// <summary>
	/// A new empty folder in the temp folder.
	/// </summary>
	public static string NewFolder()
	{
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
		System.IO.Directory.CreateDirectory(dir);
		return dir;
	}

	public static T Get<T>(this ConvertForm form, string field)
	{
		return (T)typeof(ConvertForm).GetField(field, Hidden).GetValue(form);
	}

	public static void Set(this ConvertForm form, string field, object value)
	{
		typeof(ConvertForm).GetField(field, Hidden).SetValue(form, value);
	}

	public static void Press(this ConvertForm form, string button)
	{
		form.Get<Button>(button).PerformClick();
	}
}
