/*
 * Ten drop-down boxes, L1 to L5 and R1 to R5, laid over a picture, which the owner fills either
 * with servo ports or with servo positions. When the user picks a value in any box, OnChanged
 * reports all ten selections as ints in L1 to R5 order.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;

    public partial class UCRoboy : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Parameters follow slot order, the order owners store at indexes 0 to 9.
        /// </summary>
        public delegate void OnChangedHandler(int L1, int L2, int L3, int L4, int L5, int R1, int R2, int R3, int R4, int R5);
        public event OnChangedHandler OnChanged;
        public UCRoboy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also removes the placeholder items the designer puts in each box.
        /// </summary>
        public void ClearAll()
        {
            this.L1.Items.Clear();
            this.L2.Items.Clear();
            this.L3.Items.Clear();
            this.L4.Items.Clear();
            this.L5.Items.Clear();

            this.R1.Items.Clear();
            this.R2.Items.Clear();
            this.R3.Items.Clear();
            this.R4.Items.Clear();
            this.R5.Items.Clear();
        }

        /// <summary>
        /// Adds each int from SERVO_MIN to SERVO_MAX inclusive to every box; clearing first means a
        /// second call does not duplicate items.
        /// </summary>
        public void SetServoPositions()
        {
            this.ClearAll();

            for (int i = Servo.SERVO_MIN; i <= Servo.SERVO_MAX; i++)
            {
                this.L1.Items.Add(i);
                this.L2.Items.Add(i);
                this.L3.Items.Add(i);
                this.L4.Items.Add(i);
                this.L5.Items.Add(i);

                this.R1.Items.Add(i);
                this.R2.Items.Add(i);
                this.R3.Items.Add(i);
                this.R4.Items.Add(i);
                this.R5.Items.Add(i);
            }

        }

        /// <summary>
        /// Adds every ServoPortEnum value, in enum order, to each box after clearing.
        /// </summary>
        public void SetServoPorts()
        {
            this.ClearAll();
            foreach (Servo.ServoPortEnum o in Enum.GetValues(typeof(Servo.ServoPortEnum)))
            {
                this.L1.Items.Add(o);
                this.L2.Items.Add(o);
                this.L3.Items.Add(o);
                this.L4.Items.Add(o);
                this.L5.Items.Add(o);

                this.R1.Items.Add(o);
                this.R2.Items.Add(o);
                this.R3.Items.Add(o);
                this.R4.Items.Add(o);
                this.R5.Items.Add(o);
            }
        }

        /// <summary>
        /// Shared handler for all ten boxes.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.OnChanged == null)
                return;

            Control c = (Control)sender;
            // Changes made by code on an unfocused box are ignored, so loading values raises
            // nothing; only a user's pick does.
            if (!c.Focused)
                return;

            // Every box must hold a selected int, which holds after SetServoPositions once each
            // box has a selection.
            int _l1 = (int)this.L1.SelectedItem;
            int _l2 = (int)this.L2.SelectedItem;
            int _l3 = (int)this.L3.SelectedItem;
            int _l4 = (int)this.L4.SelectedItem;
            int _l5 = (int)this.L5.SelectedItem;
            int _r1 = (int)this.R1.SelectedItem;
            int _r2 = (int)this.R2.SelectedItem;
            int _r3 = (int)this.R3.SelectedItem;
            int _r4 = (int)this.R4.SelectedItem;
            int _r5 = (int)this.R5.SelectedItem;

            this.OnChanged(_l1, _l2, _l3, _l4, _l5, _r1, _r2, _r3, _r4, _r5);
        }
    }
}
