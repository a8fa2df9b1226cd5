namespace EZ_Builder.UC
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>A line per window of the project: its title, type, board and the ports it uses.</summary>
    public class FormBoardSummary : FormMaster
    {
        private ListView lvSummary;

        public FormBoardSummary(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 5;
        }

        public void LoadConfiguration(ConfigurationForm[] cfList)
        {
            this.lvSummary.Items.Clear();
            foreach (ConfigurationForm cf in cfList)
                this.lvSummary.Items.Add(new ListViewItem(new string[] { cf.Title, cf.FormType.ToString(), cf.EZBIndex.ToString(), ports(cf) }));
        }

        /// <summary>
        /// The ports the window uses, without repeats: every servo port that is set (they start
        /// Not_Set), and the digital and ADC ports of the fields that belong to the window's type.
        /// </summary>
        private static string ports(ConfigurationForm cf)
        {
            List<string> found = new List<string>();
            foreach (FieldInfo field in typeof(ConfigurationForm).GetFields())
            {
                Type t = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                bool own = (t == typeof(Digital.DigitalPortEnum) || t == typeof(ADC.ADCPortEnum)) && isOwnField(field.Name, cf.FormType.ToString());
                if (t != typeof(Servo.ServoPortEnum) && !own)
                    continue;
                object value = field.GetValue(cf);
                foreach (object port in field.FieldType.IsArray ? (IEnumerable)value : new object[] { value })
                {
                    if (port.ToString() != Servo.ServoPortEnum.Not_Set.ToString() && !found.Contains(port.ToString()))
                        found.Add(port.ToString());
                }
            }
            return string.Join(", ", found);
        }

        /// <summary>
        /// A port field belongs to a window type when a leading word of the field's name is part
        /// of the type's name: PingTriggerPort to PingRadar, ADCPort to ReadADC, DigitalPort to
        /// SetDigital.
        /// </summary>
        private static bool isOwnField(string field, string type)
        {
            for (int i = 3; i <= field.Length; i++)
            {
                if ((i == field.Length || char.IsUpper(field[i])) && type.Contains(field.Substring(0, i)))
                    return true;
            }
            return false;
        }

        private void InitializeComponent()
        {
            this.lvSummary = new ListView();
            this.lvSummary.View = View.Details;
            this.lvSummary.FullRowSelect = true;
            this.lvSummary.Dock = DockStyle.Fill;
            this.lvSummary.Columns.Add("Title", 120);
            this.lvSummary.Columns.Add("Type", 120);
            this.lvSummary.Columns.Add("Board", 45);
            this.lvSummary.Columns.Add("Ports", 160);
            this.Controls.Add(this.lvSummary);
            this.ClientSize = new Size(460, 200);
            this.Text = "Project Summary";
        }
    }
}
