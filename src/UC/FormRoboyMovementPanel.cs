/*
 * Each direction from the MovementPanel is stored in _direction, and the first one starts a single
 * background walker thread. In a loop, the walker picks the frames for the current direction,
 * sends them to the board 300 ms apart, and checks between frames whether the direction has
 * changed. It ends only after playing the Stop frames, or after finding no frames while the
 * direction stayed the same. _lock keeps that exit and the start of a new walker from overlapping.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_B.Classes;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for the Roboy biped: a direction walks the ten servos through the frames whose
    /// title starts with that direction's name ("Forward 1", "Forward 2", ...), in order and over
    /// again until the direction changes; Stop plays the Stop frames once. Options edits the servos
    /// and frames.
    /// </summary>
    public class FormRoboyMovementPanel : FormMaster
    {
        private const int FRAME_MS = 300;
        private MovementPanel _panel;
        private readonly object _lock = new object();
        /// <summary>
        /// Volatile so the walker sees a new direction between frames.
        /// </summary>
        private volatile Movement.MovementDirectionEnum _direction;
        private Thread _walker;

        public FormRoboyMovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            lock (this._lock)
            {
                this._direction = direction;
                if (this._walker != null)
                    return;
                this._walker = new Thread(this.walk);
                this._walker.IsBackground = true;
                this._walker.Start();
            }
        }

        private void walk()
        {
            EZB ezb = this.EZB;
            while (true)
            {
                Movement.MovementDirectionEnum direction = this._direction;
                AutoPositionConfigFrame[] frames = this._cf.Roboy.Frames.Where(f => f.Title.StartsWith(direction.ToString(), StringComparison.OrdinalIgnoreCase)).ToArray();
                // Set on every cycle so that frames edited through Options apply on the next pass.
                ezb.Roboy.Config = this._cf.Roboy;
                foreach (AutoPositionConfigFrame frame in frames)
                {
                    if (this._direction != direction)
                        break;
                    ezb.Roboy.MoveToFrame(frame);
                    Thread.Sleep(FRAME_MS);
                }
                lock (this._lock)
                {
                    // Otherwise the walker loops: an unchanged direction repeats its frames, and a
                    // new direction starts its own. Forward followed by Stop breaks mid-cycle,
                    // loops, plays the Stop frames and exits.
                    if (this._direction == direction && (direction == Movement.MovementDirectionEnum.Stop || frames.Length == 0))
                    {
                        // Cleared under the lock so the next direction starts a fresh walker
                        // instead of being lost.
                        this._walker = null;
                        return;
                    }
                }
            }
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            // The dialog edits a copy, so Cancel leaves the panel's frames as they were.
            Configuration copy = new Configuration();
            copy.ConfigurationFormList = new ConfigurationForm[] { this.GetConfiguration() };
            using (FormRoboyMovementPanelOptions options = new FormRoboyMovementPanelOptions(this.EZB))
            {
                // Serializing and reading back gives the dialog its own separate copy of the
                // configuration.
                options.Configuration = ConfigurationTools.DeserializeConfiguration(ConfigurationTools.GetConfigurationXML(copy)).ConfigurationFormList[0];
                if (options.ShowDialog() == DialogResult.OK)
                    this.SetConfiguration(options.Configuration);
            }
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.RoboyMovementPanel;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this._panel.Attach(cf);
        }

        /// <summary>
        /// Closing sends Stop, so a running walker plays the Stop frames and ends.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            this.AddButton("Options", 172, 140, this.btnOptions_Click);
            this.ClientSize = new System.Drawing.Size(260, MovementPanel.BOTTOM);
            this.FormClosed += delegate { this.Movement_OnMovement(Movement.MovementDirectionEnum.Stop, 0); };
        }
    }
}
