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
