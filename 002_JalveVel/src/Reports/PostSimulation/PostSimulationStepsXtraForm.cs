/*
 * A fixed-size DevExpress dialog for choosing the post-simulation steps: the Monte Carlo switch,
 * its trades per simulation and number of runs, and whether the fixed fraction is varied. The
 * constructor places every control at an absolute position and fills it from the saved
 * PostSimulationSteps, so the dialog always opens on the current choices. ShowConfigDialog is the
 * way in. It shows the form modally and, only when it closes with OK, builds a new
 * PostSimulationSteps from the controls and saves it. Cancel or closing the window leaves the
 * saved steps as they were.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalveVel.Reports.PostSimulation
{
    /// <summary>
    /// Sets up the post-simulation actions: whether a Monte Carlo analysis follows each
    /// simulation, with its trades per simulation, number of runs and varied fixed fraction.
    /// </summary>
    public class PostSimulationStepsXtraForm : XtraForm
    {
        private readonly CheckEdit checkRunMonteCarlo = new CheckEdit { Text = "Run a Monte Carlo analysis of the trade list", Location = new Point(12, 12), Width = 320 };
        private readonly SpinEdit spinTrades = new SpinEdit { Location = new Point(200, 44), Width = 120 };
        private readonly SpinEdit spinRuns = new SpinEdit { Location = new Point(200, 74), Width = 120 };
        private readonly CheckEdit checkVary = new CheckEdit { Text = "Vary the fixed fraction", Location = new Point(12, 104), Width = 320 };

        public PostSimulationStepsXtraForm()
        {
            Text = "Post Simulation Actions";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(344, 176);
            // The buttons need no click handlers: their DialogResult closes the modal form with
            // that result.
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(176, 140), Width = 75 };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(257, 140), Width = 75 };
            Controls.AddRange(new Control[]
            {
                checkRunMonteCarlo,
                new LabelControl { Text = "Trades per simulation", Location = new Point(14, 47) }, spinTrades,
                new LabelControl { Text = "Number of runs", Location = new Point(14, 77) }, spinRuns,
                checkVary, ok, cancel,
            });
            // Enter and Escape act as OK and Cancel.
            AcceptButton = ok;
            CancelButton = cancel;

            PostSimulationSteps steps = PostSimulationSteps.Load();
            checkRunMonteCarlo.Checked = steps.RunMonteCarlo;
            // SpinEdit values are decimals, so the int settings widen here and are cast back to
            // int when saved.
            spinTrades.Value = steps.TradesPerSimulation;
            spinRuns.Value = steps.NumberOfRuns;
            checkVary.Checked = steps.VaryFixedFraction;
        }

        /// <summary>Shows the dialog and saves the actions when it is closed with OK.</summary>
        public static void ShowConfigDialog(IWin32Window owner)
        {
            // The form is disposed only after the controls have been read, because the save below
            // runs inside the using block.
            using (var form = new PostSimulationStepsXtraForm())
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return;
                new PostSimulationSteps
                {
                    // Every field is taken from the controls, so all four settings are rewritten
                    // together even if only one was changed.
                    RunMonteCarlo = form.checkRunMonteCarlo.Checked,
                    TradesPerSimulation = (int)form.spinTrades.Value,
                    NumberOfRuns = (int)form.spinRuns.Value,
                    VaryFixedFraction = form.checkVary.Checked,
                }.Save();
            }
        }
    }
}
