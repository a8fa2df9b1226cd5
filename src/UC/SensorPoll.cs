namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// What the sensor windows share. The poll: every interval ms (the named settings field), while
    /// the window's board is connected, it runs the window's read; it stops when the window is
    /// disposed. The settings rows on the window: the board list, then lists and numbers each kept in
    /// its named field of the window's ConfigurationForm; the value of TitlePort fills the title's
    /// {0}. The reading: a label in large type, a distance shown red under CollisionDetectionValue
    /// that goes through the shared collision rule, or the radar.
    /// </summary>
    public class SensorPoll
    {
        private readonly FormMaster _form;
        private readonly Func<EZB> _board;
        private readonly Action _read;
        private readonly string _interval;
        private readonly List<Action> _shows = new List<Action>();
        private readonly Timer timer = new Timer();
        private ConfigurationForm _cf = new ConfigurationForm();

        /// <summary>The settings field whose value fills the title's {0}; null leaves the title as it is.</summary>
        public string TitlePort;

        /// <summary>Puts "Board" and the board list at the window's top left.</summary>
        public SensorPoll(FormMaster form, Func<EZB> board, Action read, string interval)
        {
            this._form = form;
            this._board = board;
            this._read = read;
            this._interval = interval;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            form.Disposed += delegate { this.timer.Stop(); };
            form.AddLabel("Board", 5, 5);
            ComboBox c = form.AddBoardCombo(50, 5);
            this._shows.Add(delegate { c.SelectedIndex = this._cf.EZBIndex; });
        }

        /// <summary>A list of the values of the named enum field, kept in it; a text labels it at x.</summary>
        public ComboBox AddList(string text, int x, int y, int listX, int width, string field)
        {
            if (text != null)
                this._form.AddLabel(text, x, y);
            ComboBox c = this._form.AddCombo(listX, y, width, Enum.GetValues(typeof(ConfigurationForm).GetField(field).FieldType), null);
            c.SelectedIndexChanged += delegate
            {
                this.Set(field, c.SelectedItem);
                if (field == this.TitlePort)
                    this.showTitle();
            };
            this._shows.Add(delegate { c.SelectedItem = this.Get(field); });
            return c;
        }

        /// <summary>A labelled number of the named whole-number field, kept in it.</summary>
        public NumericUpDown AddNumber(string text, int x, int y, int numberX, int min, int max, string field)
        {
            this._form.AddLabel(text, x, y);
            NumericUpDown n = this._form.AddNumber(numberX, y, min, max, null);
            n.ValueChanged += delegate { this.Set(field, (int)n.Value); };
            this._shows.Add(delegate { n.Value = (int)this.Get(field); });
            return n;
        }

        /// <summary>A labelled number of the poll's interval.</summary>
        public void AddInterval(string text, int x, int y, int numberX)
        {
            NumericUpDown n = this.AddNumber(text, x, y, numberX, 10, 60000, this._interval);
            n.ValueChanged += delegate { this.timer.Interval = (int)n.Value; };
        }

        /// <summary>A label in large type for the reading.</summary>
        public Label AddReading(string text, int x, int y)
        {
            Label l = this._form.AddLabel(text, x, y);
            l.Font = new Font(this._form.Font.FontFamily, 14f);
            return l;
        }

        /// <summary>
        /// The collision rows at y: "Under" CollisionDetectionValue and the PingMovementType list,
        /// with the distance's label below them.
        /// </summary>
        public Label AddCollision(int y)
        {
            this.AddNumber("Under", 5, y, 50, 0, HC_SR04.MAX_VALUE, "CollisionDetectionValue");
            this.AddList(null, 0, y, 120, 80, "PingMovementType");
            return this.AddReading("0", 5, y + 27);
        }

        /// <summary>The radar under the first row, growing with the window; it takes the settings on Show.</summary>
        public UCRadar AddRadar()
        {
            UCRadar r = new UCRadar();
            r.Location = new Point(5, 33);
            r.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._form.Controls.Add(r);
            this._shows.Add(delegate { r.Configuration = this._cf; });
            return r;
        }

        /// <summary>Shows the settings in the rows and starts the poll.</summary>
        public void Show(ConfigurationForm cf)
        {
            this._cf = cf;
            this.timer.Interval = Math.Max(10, (int)this.Get(this._interval));
            foreach (Action show in this._shows)
                show();
            this.showTitle();
            this.timer.Start();
        }

        /// <summary>Shows a distance, red under CollisionDetectionValue, and applies the collision rule to it.</summary>
        public void ShowDistance(Label label, Movement.MovementDirectionEnum toward, int distance, Constants.SensorMovementTypeEnum action)
        {
            label.Text = distance.ToString();
            label.ForeColor = distance < this._cf.CollisionDetectionValue ? Color.Red : Color.Black;
            FormMaster.AvoidCollision(this._board(), toward, distance, this._cf.CollisionDetectionValue, action);
        }

        private void showTitle()
        {
            if (this.TitlePort != null)
                this._form.Text = string.Format(this._cf.Title, this.Get(this.TitlePort));
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this._board().IsConnected)
                this._read();
        }

        private object Get(string field)
        {
            return typeof(ConfigurationForm).GetField(field).GetValue(this._cf);
        }

        private void Set(string field, object value)
        {
            typeof(ConfigurationForm).GetField(field).SetValue(this._cf, value);
        }
    }
}
