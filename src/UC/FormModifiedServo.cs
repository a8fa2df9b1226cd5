/*
 * Three buttons drive a continuous-rotation servo by passing the fractions 1, 0.5 and 0 to
 * ServoAxis.Move for the selected board, and each button shows whatever Move returns in the status
 * label. The axis is built with the names of the configuration fields for its port, limits and
 * invert flag. SetConfiguration selects the board and then gives the same configuration to the
 * axis.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Forward, stop and reverse for a continuous-rotation servo on ServoPort: forward is the far end
    /// of ServoMin..ServoMax, reverse the near end and stop the middle (ServoInvertDirection swaps
    /// forward and reverse).
    /// </summary>
    public class FormModifiedServo : FormMaster
    {
        private ComboBox cbBoard;
        private ServoAxis axis;
        private Label lblStatus;

        public FormModifiedServo(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            // The text returned by Move is appended after the direction word, so the label shows
            // both.
            this.lblStatus.Text = "Forward " + this.axis.Move(this.EZB, 1);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.lblStatus.Text = "Stop " + this.axis.Move(this.EZB, 0.5);
        }

        private void btnReverse_Click(object sender, EventArgs e)
        {
            this.lblStatus.Text = "Reverse " + this.axis.Move(this.EZB, 0);
        }

        private void InitializeComponent()
        {
            this.AddButton("Forward", 5, 5, new EventHandler(this.btnForward_Click));
            this.AddButton("Stop", 85, 5, new EventHandler(this.btnStop_Click));
            this.AddButton("Reverse", 165, 5, new EventHandler(this.btnReverse_Click));
            this.AddLabel("Board", 5, 35);
            this.cbBoard = this.AddBoardCombo(60, 35);
            this.axis = new ServoAxis(this, "Servo", 5, 62, "ServoPort", "ServoMin", "ServoMax", "ServoInvertDirection");
            this.lblStatus = this.AddLabel(string.Empty, 5, 90);
            this.ClientSize = new Size(360, 115);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            // The form type is set only after the base has filled _cf, so the returned
            // configuration is tagged Servo_Modified.
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Servo_Modified;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // The stored index must be within the combo's items, or WinForms throws
            // ArgumentOutOfRangeException.
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.axis.Show(cf);
        }
    }
}
