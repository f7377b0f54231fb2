// Drives the library's modal dialogs from a test: a WinForms timer on the calling thread runs
// each step while ShowDialog pumps messages; a step is tried again on later ticks until it
// returns true. Tests share static state in the library and show forms, so they run one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
	/// <summary>
	/// Runs call while the steps act on the dialogs it shows; fails when a step is not done in time.
	/// </summary>
	public static T Drive<T>(Func<T> call, params Func<bool>[] steps)
	{
		int next = 0;
		Exception error = null;
		DateTime deadline = DateTime.Now.AddSeconds(60);
		var timer = new Timer { Interval = 100 };
		timer.Tick += delegate
		{
			// The timer keeps running while a step runs, so a step that opens a modal dialog
			// (a click) lets the following steps act on it; the step is passed over meanwhile.
			if (error != null || next >= steps.Length) return;
			int i = next++;
			try
			{
				if (steps[i]()) deadline = DateTime.Now.AddSeconds(60);
				else if (next == i + 1)
				{
					next = i;
					if (DateTime.Now > deadline) throw new TimeoutException(i + 1 + ". step was not done: " + Names());
				}
			}
			catch (Exception ex)
			{
				error = error ?? ex;
				foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
			}
		};
		timer.Start();
		T result;
		try { result = call(); }
		finally { timer.Stop(); timer.Dispose(); }
		if (error != null) throw new Exception("UI step failed", error);
		if (next < steps.Length) throw new Exception(steps.Length - next + " steps left when the call returned");
		return result;
	}

	static string Names()
	{
		return string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'"));
	}

	/// <summary>
	/// The topmost shown form when it is of that type name, else null: a form under a dialog is
	/// not found until the dialog has closed and the code that opened it has gone on.
	/// </summary>
	public static Form Find(string typeName)
	{
		Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
		return top != null && top.GetType().Name == typeName ? top : null;
	}

	/// <summary>
	/// A step acting on the form of that type name once it is the topmost shown form.
	/// </summary>
	public static Func<bool> On(string typeName, Action<Form> act)
	{
		return On(typeName, f => true, act);
	}

	/// <summary>
	/// A step acting on the form of that type name once it is the topmost shown form and ready
	/// says that what the step acts on is filled (code that goes on after a dialog may let the
	/// timer tick through Application.DoEvents before it fills the form).
	/// </summary>
	public static Func<bool> On(string typeName, Func<Form, bool> ready, Action<Form> act)
	{
		return () => { Form f = Find(typeName); if (f == null || !ready(f)) return false; act(f); return true; };
	}

	/// <summary>
	/// A step that closes the next message box and hands its text to check.
	/// </summary>
	public static Func<bool> Message(Action<string> check)
	{
		return () =>
		{
			Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == "MessageBoxForm");
			if (f == null) return false;
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			string text = (fi == null ? "" : fi.GetValue(f) + " ") + f.Text;
			f.Close();
			if (check != null) check(text);
			return true;
		};
	}

	public static T Get<T>(object o, string field)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo fi = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (fi != null) return (T)fi.GetValue(o);
		}
		throw new MissingFieldException(o.GetType().Name, field);
	}

	public static object Call(object o, string method, params object[] args)
	{
		return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
	}

	public static void Click(object form, string button)
	{
		Get<Button>(form, button).PerformClick();
	}

	public static void Type(object form, string box, string text)
	{
		Get<Control>(form, box).Text = text;
	}

	/// <summary>
	/// Selects the first item of a list or combo box whose text starts with text.
	/// </summary>
	public static void Pick(object form, string list, string text)
	{
		ListControl c = Get<ListControl>(form, list);
		List<object> items = c is ListBox ? ((ListBox)c).Items.Cast<object>().ToList() : ((ComboBox)c).Items.Cast<object>().ToList();
		int i = items.FindIndex(x => x.ToString().StartsWith(text));
		if (i < 0) throw new ArgumentException(list + " has no item " + text + ": " + string.Join("|", items));
		c.SelectedIndex = i;
	}
}
