/*
 * Checks two paths of project handling. A Configuration holding one window entry is saved to a
 * temporary file and loaded back with its fields intact. FormMain's loadControls turns a list of
 * window entries into open MDI child windows. Both tests build ConfigurationForm objects by hand
 * and compare what comes back.
 */
using System.IO;
using System.Linq;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void ConfigurationSurvivesSaveAndLoad()
        {
            Configuration c = new Configuration();
            ConfigurationForm cf = new ConfigurationForm();
            cf.FormType = ConfigurationForm.FormTypeEnum.Servo_Vertical;
            cf.Title = "Neck";
            cf.ServoPort = Servo.ServoPortEnum.D4;
            cf.ADCMeterColor = ConfigurationForm.MeterColorEnum.Red;
            c.ConfigurationFormList = new[] { cf };
            c.WallPaperName = "Gears";
            string file = Path.GetTempFileName();

            // The save and the load use the same path, so every assertion below sees only what
            // went through the file.
            ConfigurationTools.SaveConfiguration(c, file);
            Configuration back = ConfigurationTools.LoadConfigurationFile(file);

            Assert.Equal("Gears", back.WallPaperName);
            Assert.Equal("Neck", back.ConfigurationFormList[0].Title);
            Assert.Equal(Servo.ServoPortEnum.D4, back.ConfigurationFormList[0].ServoPort);
            Assert.Equal(ConfigurationForm.MeterColorEnum.Red, back.ConfigurationFormList[0].ADCMeterColor);
            // Roboy is not set in this test, so the ten servo entries checked here come from a
            // default that has to survive the round trip.
            Assert.Equal(10, back.ConfigurationFormList[0].Roboy.Servos.Length);
        }

        [Fact]
        public void LoadControlsRebuildsTheSavedWindow()
        {
            using (FormMain main = new FormMain())
            {
                ConfigurationForm cf = new ConfigurationForm();
                cf.FormType = ConfigurationForm.FormTypeEnum.Servo_Horizontal;
                cf.Title = "Arm";

                // loadControls takes the array of entries as its single argument, so that array is
                // wrapped inside the object array of arguments.
                TestBoard.Call(main, "loadControls", new object[] { new[] { cf } });

                // Single fails if loading opened no horizontal servo window, or more than one.
                FormServoHorizontal f = main.MdiChildren.OfType<FormServoHorizontal>().Single();
                Assert.Equal("Arm", f.Text);
                Assert.Equal(ConfigurationForm.FormTypeEnum.Servo_Horizontal, f.Configuration.FormType);
                f.Close();
            }
        }
    }
}
