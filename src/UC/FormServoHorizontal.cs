/*
 * Shows one horizontal servo slider that does the moving; the window only sizes itself to the
 * slider and passes the configuration on.
 */
namespace EZ_Builder.UC
{
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>A horizontal slider that moves ServoPort from ServoMin to ServoMax.</summary>
    public class FormServoHorizontal : FormMaster
    {
        private UCServoSlider servoSlider;

        public FormServoHorizontal(EZB[] ezb)
            : base(ezb)
        {
            this.servoSlider = new UCServoSlider(ezb, Orientation.Horizontal, false);
            // The client area takes the slider's size, so the window fits the control exactly.
            this.ClientSize = this.servoSlider.Size;
            this.Controls.Add(this.servoSlider);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Servo_Horizontal;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // The slider gets the whole configuration and reads its own settings from it.
            this.servoSlider.SetConfiguration(cf);
        }
    }
}
