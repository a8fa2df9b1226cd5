namespace EZ_Builder.UC
{
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// The part every movement panel shares: direction buttons, the speed (MovementSpeedValue) and
    /// the board (EZBIndex) on the window, and the panel's port work listening to that board's
    /// Movement until the window closes. The buttons ask Movement, so the panel moves the same way
    /// whoever asks (scripts, joystick, speech, pads, collision windows). Windows that only follow
    /// movement take the board and the listening without the buttons.
    /// </summary>
    public class MovementPanel
    {
        /// <summary>The first free line below the shared controls.</summary>
        public const int BOTTOM = 170;

        private readonly EZB[] _ezbs;
        private readonly Movement.OnMovementHandler _move;
        private readonly TrackBar _speed = new TrackBar();
        private readonly ComboBox _board = new ComboBox();
        private ConfigurationForm _cf;
        private Movement _movement;

        public MovementPanel(Form form, EZB[] ezbs, Movement.OnMovementHandler move)
            : this(form, ezbs, move, true)
        {
        }

        public MovementPanel(Form form, EZB[] ezbs, Movement.OnMovementHandler move, bool buttons)
        {
            this._ezbs = ezbs;
            this._move = move;
            int y = buttons ? 140 : 8;
            this._speed.Maximum = Movement.MAX_SPEED;
            if (buttons)
                this.AddButtons(form);
            form.Controls.Add(new Label { Text = "Board", AutoSize = true, Location = new Point(8, y + 3) });
            this._board.DropDownStyle = ComboBoxStyle.DropDownList;
            this._board.SetBounds(58, y, 40, 21);
            for (int i = 0; i < ezbs.Length; i++)
                this._board.Items.Add(i);
            this._board.SelectedIndexChanged += delegate
            {
                this._cf.EZBIndex = this._board.SelectedIndex;
                this.Attach(this._cf);
            };
            form.Controls.Add(this._board);
            form.FormClosed += delegate { this.Listen(null); };
        }

        private void AddButtons(Form form)
        {
            this.AddButton(form, "Forward", 90, 8, Movement.MovementDirectionEnum.Forward);
            this.AddButton(form, "Left", 8, 37, Movement.MovementDirectionEnum.Left);
            this.AddButton(form, "Stop", 90, 37, Movement.MovementDirectionEnum.Stop);
            this.AddButton(form, "Right", 172, 37, Movement.MovementDirectionEnum.Right);
            this.AddButton(form, "Reverse", 90, 66, Movement.MovementDirectionEnum.Reverse);
            form.Controls.Add(new Label { Text = "Speed", AutoSize = true, Location = new Point(8, 103) });
            this._speed.SetBounds(50, 98, 200, 30);
            this._speed.TickFrequency = 32;
            this._speed.ValueChanged += delegate { this._cf.MovementSpeedValue = (byte)this._speed.Value; };
            form.Controls.Add(this._speed);
        }

        /// <summary>Shows the window's speed and board and listens to that board's Movement.</summary>
        public void Attach(ConfigurationForm cf)
        {
            this._cf = cf;
            this._speed.Value = cf.MovementSpeedValue;
            if (this._board.SelectedIndex != cf.EZBIndex)
                this._board.SelectedIndex = cf.EZBIndex;
            this.Listen(this._ezbs[cf.EZBIndex].Movement);
        }

        private void Listen(Movement movement)
        {
            if (this._movement != null)
                this._movement.OnMovement -= this._move;
            this._movement = movement;
            if (movement != null)
                movement.OnMovement += this._move;
        }

        private void AddButton(Form form, string text, int x, int y, Movement.MovementDirectionEnum direction)
        {
            Button b = new Button { Text = text, Location = new Point(x, y), Size = new Size(75, 23), UseVisualStyleBackColor = true };
            b.Click += delegate
            {
                if (this._movement != null)
                    this._movement.Go(direction, direction == Movement.MovementDirectionEnum.Stop ? (byte)0 : this._cf.MovementSpeedValue);
            };
            form.Controls.Add(b);
        }
    }
}
