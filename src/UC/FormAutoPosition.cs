/*
 * Edits and plays a list of servo frames kept in _cf.AutoPositionConfig. The servo box is parsed
 * into Config.Servos as the user types. Each frame's positions line up by index with that servo
 * list. Add, Save and Delete rebuild the frame array and redraw the list through showFrames.
 * Setting the list's selection then loads the chosen frame into the title and position boxes
 * through lbFrames_SelectedIndexChanged. Move writes each position to its servo on the current
 * board.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_B.Classes;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Named frames of servo positions (AutoPositionConfig): the servos are listed as "D0, D1, D2",
    /// each frame's positions in the same order as "50, 20, 90". Frames are added, edited and
    /// deleted (unless not Deletable), and Move sets each servo to the chosen frame's position.
    /// </summary>
    public class FormAutoPosition : FormMaster
    {
        private ComboBox cbBoard;
        private TextBox tbServos;
        private ListBox lbFrames;
        private TextBox tbTitle;
        private TextBox tbValues;
        private Label lblStatus;

        public FormAutoPosition(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private AutoPositionConfig Config
        {
            get
            {
                return this._cf.AutoPositionConfig;
            }
        }

        private static string[] split(string text)
        {
            // Commas and spaces both separate, and empty pieces are dropped. So "D0,, D1" and "D0
            // D1" both give two entries, and an empty box gives an empty array.
            return text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void tbServos_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Enum.Parse also accepts plain numbers, which can give values outside the enum,
                // so the next line rejects those as well.
                Servo.ServoPortEnum[] servos = split(this.tbServos.Text).Select(s => (Servo.ServoPortEnum)Enum.Parse(typeof(Servo.ServoPortEnum), s, true)).ToArray();
                if (servos.Any(s => !Enum.IsDefined(typeof(Servo.ServoPortEnum), s)))
                    throw new ArgumentException();
                // Servos is replaced only when every word parses; on a bad word the last good list
                // stays in the config.
                this.Config.Servos = servos;
                this.lblStatus.Text = string.Empty;
            }
            catch (ArgumentException)
            {
                this.lblStatus.Text = "Servos: ports such as D0, D1";
            }
        }

        /// <summary>The frame typed in the boxes; null (with the reason shown) when it is not valid.</summary>
        private AutoPositionConfigFrame typedFrame()
        {
            // A word that is not a number becomes -1 and is then held to the same SERVO_MIN to
            // SERVO_MAX check as the others.
            int[] values = split(this.tbValues.Text).Select(s => { int v; return int.TryParse(s, out v) ? v : -1; }).ToArray();
            this.lblStatus.Text = string.Empty;
            // A frame is returned only with a non-blank title and exactly one in-range value per
            // servo. For example, with servos "D0, D1" the text "50, 20, 90" is refused for having
            // three values.
            if (this.tbTitle.Text.Trim() == string.Empty)
                this.lblStatus.Text = "The frame needs a title";
            else if (values.Length != this.Config.Servos.Length || values.Any(v => v < Servo.SERVO_MIN || v > Servo.SERVO_MAX))
                this.lblStatus.Text = string.Format("Give {0} positions, {1}-{2}", this.Config.Servos.Length, Servo.SERVO_MIN, Servo.SERVO_MAX);
            else
                return new AutoPositionConfigFrame(this.tbTitle.Text.Trim(), true, values);
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AutoPositionConfigFrame frame = this.typedFrame();
            if (frame == null)
                return;
            // The new frame goes at the end and is selected. With two frames it lands at index 2.
            this.Config.Frames = this.Config.Frames.Concat(new[] { frame }).ToArray();
            this.showFrames(this.Config.Frames.Length - 1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            AutoPositionConfigFrame frame = this.typedFrame();
            int i = this.lbFrames.SelectedIndex;
            if (frame == null || i < 0)
                return;
            // typedFrame always builds a deletable frame, so the replaced frame's Deletable flag
            // is copied over to keep protected frames protected.
            frame.Deletable = this.Config.Frames[i].Deletable;
            this.Config.Frames[i] = frame;
            this.showFrames(i);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int i = this.lbFrames.SelectedIndex;
            if (i < 0 || !this.Config.Frames[i].Deletable)
                return;
            // Removes by position, not by value, so only the selected frame goes even if another
            // looks the same.
            this.Config.Frames = this.Config.Frames.Where((f, j) => j != i).ToArray();
            // The selection stays at the same index or moves to the new last frame. Deleting index
            // 2 of 3 selects index 1, and deleting the only frame gives -1, which means no
            // selection.
            this.showFrames(Math.Min(i, this.Config.Frames.Length - 1));
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            if (this.lbFrames.SelectedIndex < 0)
                return;
            int[] values = this.Config.Frames[this.lbFrames.SelectedIndex].Values;
            // Stops at the shorter of the two lengths. A frame saved before the servo list changed
            // may hold more or fewer values than there are servos now.
            for (int i = 0; i < this.Config.Servos.Length && i < values.Length; i++)
                this.EZB.Servo.SetServoPosition(this.Config.Servos[i], values[i]);
        }

        private void lbFrames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list or setting -1 also lands here, and the boxes are then left as they
            // are.
            if (this.lbFrames.SelectedIndex < 0)
                return;
            AutoPositionConfigFrame frame = this.Config.Frames[this.lbFrames.SelectedIndex];
            this.tbTitle.Text = frame.Title;
            this.tbValues.Text = string.Join(", ", frame.Values);
        }

        private void showFrames(int selected)
        {
            this.lbFrames.Items.Clear();
            this.lbFrames.Items.AddRange(this.Config.Frames);
            // Setting the index raises SelectedIndexChanged, which fills the title and position
            // boxes from that frame.
            this.lbFrames.SelectedIndex = selected;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.AutoPosition;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            // Setting the text raises tbServos_TextChanged, which parses it back into
            // Config.Servos.
            this.tbServos.Text = string.Join(", ", cf.AutoPositionConfig.Servos);
            this.showFrames(cf.AutoPositionConfig.Frames.Length > 0 ? 0 : -1);
        }

        private TextBox addText(int x, int y, int width)
        {
            TextBox t = new TextBox { Location = new System.Drawing.Point(x, y), Width = width };
            this.Controls.Add(t);
            return t;
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 3);
            this.cbBoard = this.AddBoardCombo(45, 3);
            this.AddLabel("Servos", 95, 3);
            this.tbServos = this.addText(140, 3, 200);
            this.tbServos.TextChanged += new EventHandler(this.tbServos_TextChanged);
            this.lbFrames = new ListBox { Location = new System.Drawing.Point(3, 30), Size = new System.Drawing.Size(130, 110) };
            this.lbFrames.SelectedIndexChanged += new EventHandler(this.lbFrames_SelectedIndexChanged);
            this.Controls.Add(this.lbFrames);
            this.AddLabel("Title", 140, 30);
            this.tbTitle = this.addText(200, 30, 140);
            this.AddLabel("Positions", 140, 58);
            this.tbValues = this.addText(200, 58, 140);
            this.AddButton("Add", 140, 86, this.btnAdd_Click);
            this.AddButton("Save", 220, 86, this.btnSave_Click);
            this.AddButton("Delete", 140, 113, this.btnDelete_Click);
            this.AddButton("Move", 220, 113, this.btnMove_Click);
            this.lblStatus = this.AddLabel(string.Empty, 3, 143);
            this.ClientSize = new System.Drawing.Size(345, 165);
            this.Name = "FormAutoPosition";
        }
    }
}
