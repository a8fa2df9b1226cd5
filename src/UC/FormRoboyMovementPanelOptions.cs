/*
 * Dialog that edits the servo ports and named position frames of a ten-servo layout, reading and
 * writing a ConfigurationForm. The Configuration setter fills the Servos tab with ports and the
 * Positions tab with frames. The getter copies the chosen ports and the frame list back into the
 * stored ConfigurationForm and returns it. Editing a frame's boxes rewrites that frame's Values
 * and, with Realtime Update checked, moves each servo on the port picked for its slot. Slot order
 * L1 to L5, then R1 to R5, maps to indexes 0 to 9 in every array used here.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_B.Classes;



    public partial class FormRoboyMovementPanelOptions : Form
    {
        // Reference to instance of ConfigurationForm
        ConfigurationForm _cf = new ConfigurationForm();
        /// <summary>
        /// Controller used for realtime updates and the Move button, kept as passed to the
        /// constructor.
        /// </summary>
        EZ_B.EZB _ezb = null;
        public FormRoboyMovementPanelOptions(EZ_B.EZB ezb)
        {
            this._ezb = ezb;

            InitializeComponent();
            // Only the positions panel is subscribed, so the ports panel never raises OnChanged
            // and its enum items never reach a handler that expects ints.
            this.ucRoboyFrame.OnChanged += new UCRoboy.OnChangedHandler(ucRoboyFrame_OnChanged);
        }

        void ucRoboyFrame_OnChanged(int L1, int L2, int L3, int L4, int L5, int R1, int R2, int R3, int R4, int R5)
        {
            // Rebuilds the frame's Values in slot order, so L1 lands at index 0 and R5 at index 9,
            // the same order setConfiguration and cbPositions_SelectedIndexChanged use.
            List<int> l = new List<int>();

            AutoPositionConfigFrame apf = (AutoPositionConfigFrame)this.cbFrames.SelectedItem;
            l.Add(L1);
            l.Add(L2);
            l.Add(L3);
            l.Add(L4);
            l.Add(L5);
            l.Add(R1);
            l.Add(R2);
            l.Add(R3);
            l.Add(R4);
            l.Add(R5);

            // A fresh array from ToArray is assigned on each change rather than the existing
            // Values being written into.
            apf.Values = l.ToArray();

            // Each slot's position goes to the port chosen for the same slot on the Servos tab, so
            // a new value for L3 drives whatever port L3 shows there.
            if (this.ucRealtimeUpdate.Checked)
            {
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.L1.SelectedItem, L1);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.L2.SelectedItem, L2);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.L3.SelectedItem, L3);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.L4.SelectedItem, L4);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.L5.SelectedItem, L5);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.R1.SelectedItem, R1);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.R2.SelectedItem, R2);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.R3.SelectedItem, R3);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.R4.SelectedItem, R4);
                this._ezb.Servo.SetServoPosition((Servo.ServoPortEnum)this.ucRoboyServos.R5.SelectedItem, R5);
            }
        }

        // Configuration object to either set or get the form state from
        public ConfigurationForm Configuration
        {
            get
            {
                return this.getConfiguration();
            }
            set
            {
                this.setConfiguration(value);
            }
        }

        /// <summary>
        /// Needs at least ten entries in cf.Roboy.Servos and at least one frame, since index 9 and
        /// SelectedIndex 0 are used.
        /// </summary>
        private void setConfiguration(ConfigurationForm cf)
        {
            // layout the initial control values
            this.ucRoboyServos.SetServoPorts();
            // SetServoPorts has just cleared and refilled the boxes, so the saved ports are in
            // each list when they are selected.
            this.ucRoboyServos.L1.SelectedItem = cf.Roboy.Servos[0];
            this.ucRoboyServos.L2.SelectedItem = cf.Roboy.Servos[1];
            this.ucRoboyServos.L3.SelectedItem = cf.Roboy.Servos[2];
            this.ucRoboyServos.L4.SelectedItem = cf.Roboy.Servos[3];
            this.ucRoboyServos.L5.SelectedItem = cf.Roboy.Servos[4];
            this.ucRoboyServos.R1.SelectedItem = cf.Roboy.Servos[5];
            this.ucRoboyServos.R2.SelectedItem = cf.Roboy.Servos[6];
            this.ucRoboyServos.R3.SelectedItem = cf.Roboy.Servos[7];
            this.ucRoboyServos.R4.SelectedItem = cf.Roboy.Servos[8];
            this.ucRoboyServos.R5.SelectedItem = cf.Roboy.Servos[9];


            // The frame panel gets its positions before the frame list is loaded, because
            // selecting index 0 below copies the first frame's Values into it.
            this.ucRoboyFrame.SetServoPositions();
            

            this.cbFrames.Items.Clear();

            foreach (AutoPositionConfigFrame af in cf.Roboy.Frames)
            {
                this.cbFrames.Items.Add(af);
            }

            // Setting index 0 raises cbPositions_SelectedIndexChanged, which sets the Del button's
            // visibility and shows the first frame.
            this.cbFrames.SelectedIndex = 0;


            // Update the class-level reference to the ConfigurationForm
            _cf = cf;
        }

        /// <summary>
        /// Writes into the stored ConfigurationForm rather than a new one, so the object handed to
        /// the setter is the one updated and returned.
        /// </summary>
        private ConfigurationForm getConfiguration()
        {
            List<EZ_B.Servo.ServoPortEnum> servos = new List<Servo.ServoPortEnum>();

            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.L1.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.L2.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.L3.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.L4.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.L5.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.R1.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.R2.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.R3.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.R4.SelectedItem);
            servos.Add((EZ_B.Servo.ServoPortEnum)this.ucRoboyServos.R5.SelectedItem);
            this._cf.Roboy.Servos = servos.ToArray();

            List<AutoPositionConfigFrame> positions = new List<AutoPositionConfigFrame>();
            // Frames are taken in list order, including added ones and leaving out deleted ones.
            foreach (AutoPositionConfigFrame f in this.cbFrames.Items)
            {
                positions.Add(f);
            }
            this._cf.Roboy.Frames = positions.ToArray();

            // Return class-level reference of filled ConfigurationForm
            return this._cf;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Any answer but OK, or a blank or whitespace-only name, adds nothing; an accepted
            // name is stored untrimmed.
            using (FormPromptText fpt = new FormPromptText("Enter new frame name:"))
            {
                if (fpt.ShowDialog() != DialogResult.OK)
                    return;

                if (fpt.GetText.Trim() == string.Empty)
                    return;

                AutoPositionConfigFrame apc = new AutoPositionConfigFrame();
                apc.Deletable = true;
                apc.Title = fpt.GetText;
                AutoPositionConfigFrame selectedFrame = (AutoPositionConfigFrame)this.cbFrames.SelectedItem;
                // The new frame starts from the selected frame's Values; later edits give it a new
                // array instead of writing into this one.
                apc.Values = selectedFrame.Values;

                this.cbFrames.Items.Add(apc);
                // Selecting the new last item raises cbPositions_SelectedIndexChanged, which shows
                // Del because Deletable is true.
                this.cbFrames.SelectedIndex = this.cbFrames.Items.Count - 1;
            }
        }

        private void cbPositions_SelectedIndexChanged(object sender, EventArgs e)
        {
            AutoPositionConfigFrame m = (AutoPositionConfigFrame)this.cbFrames.SelectedItem;

            // Frames not marked Deletable hide Del, so they cannot be removed here.
            if (m.Deletable)
                this.btnDel.Visible = true;
            else
                this.btnDel.Visible = false;

            // These selections are set by code on unfocused boxes, so UCRoboy does not raise
            // OnChanged and the servos do not move.
            this.ucRoboyFrame.L1.SelectedItem = m.Values[0];
            this.ucRoboyFrame.L2.SelectedItem = m.Values[1];
            this.ucRoboyFrame.L3.SelectedItem = m.Values[2];
            this.ucRoboyFrame.L4.SelectedItem = m.Values[3];
            this.ucRoboyFrame.L5.SelectedItem = m.Values[4];
            this.ucRoboyFrame.R1.SelectedItem = m.Values[5];
            this.ucRoboyFrame.R2.SelectedItem = m.Values[6];
            this.ucRoboyFrame.R3.SelectedItem = m.Values[7];
            this.ucRoboyFrame.R4.SelectedItem = m.Values[8];
            this.ucRoboyFrame.R5.SelectedItem = m.Values[9];
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // After removal the previous item is selected, e.g. deleting index 3 selects index 2.
            int i = this.cbFrames.SelectedIndex;
            this.cbFrames.Items.RemoveAt(i);
            this.cbFrames.SelectedIndex = i - 1;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Move also calls getConfiguration, which writes the current ports and frames into the
            // stored ConfigurationForm before Save or Cancel is chosen.
            AutoPositionConfigFrame m = (AutoPositionConfigFrame)this.cbFrames.SelectedItem;

            // Played on the ports shown on the Servos tab, as Realtime Update does.
            this._ezb.Roboy.Config = this.getConfiguration().Roboy;
            this._ezb.Roboy.MoveToFrame(m);
        }


    }
}
