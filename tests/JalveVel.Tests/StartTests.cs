/*
 * Checks that the start's licence paths turn away a serial key and a subscriber login, leaving no
 * licence, no subscriber session and an empty session token. Each test runs under a new temporary
 * root, with login settings reloaded and the licence cleared. Dispose restores the default roots,
 * reloads login settings and deletes the folder.
 */
using System.IO;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.Properties;
using Xunit;

namespace JalveVel.Tests
{
    // The program's start and its licence checks, each test on a fresh, empty state folder.
    public partial class StartTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelStart-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            LoginSettings.Default.Reload();
            Licenser.License = null;
        }

        public void Dispose()
        {
            PathResolver.UseRoots(null, null);
            LoginSettings.Default.Reload();
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        [Theory]
        [InlineData("ABCDE-FGHIJ-KLMNO-PQRST-UVWX#", false)]
        [InlineData("ABCDE-FGH2J-KLMN3-PQRST-UVWXY", true)]
        public void SerialKeyIsRefusedByTheFormatCheckOrTheLicenceServer(string key, bool wellFormed)
        {
            // wellFormed is only the format check's expected verdict. The activation below is
            // refused for both keys.
            Assert.Equal(wellFormed, SerialKeyLicensing.DoesInstallKeyMatchKeyset(key));
            Assert.Equal(EnumValidateResult.invalid, SerialKeyLicensing.Instance.Activate(key));
            Assert.False(Licenser.HasFullSerialKeyLicense());
        }

        [Fact]
        public void SubscriberLoginIsRefused()
        {
            using (var form = new SubscriberLoginForm())
            {
                form.Show();
                form.Controls["txtUsername"].Text = "subscriber";
                form.Controls["txtPassword"].Text = "password";
                ((IButtonControl)form.Controls["btnLogin"]).PerformClick();

                // A refused login keeps the form open and sets no licence, session or token.
                Assert.False(form.LoginResult.Authenticated);
                Assert.True(form.Visible);
                Assert.Null(Licenser.License);
                Assert.False(Licenser.IsSubscriberSession);
                Assert.Equal("", LoginSettings.Default.SessionToken);
            }
        }
    }
}
