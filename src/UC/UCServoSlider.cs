/*
 * Sends one slider position to one servo, or to a list of servos, on a chosen board. The editors
 * write straight into the current ConfigurationForm, and SetConfiguration loads another one into
 * them. Each scroll reads that configuration afresh, maps the slider through ServoAxis and reports
 * the outcome in the status line.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// The servo slider shared by the vertical, horizontal, multiple and relative servo windows: it
    /// moves ServoPort (or, for several servos, every port of ServoPortList) of board EZBIndex from
    /// ServoMin to ServoMax, inverted by ServoInvertDirection. The status line says what was sent or
    /// why nothing was.
    /// </summary>
    public class UCServoSlider : UserControl
    {
        public delegate void OnMovedHandler(int position);

        /// <summary>Raised after the slider has sent a position to the board.</summary>
        public event OnMovedHandler OnMoved;

        private EZB[] _ezbs;
        private ConfigurationForm _cf = new ConfigurationForm();
        private ServoAxis axis;
        private ComboBox cbBoard;
        private CheckedListBox clbPorts;
        private TrackBar tbPosition;
        private Label lblStatus;

        public UCServoSlider(EZB[] ezbs, Orientation orientation, bool multiple)
        {
            this._ezbs = ezbs;
            this.InitializeComponent(orientation, multiple);
        }

        public void SetConfiguration(ConfigurationForm cf)
        {
            // Set before the editors because their change handlers write into _cf.
            this._cf = cf;
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.axis.Show(cf);
            if (this.clbPorts != null)
                ServoAxis.ShowPortList(this.clbPorts, cf.ServoPortList);
        }

        private void tbPosition_Scroll(object sender, EventArgs e)
        {
            EZB ezb = this._ezbs[this._cf.EZBIndex];
            Servo.ServoPortEnum[] ports = this.clbPorts != null ? this._cf.ServoPortList : new Servo.ServoPortEnum[] { this._cf.ServoPort };
            // The slider's 0-100 is passed as a fraction; for example, 50 gives 0.5.
            int position = this.axis.Position((double)this.tbPosition.Value / this.tbPosition.Maximum);
            // Only the first port is checked for Not_Set.
            if (ports.Length == 0 || ports[0] == Servo.ServoPortEnum.Not_Set)
                this.lblStatus.Text = "Port not set: nothing sent";
            else if (!ezb.IsConnected)
                this.lblStatus.Text = "Board " + this._cf.EZBIndex + " not connected";
            else
            {
                foreach (Servo.ServoPortEnum port in ports)
                    ezb.Servo.SetServoPosition(port, position);
                this.lblStatus.Text = string.Join(", ", ports) + " = " + position;
                // Raised only when the position was actually sent.
                if (this.OnMoved != null)
                    this.OnMoved(position);
            }
        }

        /// <summary>
        /// The board choices 0-4 index _ezbs. The other controls sit beside a vertical slider or
        /// below a horizontal one.
        /// </summary>
        private void InitializeComponent(Orientation orientation, bool multiple)
        {
            bool vertical = orientation == Orientation.Vertical;
            int x = vertical ? 50 : 5, y = vertical ? 5 : 50;
            this.tbPosition = new TrackBar();
            this.tbPosition.Orientation = orientation;
            this.tbPosition.Maximum = 100;
            this.tbPosition.TickFrequency = 10;
            this.tbPosition.Value = 50;
            this.tbPosition.Location = new Point(5, 5);
            this.tbPosition.Size = vertical ? new Size(45, 200) : new Size(350, 45);
            this.tbPosition.Scroll += new EventHandler(this.tbPosition_Scroll);
            this.Controls.Add(this.tbPosition);
            this.Controls.Add(new Label { Text = "Board", AutoSize = true, Location = new Point(x, y + 3) });
            this.cbBoard = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x + 55, y), Width = 40 };
            this.cbBoard.Items.AddRange(new object[] { 0, 1, 2, 3, 4 });
            this.cbBoard.SelectedIndexChanged += delegate { this._cf.EZBIndex = this.cbBoard.SelectedIndex; };
            this.Controls.Add(this.cbBoard);
            this.axis = new ServoAxis(this, multiple ? "Servos" : "Servo", x, y + 30, multiple ? null : "ServoPort", "ServoMin", "ServoMax", "ServoInvertDirection");
            if (multiple)
                this.clbPorts = ServoAxis.AddPortList(this, x + 55, y + 60, () => this._cf);
            this.lblStatus = new Label { AutoSize = true, Location = new Point(x, y + (multiple ? 165 : 60)), Text = "Move the slider" };
            this.Controls.Add(this.lblStatus);
            this.Size = vertical ? new Size(x + 350, 210) : new Size(360, y + (multiple ? 185 : 80));
        }
    }
}
