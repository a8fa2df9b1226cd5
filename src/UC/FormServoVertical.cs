/*
 * Hosts one vertical UCServoSlider and sizes the form's client area to it; a loaded configuration
 * goes to FormMaster first and then to the slider, and a saved one comes back from FormMaster
 * tagged as Servo_Vertical.
 */
namespace EZ_Builder.UC
{
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>A vertical slider that moves ServoPort from ServoMin to ServoMax.</summary>
    public class FormServoVertical : FormMaster
    {
        private UCServoSlider servoSlider;

        public FormServoVertical(EZB[] ezb)
            : base(ezb)
        {
            this.servoSlider = new UCServoSlider(ezb, Orientation.Vertical, false);
            // Set after the slider is built so the form takes exactly the slider's size.
            this.ClientSize = this.servoSlider.Size;
            this.Controls.Add(this.servoSlider);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Servo_Vertical;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.servoSlider.SetConfiguration(cf);
        }
    }
}
