/*
 * Posts the robot's status with WebClient to an address read from the application settings. The
 * form post has four fields: key, status, lat and long. Their values come from the saved
 * configuration, not straight from the controls. The API key and coordinate controls write into
 * that configuration through settings_Changed. The coordinates can also be filled from a city and
 * state lookup. City and state themselves are not saved.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Drawing;
    using System.Globalization;
    using System.Net;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Posts the robot's status (its board's connection), with the API key and the robot's place,
    /// to the My Robots service, whose address is the application setting MyRobotsServiceUrl.
    /// The place can be looked up by city and state.
    /// </summary>
    public class FormMyRobots : FormMaster
    {
        /// <summary>
        /// Read when the class is first used. It is null when the setting is missing, and
        /// btnPost_Click then reports this instead of posting.
        /// </summary>
        public static string ServiceUrl = ConfigurationManager.AppSettings["MyRobotsServiceUrl"];
        private TextBox tbAPIKey;
        private TextBox tbCity;
        private TextBox tbState;
        private NumericUpDown numLatitude;
        private NumericUpDown numLongitude;
        private ComboBox cbBoard;
        private TextBox tbStatus;

        public FormMyRobots(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 7;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            YahooGeoCode geo = new YahooGeoCode(this.tbCity.Text, this.tbState.Text);
            // On failure the coordinates stay as they were, and the lookup's error text is shown.
            if (!geo.IsFound)
            {
                this.tbStatus.Text = geo.ErrorTxt;
                return;
            }
            // Setting Value raises ValueChanged, so settings_Changed saves the new coordinates. A
            // value outside the spinner's range throws.
            this.numLatitude.Value = geo.Latitude;
            this.numLongitude.Value = geo.Longitude;
            this.tbStatus.Text = "Found " + this.tbCity.Text;
        }

        private void btnPost_Click(object sender, EventArgs e)
        {
            // The status reflects the connection at the moment of the click, and posting happens
            // only on this click.
            string status = this.EZB.IsConnected ? "Connected on " + this.EZB.PortName : "Not connected";
            NameValueCollection values = new NameValueCollection();
            values["key"] = this._cf.MyRobots_APIKey;
            values["status"] = status;
            // InvariantCulture keeps a dot as the decimal separator whatever the user's locale,
            // for example 45.5 rather than 45,5.
            values["lat"] = this._cf.MyRobots_Latitude.ToString(CultureInfo.InvariantCulture);
            values["long"] = this._cf.MyRobots_Longitude.ToString(CultureInfo.InvariantCulture);
            try
            {
                if (string.IsNullOrEmpty(ServiceUrl))
                    throw new Exception("No service address: set MyRobotsServiceUrl in the program's .config file");
                // UploadValues sends a form-encoded POST and blocks the UI thread until it
                // returns. Any error, including a missing address, lands in the catch and is shown
                // in the status box.
                using (WebClient client = new WebClient())
                    client.UploadValues(ServiceUrl, values);
                this.tbStatus.Text = string.Format("{0:T} posted: {1}", DateTime.Now, status);
            }
            catch (Exception ex)
            {
                this.tbStatus.Text = ex.Message;
            }
        }

        private void settings_Changed(object sender, EventArgs e)
        {
            this._cf.MyRobots_APIKey = this.tbAPIKey.Text;
            this._cf.MyRobots_Latitude = (double)this.numLatitude.Value;
            this._cf.MyRobots_Longitude = (double)this.numLongitude.Value;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MyRobots;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // Both values are read before either spinner is set. Setting numLatitude fires
            // settings_Changed, which copies numLongitude's old value into cf.
            double latitude = cf.MyRobots_Latitude, longitude = cf.MyRobots_Longitude;
            this.tbAPIKey.Text = cf.MyRobots_APIKey;
            this.numLatitude.Value = (decimal)latitude;
            this.numLongitude.Value = (decimal)longitude;
            this.cbBoard.SelectedIndex = cf.EZBIndex;
        }

        /// <summary>
        /// The range is -limit..limit with six decimal places, which is 90 for latitude and 180 for
        /// longitude.
        /// </summary>
        private NumericUpDown addDegrees(int x, int y, int limit)
        {
            NumericUpDown n = this.AddNumber(x, y, -limit, limit, this.settings_Changed);
            n.DecimalPlaces = 6;
            n.Width = 90;
            return n;
        }

        private void InitializeComponent()
        {
            this.AddLabel("API key", 8, 8);
            this.tbAPIKey = new TextBox();
            this.tbAPIKey.Location = new Point(70, 8);
            this.tbAPIKey.Width = 250;
            this.tbAPIKey.TextChanged += this.settings_Changed;
            this.AddLabel("City", 8, 36);
            this.tbCity = new TextBox();
            this.tbCity.Location = new Point(70, 36);
            this.AddLabel("State", 176, 36);
            this.tbState = new TextBox();
            this.tbState.Location = new Point(214, 36);
            this.tbState.Width = 40;
            this.Controls.AddRange(new Control[] { this.tbAPIKey, this.tbCity, this.tbState });
            this.AddButton("Find", 262, 35, this.btnFind_Click).Width = 58;
            this.AddLabel("Latitude", 8, 64);
            this.numLatitude = this.addDegrees(70, 64, 90);
            this.AddLabel("Longitude", 166, 64);
            this.numLongitude = this.addDegrees(230, 64, 180);
            this.AddLabel("Board", 8, 92);
            this.cbBoard = this.AddBoardCombo(70, 92);
            this.AddButton("Post status", 120, 91, this.btnPost_Click);
            this.tbStatus = new TextBox();
            this.tbStatus.Multiline = true;
            this.tbStatus.ReadOnly = true;
            this.tbStatus.ScrollBars = ScrollBars.Vertical;
            this.tbStatus.Location = new Point(8, 122);
            this.tbStatus.Size = new Size(312, 50);
            this.Controls.Add(this.tbStatus);
            this.ClientSize = new Size(328, 180);
            this.MaximizeBox = false;
        }
    }
}
