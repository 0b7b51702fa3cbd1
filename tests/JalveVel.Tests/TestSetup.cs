using Xunit;

// The program keeps its folders (PathResolver) and licence in static state, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalveVel.Tests
{
    static class TestThread
    {
        // Mono's Windows Forms context posts every continuation to one control, made on the thread that made the run's
        // first control; the test runner need not run a test on that thread, where an awaited command would then never
        // go on. A test that opens the main window first points that control at one of its own thread.
        internal static void KeepWindowsFormsContext()
        {
            var field = typeof(System.Windows.Forms.WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (field?.GetValue(null) is System.Windows.Forms.Control control && control.InvokeRequired)
            {
                var own = new System.Windows.Forms.Control();
                own.CreateControl();
                field.SetValue(null, own);
            }
        }
    }
}
