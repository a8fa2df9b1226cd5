/*
 * Like the single horizontal slider window, except that the slider is built with its last flag set
 * to true. The window fits itself to the slider and forwards the configuration to it.
 */
namespace EZ_Builder.UC
{
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>One slider that moves every port of ServoPortList together.</summary>
    public class FormServoMultiple : FormMaster
    {
        private UCServoSlider servoSlider;

        public FormServoMultiple(EZB[] ezb)
            : base(ezb)
        {
            this.servoSlider = new UCServoSlider(ezb, Orientation.Horizontal, true);
            this.ClientSize = this.servoSlider.Size;
            this.Controls.Add(this.servoSlider);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            // The form type is set after base.GetConfiguration, so the value left in _cf marks
            // this window's kind.
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MultipleServo;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.servoSlider.SetConfiguration(cf);
        }
    }
}
