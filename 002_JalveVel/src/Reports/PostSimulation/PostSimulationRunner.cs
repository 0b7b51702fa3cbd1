/*
 * Runs the chosen post-simulation steps after a simulation. The step choices are read from their
 * saved form on every call. Run does nothing unless at least one step is enabled and the context
 * carries a workbook, and Monte Carlo is the only step it dispatches. That step opens the Monte
 * Carlo template and copies the saved run settings into it through MCInfoWrapper. It then points
 * an MCTask at the simulation workbook and its report folder and starts it. A missing template or
 * any exception is logged and shown over the owner window instead of being thrown to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JalveVel.Core;
using SpreadsheetGear;

namespace JalveVel.Reports.PostSimulation
{
    /// <summary>
    /// Runs the enabled post-simulation actions on a simulation: the Monte Carlo analysis of its
    /// trade list is saved beside the simulation report.
    /// </summary>
    public static class PostSimulationRunner
    {
        public static void Run(PostSimulationContext context)
        {
            // Loaded fresh each time, so a change saved from the settings dialog applies to the
            // next simulation without a restart.
            PostSimulationSteps steps = PostSimulationSteps.Load();
            // The ?. makes a null context return here too, before runMonteCarlo would dereference
            // context.Owner.
            if (!steps.AnyEnabled || context?.Workbook == null)
                return;
            if (steps.RunMonteCarlo)
                runMonteCarlo(context, steps);
        }

        private static void runMonteCarlo(PostSimulationContext context, PostSimulationSteps steps)
        {
            string template = PathResolver.SystemTemplateMonteCarlo;
            if (!File.Exists(template))
            {
                Serilog.Log.Warning("Post-simulation Monte Carlo: template {Template} not found", template);
                MessageBox.Show(context.Owner, "The Monte Carlo template was not found:" + Environment.NewLine + template,
                    "Post Simulation Actions", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Everything from opening the template to the finished task sits in one try, so a
            // failure anywhere is reported to the user and the caller carries on.
            try
            {
                IWorkbook templateWorkbook = Factory.GetWorkbook(template);
                // The saved trades per simulation, run count and vary flag go into the template
                // workbook, and the task is then built on that same workbook object.
                var info = new MCInfoWrapper(templateWorkbook)
                {
                    TradesPerSimulation = steps.TradesPerSimulation,
                    NumberOfRuns = steps.NumberOfRuns,
                    VaryFixedFraction = steps.VaryFixedFraction,
                };
                var task = new MCTask(templateWorkbook)
                {
                    InputTradeListWorkbook = context.Workbook,
                    InputReportFolder = string.IsNullOrEmpty(context.ReportFilename) ? null : Path.GetDirectoryName(context.ReportFilename),
                };
                task.TaskStart();
                Serilog.Log.Information("Post-simulation Monte Carlo saved to {ReportFilename}", task.ReportFilename);
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Post-simulation Monte Carlo failed");
                MessageBox.Show(context.Owner, "The Monte Carlo analysis failed:" + Environment.NewLine + ex.Message,
                    "Post Simulation Actions", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
