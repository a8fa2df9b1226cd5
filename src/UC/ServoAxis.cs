namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// One servo axis of a window: a row of port, min, max and invert controls kept in the named
    /// fields of a settings object (the window's ConfigurationForm or a relative servo entry), and
    /// the move of a fraction 0..1 to a position by FormMaster.ServoPosition.
    /// </summary>
    public class ServoAxis
    {
        private readonly string _name, _port, _min, _max, _invert;
        private object _settings;
        private ComboBox cbPort;
        private NumericUpDown nudMin, nudMax;
        private CheckBox cbInvert;

        /// <summary>A null port field leaves out the port list (the window names the ports).</summary>
        public ServoAxis(Control parent, string name, int x, int y, string port, string min, string max, string invert)
        {
            this._name = name;
            this._port = port;
            this._min = min;
            this._max = max;
            this._invert = invert;
            parent.Controls.Add(new Label { Text = name, AutoSize = true, Location = new Point(x, y + 3) });
            if (port != null)
            {
                this.cbPort = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x + 55, y), Width = 65 };
                foreach (object p in Enum.GetValues(typeof(Servo.ServoPortEnum)))
                    this.cbPort.Items.Add(p);
                this.cbPort.SelectedIndexChanged += delegate { this.Set(port, this.cbPort.SelectedItem); };
                parent.Controls.Add(this.cbPort);
            }
            this.nudMin = this.AddNumber(parent, "Min", x + 125, y, min);
            this.nudMax = this.AddNumber(parent, "Max", x + 205, y, max);
            this.cbInvert = new CheckBox { Text = "Invert", AutoSize = true, Location = new Point(x + 285, y) };
            this.cbInvert.CheckedChanged += delegate { this.Set(invert, this.cbInvert.Checked); };
            parent.Controls.Add(this.cbInvert);
        }

        public Servo.ServoPortEnum Port
        {
            get
            {
                return this._port == null ? Servo.ServoPortEnum.Not_Set : (Servo.ServoPortEnum)this.Get(this._port);
            }
        }

        /// <summary>Shows the settings object's values and keeps later changes in it.</summary>
        public void Show(object settings)
        {
            this._settings = settings;
            if (this.cbPort != null)
                this.cbPort.SelectedItem = this.Get(this._port);
            this.nudMin.Value = (int)this.Get(this._min);
            this.nudMax.Value = (int)this.Get(this._max);
            this.cbInvert.Checked = (bool)this.Get(this._invert);
        }

        public int Position(double fraction)
        {
            return FormMaster.ServoPosition(fraction, (int)this.Get(this._min), (int)this.Get(this._max), (bool)this.Get(this._invert));
        }

        /// <summary>Sets the axis' servo to the fraction's position; returns what was done, for the window.</summary>
        public string Move(EZB ezb, double fraction)
        {
            if (this.Port == Servo.ServoPortEnum.Not_Set)
                return this._name + ": port not set";
            if (!ezb.IsConnected)
                return this._name + ": board not connected";
            int position = this.Position(fraction);
            // A held servo already at the position is not sent again (devices are polled).
            if (ezb.Servo.IsServoReleased(this.Port) || ezb.Servo.GetServoPosition(this.Port) != position)
                ezb.Servo.SetServoPosition(this.Port, position);
            return string.Format("{0}: {1} = {2}", this._name, this.Port, position);
        }

        /// <summary>
        /// Sets an X and a Y axis to a stick's place, each value -1..1 with 0 in the middle; returns
        /// a status line for the pair.
        /// </summary>
        public static string MoveStick(EZB ezb, ServoAxis x, ServoAxis y, double valueX, double valueY)
        {
            return x.Move(ezb, (valueX + 1) / 2) + "   " + y.Move(ezb, (valueY + 1) / 2) + Environment.NewLine;
        }

        /// <summary>A checked list of the servo ports; the checked ones are the settings' ServoPortList.</summary>
        public static CheckedListBox AddPortList(Control parent, int x, int y, Func<ConfigurationForm> settings)
        {
            CheckedListBox list = new CheckedListBox { Location = new Point(x, y), Size = new Size(70, 100), CheckOnClick = true };
            for (Servo.ServoPortEnum p = Servo.ServoPortEnum.D0; p < Servo.ServoPortEnum.Not_Set; p++)
                list.Items.Add(p);
            list.ItemCheck += delegate(object sender, ItemCheckEventArgs e)
            {
                List<Servo.ServoPortEnum> ports = new List<Servo.ServoPortEnum>();
                for (int i = 0; i < list.Items.Count; i++)
                    if (i == e.Index ? e.NewValue == CheckState.Checked : list.GetItemChecked(i))
                        ports.Add((Servo.ServoPortEnum)list.Items[i]);
                settings().ServoPortList = ports.ToArray();
            };
            parent.Controls.Add(list);
            return list;
        }

        public static void ShowPortList(CheckedListBox list, Servo.ServoPortEnum[] ports)
        {
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, Array.IndexOf(ports, list.Items[i]) >= 0);
        }

        private NumericUpDown AddNumber(Control parent, string text, int x, int y, string field)
        {
            parent.Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(x, y + 3) });
            NumericUpDown n = new NumericUpDown { Location = new Point(x + 30, y), Width = 45, Minimum = Servo.SERVO_MIN, Maximum = Servo.SERVO_MAX };
            n.ValueChanged += delegate { this.Set(field, (int)n.Value); };
            parent.Controls.Add(n);
            return n;
        }

        private object Get(string field)
        {
            return this._settings.GetType().GetField(field).GetValue(this._settings);
        }

        private void Set(string field, object value)
        {
            if (this._settings != null && value != null)
                this._settings.GetType().GetField(field).SetValue(this._settings, value);
        }
    }
}
