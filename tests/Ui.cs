using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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
        private static readonly Stack<System.Action> CleanUps = new Stack<System.Action>();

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
                        while (CleanUps.Count > 0)
                        {
                            try { CleanUps.Pop()(); }
                            catch (Exception ex) { error = error ?? ex; }
                        }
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

        /// <summary>Runs cleanUp when the running test ends, passed or failed (last registered, first run); call it inside Run.</summary>
        public static void AtEnd(System.Action cleanUp) => CleanUps.Push(cleanUp);

        /// <summary>Answers the next modal dialog of type T shown during the test; a failure there closes it and fails the test.</summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            AtEnd(timer.Dispose);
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
