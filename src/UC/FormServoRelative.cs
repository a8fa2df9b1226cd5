/*
 * Makes follower servos track a master servo. The master position comes either from the slider,
 * through servoSlider_OnMoved, or, when ServoRelativeRespondExternalControls is set, from
 * OnServoMove handlers hooked on every board's Servo. Exactly one of these paths feeds follow,
 * which sets each follower in _cf.ServoRelativeList. A follower is built in _newFollower by the
 * controls under the list, copied into the list by Add and taken out by Remove.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// A master servo (ServoPort, moved by the window's slider) that every ServoRelativeList entry
    /// follows: the master's place in the servo range, times the entry's ratio, within its min..max,
    /// inverted when set. With ServoRelativeRespondExternalControls the entries also follow moves of
    /// the master made by other windows and scripts.
    /// </summary>
    public class FormServoRelative : FormMaster
    {
        private UCServoSlider servoSlider;
        private CheckBox cbExternal;
        private ListBox lbFollowers;
        private ComboBox cbBoard;
        private NumericUpDown nudRatio;
        private ServoAxis followerAxis;
        private ConfigurationServoRelative _newFollower = new ConfigurationServoRelative();
        private Servo.OnServoMoveHandler[] _moveHandlers;
        private bool _following;

        public FormServoRelative(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this._moveHandlers = new Servo.OnServoMoveHandler[ezb.Length];
            for (int i = 0; i < ezb.Length; i++)
            {
                // Each handler needs its own copy of the index, because the loop variable i is
                // shared by all closures made in the loop.
                int board = i;
                this._moveHandlers[i] = delegate(Servo.ServoPortEnum port, int position)
                {
                    // Reacts only to the master port on the configured board; moves on any other
                    // port or board are ignored.
                    if (this._cf.ServoRelativeRespondExternalControls && board == this._cf.EZBIndex && port == this._cf.ServoPort)
                        this.follow(position);
                };
                // The handlers are stored so FormClosed can remove the same delegates from each
                // board.
                ezb[i].Servo.OnServoMove += this._moveHandlers[i];
            }
        }

        private void servoSlider_OnMoved(int position)
        {
            // With external following on, this path does nothing, and followers are driven only by
            // the OnServoMove handlers.
            if (!this._cf.ServoRelativeRespondExternalControls)
                this.follow(position);
        }

        private void follow(int position)
        {
            // A follower that is itself a master (here or in another window) must not loop back.
            if (this._following)
                return;
            this._following = true;
            try
            {
                // Maps the master position to 0..1 across SERVO_MIN..SERVO_MAX. A position halfway
                // gives 0.5, and a follower with ratio 2 gets 1.0, which is passed with its min,
                // max and invert to ServoPosition.
                double fraction = (double)(position - Servo.SERVO_MIN) / (Servo.SERVO_MAX - Servo.SERVO_MIN);
                foreach (ConfigurationServoRelative r in this._cf.ServoRelativeList)
                    this._ezbs[r.Board].Servo.SetServoPosition(r.ServoPort, ServoPosition(fraction * (double)r.Ratio, r.Min, r.Max, r.Invert));
            }
            finally
            {
                // Cleared in finally, so an exception from SetServoPosition does not leave
                // following switched off for good.
                this._following = false;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ConfigurationServoRelative n = this._newFollower;
            string description = string.Format("Board {0} {1} {2}-{3} x{4}{5}", n.Board, n.ServoPort, n.Min, n.Max, n.Ratio, n.Invert ? " inverted" : string.Empty);
            List<ConfigurationServoRelative> list = new List<ConfigurationServoRelative>(this._cf.ServoRelativeList);
            // A fresh object is added, so later edits of the controls change only _newFollower and
            // not the entries already in the list.
            list.Add(new ConfigurationServoRelative(description, n.ServoPort, n.Board, n.Min, n.Max, n.Ratio, n.Invert));
            this._cf.ServoRelativeList = list.ToArray();
            this.showFollowers();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<ConfigurationServoRelative> list = new List<ConfigurationServoRelative>(this._cf.ServoRelativeList);
            // With nothing selected, the list is written back unchanged. List box indexes match
            // array indexes because showFollowers adds the entries in array order.
            if (this.lbFollowers.SelectedIndex >= 0)
                list.RemoveAt(this.lbFollowers.SelectedIndex);
            this._cf.ServoRelativeList = list.ToArray();
            this.showFollowers();
        }

        private void showFollowers()
        {
            this.lbFollowers.Items.Clear();
            foreach (ConfigurationServoRelative r in this._cf.ServoRelativeList)
                this.lbFollowers.Items.Add(r.Description);
        }

        private void InitializeComponent()
        {
            this.servoSlider = new UCServoSlider(this._ezbs, Orientation.Horizontal, false);
            this.servoSlider.OnMoved += new UCServoSlider.OnMovedHandler(this.servoSlider_OnMoved);
            this.Controls.Add(this.servoSlider);
            int y = this.servoSlider.Height;
            this.cbExternal = this.AddCheck("Follow moves by other windows and scripts", 5, y, delegate { this._cf.ServoRelativeRespondExternalControls = this.cbExternal.Checked; });
            this.lbFollowers = new ListBox();
            this.lbFollowers.Location = new Point(5, y + 25);
            this.lbFollowers.Size = new Size(350, 80);
            this.Controls.Add(this.lbFollowers);
            this.AddLabel("Follower board", 5, y + 110);
            this.cbBoard = this.AddCombo(100, y + 110, 40, new int[] { 0, 1, 2, 3, 4 }, delegate { this._newFollower.Board = this.cbBoard.SelectedIndex; });
            this.AddLabel("Ratio", 150, y + 110);
            this.nudRatio = this.AddNumber(190, y + 110, 0, 10, delegate { this._newFollower.Ratio = this.nudRatio.Value; });
            this.nudRatio.DecimalPlaces = 2;
            this.nudRatio.Increment = 0.1M;
            this.followerAxis = new ServoAxis(this, "Follower", 5, y + 137, "ServoPort", "Min", "Max", "Invert");
            this.followerAxis.Show(this._newFollower);
            this.cbBoard.SelectedIndex = 0;
            this.nudRatio.Value = this._newFollower.Ratio;
            this.AddButton("Add", 5, y + 165, new EventHandler(this.btnAdd_Click));
            this.AddButton("Remove", 85, y + 165, new EventHandler(this.btnRemove_Click));
            this.ClientSize = new Size(360, y + 195);
            this.FormClosed += delegate
            {
                for (int i = 0; i < this._ezbs.Length; i++)
                    this._ezbs[i].Servo.OnServoMove -= this._moveHandlers[i];
            };
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.RelativeServo;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.servoSlider.SetConfiguration(cf);
            this.cbExternal.Checked = cf.ServoRelativeRespondExternalControls;
            this.showFollowers();
        }
    }
}
