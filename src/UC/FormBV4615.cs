/*
 * Polls a BV4615 infrared decoder over I2C every 200 ms and runs the script command mapped to each
 * received key code. The grid of code and command pairs is rebuilt into
 * _cf.BV4615ConfigurationList on every change. The timer reads the last frame from the decoder and
 * acts only when the frame differs from the one seen before. Because of the toggle bit, a new
 * press of the same key counts as new, while one press read again is ignored.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reads RC-5 infrared codes from a BV4615 decoder at I2CAddress; each key's code of
    /// BV4615ConfigurationList runs its script command.
    /// </summary>
    public class FormBV4615 : FormMaster
    {
        private Timer timer;
        private ComboBox cbBoard;
        private TextBox tbAddress;
        private DataGridView dgCodes;
        private Label lblCode;
        /// <summary>
        /// The raw 14-bit frame handled last, toggle bit included. It starts at 0, which the
        /// decoder reports as no frame yet.
        /// </summary>
        private int _lastFrame;

        public FormBV4615(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.RunI2C(this.lblCode, delegate
            {
                // The last RC-5 frame, 14 bits high byte first: bit 11 toggles on every new key
                // press, bits 10-6 are the system, bits 5-0 the key's code; 0 is none yet.
                byte[] b = this.EZB.I2C.Read(this.I2CAddress, 2);
                // Keeps the 14 frame bits. For example, b = { 0x08, 0x05 } gives 0x0805, with the
                // toggle set and key code 5.
                int frame = (b[0] & 0x3F) << 8 | b[1];
                if (frame == 0 || frame == this._lastFrame)
                    return;
                this._lastFrame = frame;
                this.lblCode.Text = "Code " + (frame & 0x3F);
                // Every entry whose code matches runs, so two rows with the same code start two
                // scripts. Rows with a blank command are skipped.
                foreach (ConfigurationBV4615 c in this._cf.BV4615ConfigurationList)
                    if (c.Code == (frame & 0x3F) && c.Command.Trim() != string.Empty)
                    {
                        this.lblCode.Text += ": " + c.Command;
                        // Started asynchronously so the timer tick returns without waiting for the
                        // script.
                        new Executor(this.EZB).StartScriptASync(c.Command);
                    }
            });
        }

        private void dgCodes_Changed(object sender, EventArgs e)
        {
            List<ConfigurationBV4615> list = new List<ConfigurationBV4615>();
            foreach (DataGridViewRow row in this.dgCodes.Rows)
            {
                int code;
                // Rows whose code cell is not a whole number, and the grid's empty new row, are
                // left out of the list. An empty command cell is stored as an empty string.
                if (!row.IsNewRow && int.TryParse(Convert.ToString(row.Cells[0].Value), out code))
                    list.Add(new ConfigurationBV4615(code, (string)row.Cells[1].Value ?? string.Empty));
            }
            this._cf.BV4615ConfigurationList = list.ToArray();
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BV4615;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // The board is chosen before the address so that reads go to the configured board.
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.tbAddress.Text = cf.I2CAddress;
            this.dgCodes.Rows.Clear();
            foreach (ConfigurationBV4615 c in cf.BV4615ConfigurationList)
                this.dgCodes.Rows.Add(c.Code.ToString(), c.Command);
        }

        private void InitializeComponent()
        {
            this.timer = new Timer();
            this.FormClosed += delegate { this.timer.Dispose(); };
            this.timer.Interval = 200;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Start();
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.tbAddress = this.AddI2CAddressBox(5, 32);
            this.dgCodes = this.AddGrid(5, 59, 280, 150, new EventHandler(this.dgCodes_Changed), "Code", "Command");
            this.lblCode = this.AddLabel(string.Empty, 5, 214);
            this.ClientSize = new Size(290, 240);
            this.Name = "FormBV4615";
        }
    }
}
