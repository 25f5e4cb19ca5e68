/*
 * Tests StartupForm's language flags, its agreement box and its start of the driver installer.
 * Controls are reached by name through form.Controls, and Click is raised through the non-public
 * Control.OnClick by reflection. A flag counts as greyed when pixel (1, 1) of its image has equal
 * red, green and blue. The assembly attribute runs all test classes one after another.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Telbetor.Applications.PAT10Update.Properties;
using Xunit;

// The forms share Mono's one windowing driver, and the meter tests share one serial line.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telbetor.Applications.PAT10Update.Tests
{
    public class StartupFormTests
    {
        private static void Click(Control control)
        {
            // Control has no public member that raises Click on a PictureBox, so OnClick is
            // invoked by reflection.
            typeof (Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static bool IsGrey(PictureBox flag)
        {
            Color colour = new Bitmap(flag.Image).GetPixel(1, 1);
            return colour.R == colour.G && colour.G == colour.B;
        }

        [Fact]
        public void FlagsSwitchTheTextsAndGreyTheOtherFlag()
        {
            using (var form = new StartupForm())
            {
                var polish = (PictureBox) form.Controls["m_PictureBoxFlagPolish"];
                var english = (PictureBox) form.Controls["m_PictureBoxFlagEnglish"];
                Control caution = form.Controls["m_TextBoxCaution"];
                // The form opens in Polish, with "MeterName" in the caution text replaced by
                // "PAT10".
                Assert.Equal(Resources.mCaution_pl.Replace("MeterName", "PAT10"), caution.Text);
                Assert.True(IsGrey(english));
                Assert.False(IsGrey(polish));

                Click(english);
                Assert.Equal(Resources.mCaution_en.Replace("MeterName", "PAT10"), caution.Text);
                Assert.Equal(Resources.mAgree_en, form.Controls["m_CheckBoxAgree"].Text);
                Assert.Equal(Resources.mContinue_en, form.Controls["m_ButtonContinue"].Text);
                Assert.True(IsGrey(polish));
                Assert.False(IsGrey(english));

                Click(polish);
                Assert.Equal(Resources.mContinue_pl, form.Controls["m_ButtonContinue"].Text);
                Assert.True(IsGrey(english));
            }
        }

        [Fact]
        public void AgreeBoxEnablesContinue()
        {
            using (var form = new StartupForm())
            {
                var agree = (CheckBox) form.Controls["m_CheckBoxAgree"];
                Control continueButton = form.Controls["m_ButtonContinue"];
                Assert.False(continueButton.Enabled);
                agree.Checked = true;
                Assert.True(continueButton.Enabled);
                agree.Checked = false;
                Assert.False(continueButton.Enabled);
            }
        }

        [Fact]
        public void LoadStartsTheDriverInstaller()
        {
            string log = Path.Combine(Path.GetDirectoryName(typeof (StartupForm).Assembly.Location), "Drivers", "TelbetorUSBDriver.log");
            // Deleting the log first ensures that only a start during this test can create it.
            File.Delete(log);
            using (var form = new StartupForm())
            {
                form.Show();
                // The installer runs as its own process, so the test polls for up to 100 × 100 ms
                // = 10 seconds.
                for (int i = 0; i < 100 && !File.Exists(log); i++)
                {
                    Thread.Sleep(100);
                }
            }

            Assert.True(File.Exists(log));
        }
    }
}
