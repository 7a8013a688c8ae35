using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADATO.Harness.Report.Tests
{
    /// <summary>Runs test code on one STA thread, where all the windows of the tests live.</summary>
    public static class Ui
    {
        private static Exception _answerError;
        private static readonly BlockingCollection<System.Action> Work = new BlockingCollection<System.Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (System.Action a in Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(System.Action test)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { test(); }
                    catch (Exception ex) { error = ex; }
                    finally
                    {
                        error = _answerError ?? error;
                        _answerError = null;
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Answers the next modal dialog of type T while it is shown; a failure there closes it and fails the test.</summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T form && form.Visible)
                    {
                        timer.Stop();
                        try { answer(form); }
                        catch (Exception ex) { _answerError = ex; form.Close(); }
                        return;
                    }
            };
            timer.Start();
        }
    }
}
