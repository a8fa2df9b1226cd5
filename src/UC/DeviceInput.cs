namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Script;

    /// <summary>
    /// What the polled input-device windows (joystick, Wii Remote, Vuzix) share beside their servo
    /// axes: the buttons' changes and their scripts, and the board's movement driven at full speed
    /// when the device's direction changes.
    /// </summary>
    public class DeviceInput
    {
        private readonly bool[] _buttons;
        private Movement.MovementDirectionEnum _direction = Movement.MovementDirectionEnum.Stop;
        private string _scriptError = string.Empty;

        public DeviceInput(int buttons)
        {
            this._buttons = new bool[buttons];
        }

        /// <summary>The direction last driven.</summary>
        public Movement.MovementDirectionEnum Direction
        {
            get
            {
                return this._direction;
            }
        }

        /// <summary>The error of the last button script that ended (empty when it ran well).</summary>
        public string ScriptError
        {
            get
            {
                return this._scriptError;
            }
        }

        /// <summary>Goes the direction at full speed (Stop at 0) when it is not the one last driven.</summary>
        public void Drive(EZB ezb, Movement.MovementDirectionEnum direction)
        {
            if (direction == this._direction)
                return;
            this._direction = direction;
            ezb.Movement.Go(direction, direction == Movement.MovementDirectionEnum.Stop ? (byte)0 : Movement.MAX_SPEED);
        }

        /// <summary>Takes a button's state; true when it has changed since the last poll.</summary>
        public bool Changed(int button, bool down)
        {
            if (down == this._buttons[button])
                return false;
            this._buttons[button] = down;
            return true;
        }

        /// <summary>Runs a button's script on the board in the background; a blank script runs nothing.</summary>
        public void RunScript(EZB ezb, string script)
        {
            if (script.Trim() == string.Empty)
                return;
            Executor executor = new Executor(ezb);
            executor.OnDone += delegate(Executor sender, string error) { this._scriptError = error; };
            executor.StartScriptASync(script);
        }
    }
}
