using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.Properties;
using Xunit;

namespace JalveVel.Tests
{
    // The start-up routing of JalveVelAppContext (state folder set up in StartTests.cs).
    public partial class StartTests
    {
        [Fact]
        public void FirstStartDeploysTheStarterFilesAndShowsTheEULA()
        {
            var context = new JalveVelAppContext();
            using (context.MainForm)
            {
                Assert.IsType<EULAForm>(context.MainForm);
                Assert.False(VersionHelper.IsNewVersion());
                Assert.True(File.Exists(PathResolver.ApplicationChartLayoutsXmlFilename));
                Assert.True(File.Exists(PathResolver.MyLayoutsXml));
                Assert.Null(DeploymentHelper.FindMissingApplicationDataFile());
            }
        }

        [Fact]
        public void AcceptingTheEULAShowsTheStartupScreen()
        {
            // The accept click is posted, so the modal startup screen it opens doesn't run inside the
            // timer's own tick (which would hold the timer until the screen closes).
            Form startupScreen = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (open is EULAForm)
                {
                    var accept = (IButtonControl)open.Controls.Find("btnAccept", true)[0];
                    open.BeginInvoke(accept.PerformClick);
                }
                else if (open is StartupForm)
                {
                    startupScreen = open;
                    timer.Stop();
                    open.Close();
                }
            };
            timer.Start();
            Application.Run(new JalveVelAppContext());

            Assert.IsType<StartupForm>(startupScreen);
            Assert.True(LoginSettings.Default.EULAAccepted);
        }
    }
}
