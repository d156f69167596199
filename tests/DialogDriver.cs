using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MPMovieCatalog.Tests
{
  /// <summary>
  /// Drives the program's modal dialogs as a user would: runs code that opens them on an STA
  /// thread and hands each form, once it shows, to an answer that fills it in and presses its
  /// buttons. Message boxes are answered with their first button unless the answer does.
  /// </summary>
  public static class DialogDriver
  {
    public static void Run(Action open, Action<Form> answer)
    {
      System.Exception failure = null;
      Sta.Run(() =>
      {
        HashSet<Form> seen = new HashSet<Form>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
          foreach (Form form in new List<Form>(EnumerateForms()))
          {
            // forms of other threads, left by an earlier run, are not this run's to answer
            if (form.IsDisposed || !form.Visible || form.InvokeRequired || !seen.Add(form)) continue;
            Form shown = form;
            shown.BeginInvoke((MethodInvoker)delegate
            {
              try
              {
                answer(shown);
                if (IsMessageBox(shown) && shown.Visible) Press(shown, null);
              }
              catch (System.Exception e)
              {
                if (failure == null) failure = e;
                foreach (Form other in new List<Form>(EnumerateForms())) other.Close();
              }
            });
          }
        };
        timer.Start();
        try { open(); }
        finally { timer.Dispose(); }
      });
      if (failure != null) throw new System.Exception("dialog failed", failure);
    }

    public static bool IsMessageBox(Form form)
    {
      return form.GetType().Name.Contains("MessageBox");
    }

    private static IEnumerable<Form> EnumerateForms()
    {
      foreach (Form form in Application.OpenForms) yield return form;
    }

    /// <summary>Clicks the button with that text (the first button when text is null).</summary>
    public static void Press(Control root, string text)
    {
      Button button = FindButton(root, text);
      Assert.True(button != null, "no button " + text + " on " + root.Text);
      button.PerformClick();
    }

    private static Button FindButton(Control root, string text)
    {
      foreach (Control control in root.Controls)
      {
        Button button = control as Button;
        if (button != null && (text == null || button.Text.Replace("&", "") == text)) return button;
        Button inner = FindButton(control, text);
        if (inner != null) return inner;
      }
      return null;
    }
  }

  public static class Sta
  {
    // Mono's Windows Forms keeps to one UI thread well: every test's UI code runs on this one.
    private static readonly System.Collections.Concurrent.BlockingCollection<Action> s_work = new System.Collections.Concurrent.BlockingCollection<Action>();
    private static Thread s_thread;

    /// <summary>Runs the code on the tests' one STA thread, as the program's UI thread is, and rethrows.</summary>
    public static void Run(Action code)
    {
      if (Thread.CurrentThread == s_thread)
      {
        code();
        return;
      }
      lock (s_work)
      {
        if (s_thread == null)
        {
          s_thread = new Thread(() => { foreach (Action work in s_work.GetConsumingEnumerable()) work(); });
          s_thread.IsBackground = true;
          s_thread.SetApartmentState(ApartmentState.STA);
          s_thread.Start();
        }
      }
      System.Exception failure = null;
      ManualResetEvent done = new ManualResetEvent(false);
      s_work.Add(() =>
      {
        try { code(); }
        catch (System.Exception e) { failure = e; }
        finally { done.Set(); }
      });
      Assert.True(done.WaitOne(120000), "the UI code did not finish");
      if (failure != null) throw new System.Exception("UI code failed", failure);
    }

    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    /// <summary>Reads a private field of a form.</summary>
    public static T Get<T>(object target, string name)
    {
      return (T)target.GetType().GetField(name, Members).GetValue(target);
    }

    /// <summary>Calls a private method of a form.</summary>
    public static object Call(object target, string name, params object[] args)
    {
      foreach (MethodInfo method in target.GetType().GetMethods(Members))
      {
        if (method.Name == name && method.GetParameters().Length == args.Length) return method.Invoke(target, args);
      }
      throw new MissingMethodException(name);
    }
  }
}
