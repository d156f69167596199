using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MPMovieCatalog.Tests
{
  /// <summary>
  /// Runs code that opens a modal dialog on an STA thread and answers the dialog of type T, once
  /// it is shown, from inside its own message loop.
  /// </summary>
  public static class DialogDriver
  {
    public static void Answer<T>(Action open, Action<T> answer) where T : Form
    {
      System.Exception failure = null;
      Thread thread = new Thread(() =>
      {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
          T dialog = null;
          foreach (Form form in Application.OpenForms) if (form is T && form.Visible) dialog = (T)form;
          if (dialog == null) return;
          timer.Stop();
          try { answer(dialog); }
          catch (System.Exception e) { failure = e; dialog.Close(); }
        };
        timer.Start();
        try { open(); }
        catch (System.Exception e) { failure = e; }
        timer.Dispose();
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      Assert.True(thread.Join(60000), "the dialog was not answered");
      if (failure != null) throw new System.Exception("dialog failed", failure);
    }
  }
}

namespace MPMovieCatalog.Tests
{
  public static class Sta
  {
    /// <summary>Runs the code on an STA thread, as the program's UI thread is, and rethrows.</summary>
    public static void Run(Action code)
    {
      System.Exception failure = null;
      Thread thread = new Thread(() =>
      {
        try { code(); }
        catch (System.Exception e) { failure = e; }
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      Assert.True(thread.Join(120000), "the UI code did not finish");
      if (failure != null) throw new System.Exception("UI code failed", failure);
    }

    /// <summary>Reads a private field of a form.</summary>
    public static T Get<T>(object target, string name)
    {
      return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
    }

    /// <summary>Calls a private method of a form.</summary>
    public static object Call(object target, string name, params object[] args)
    {
      foreach (System.Reflection.MethodInfo method in target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
      {
        if (method.Name == name && method.GetParameters().Length == args.Length) return method.Invoke(target, args);
      }
      throw new MissingMethodException(name);
    }
  }
}
