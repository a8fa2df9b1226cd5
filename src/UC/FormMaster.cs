namespace EZ_Builder.UC
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Base of every control window. The window's settings live in _cf; Configuration reads them
    /// through GetConfiguration and applies them through SetConfiguration. F1 opens the online help
    /// page of HelpID.
    /// </summary>
    public class FormMaster : Form
    {
        protected ConfigurationForm _cf = new ConfigurationForm();
        protected EZB[] _ezbs;
        public int HelpID;

        public FormMaster()
        {
            this.HelpRequested += new HelpEventHandler(this.FormMaster_HelpRequested);
        }

        public FormMaster(EZB[] ezbs)
            : this()
        {
            this._ezbs = ezbs;
        }

        public ConfigurationForm Configuration
        {
            get
            {
                return this.GetConfiguration();
            }
            set
            {
                this.SetConfiguration(value);
            }
        }

        /// <summary>The board chosen by the window's EZBIndex.</summary>
        protected EZB EZB
        {
            get
            {
                return this._ezbs[this._cf.EZBIndex];
            }
        }

        /// <summary>Stores the window's place. Subclasses set their FormType after calling it.</summary>
        public virtual ConfigurationForm GetConfiguration()
        {
            this._cf.TopLocation = base.Top;
            this._cf.LeftLocation = base.Left;
            this._cf.Width = base.Width;
            this._cf.Height = base.Height;
            return this._cf;
        }

        /// <summary>Takes the title and, when one is stored, the saved place.</summary>
        public virtual void SetConfiguration(ConfigurationForm cf)
        {
            this._cf = cf;
            this.Text = cf.Title;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(cf.LeftLocation, cf.TopLocation);
            if (cf.Width > 0 && cf.Height > 0)
                this.Size = new Size(cf.Width, cf.Height);
        }

        public virtual void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            MessageBox.Show(string.Format("{0} does not answer {1}", this.Text, controlCommand));
        }

        /// <summary>Runs an action on the window's thread; board events may come from any thread.</summary>
        protected void UI(Action action)
        {
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
                this.BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// The servo position for a fraction 0..1 of the range min..max; invert runs it from max to
        /// min. Fractions outside 0..1 are held at the ends of the range.
        /// </summary>
        public static int ServoPosition(double fraction, int min, int max, bool invert)
        {
            fraction = Math.Max(0, Math.Min(1, fraction));
            if (invert)
                fraction = 1 - fraction;
            return (int)Math.Round(min + fraction * (max - min));
        }

        /// <summary>
        /// THE collision rule: while the board moves toward the sensor's side, a distance under the
        /// limit stops, reverses or turns it as action says. Returns true when it acted.
        /// </summary>
        public static bool AvoidCollision(EZB ezb, Movement.MovementDirectionEnum toward, int distance, int limit, Constants.SensorMovementTypeEnum action)
        {
            if (ezb.Movement.CurrentDirection != toward || distance >= limit)
                return false;
            Movement.MovementDirectionEnum[] go = { Movement.MovementDirectionEnum.Stop, Movement.MovementDirectionEnum.Reverse, Movement.MovementDirectionEnum.Left, Movement.MovementDirectionEnum.Right };
            ezb.Movement.Go(go[(int)action], action == Constants.SensorMovementTypeEnum.Stop ? (byte)0 : ezb.Movement.CurrentSpeed);
            return true;
        }

        /// <summary>A Sharp IR reading (0-255, higher is nearer) as a ping-like distance 0-255.</summary>
        public static int SharpIRDistance(int adcValue)
        {
            return HC_SR04.MAX_VALUE - adcValue;
        }

        /// <summary>
        /// The I2C windows' device address: I2CAddress read as hex, the way the devices' data
        /// sheets give it ("10" is 0x10, "0x09" may be typed).
        /// </summary>
        protected byte I2CAddress
        {
            get
            {
                return Convert.ToByte(this._cf.I2CAddress.Trim(), 16);
            }
        }

        /// <summary>Runs an I2C exchange on the window's board; status shows why it could not.</summary>
        protected void RunI2C(Label status, Action exchange)
        {
            if (!this.EZB.IsConnected)
                status.Text = "Not connected";
            else
                try
                {
                    exchange();
                }
                catch (Exception ex)
                {
                    status.Text = ex.Message;
                }
        }

        /// <summary>
        /// Starts an I2C device's measurement by writing value to its control register, then reads
        /// count bytes from register on.
        /// </summary>
        protected byte[] MeasureI2C(byte control, byte value, byte register, int count)
        {
            this.EZB.I2C.Write(this.I2CAddress, control, value);
            this.EZB.I2C.Write(this.I2CAddress, register);
            return this.EZB.I2C.Read(this.I2CAddress, count);
        }

        /// <summary>A timer that runs tick every interval ms from now until the window closes.</summary>
        protected Timer AddTimer(int interval, EventHandler tick)
        {
            Timer timer = new Timer();
            timer.Interval = interval;
            timer.Tick += tick;
            timer.Start();
            this.FormClosed += delegate { timer.Dispose(); };
            return timer;
        }

        /// <summary>A labelled text box that edits I2CAddress.</summary>
        protected TextBox AddI2CAddressBox(int x, int y)
        {
            this.AddLabel("I2C address (hex):", x, y);
            TextBox t = new TextBox();
            t.Location = new Point(x + 108, y);
            t.Width = 40;
            t.TextChanged += delegate { this._cf.I2CAddress = t.Text; };
            this.Controls.Add(t);
            return t;
        }

        /// <summary>An editable table of the given columns; changed runs after each edit or deleted row.</summary>
        protected DataGridView AddGrid(int x, int y, int width, int height, EventHandler changed, params string[] columns)
        {
            DataGridView g = new DataGridView();
            g.Location = new Point(x, y);
            g.Size = new Size(width, height);
            g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string c in columns)
                g.Columns.Add(c, c);
            g.CellEndEdit += delegate { changed(g, EventArgs.Empty); };
            g.UserDeletedRow += delegate { changed(g, EventArgs.Empty); };
            this.Controls.Add(g);
            return g;
        }

        private void FormMaster_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            try
            {
                Help.ShowHelp(this, "http://www.vendor.example/EZ-Builder/Help.aspx?id=" + this.HelpID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region Layout helpers shared by the windows

        protected internal Label AddLabel(string text, int x, int y)
        {
            Label l = new Label();
            l.Text = text;
            l.AutoSize = true;
            l.Location = new Point(x, y + 3);
            this.Controls.Add(l);
            return l;
        }

        protected Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = new Point(x, y);
            b.Size = new Size(Math.Max(75, TextRenderer.MeasureText(text, b.Font).Width + 12), 23);
            b.UseVisualStyleBackColor = true;
            b.Click += click;
            this.Controls.Add(b);
            return b;
        }

        protected internal ComboBox AddCombo(int x, int y, int width, IEnumerable items, EventHandler changed)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Location = new Point(x, y);
            c.Width = width;
            foreach (object o in items)
                c.Items.Add(o);
            if (changed != null)
                c.SelectedIndexChanged += changed;
            this.Controls.Add(c);
            return c;
        }

        /// <summary>A list of the five boards that sets EZBIndex.</summary>
        protected internal ComboBox AddBoardCombo(int x, int y)
        {
            ComboBox c = this.AddCombo(x, y, 40, new int[] { 0, 1, 2, 3, 4 }, null);
            c.SelectedIndexChanged += delegate { this._cf.EZBIndex = c.SelectedIndex; };
            return c;
        }

        protected internal NumericUpDown AddNumber(int x, int y, decimal min, decimal max, EventHandler changed)
        {
            NumericUpDown n = new NumericUpDown();
            n.Location = new Point(x, y);
            n.Width = 60;
            n.Minimum = min;
            n.Maximum = max;
            if (changed != null)
                n.ValueChanged += changed;
            this.Controls.Add(n);
            return n;
        }

        protected CheckBox AddCheck(string text, int x, int y, EventHandler changed)
        {
            CheckBox c = new CheckBox();
            c.Text = text;
            c.AutoSize = true;
            c.Location = new Point(x, y);
            if (changed != null)
                c.CheckedChanged += changed;
            this.Controls.Add(c);
            return c;
        }

        #endregion
    }
}
