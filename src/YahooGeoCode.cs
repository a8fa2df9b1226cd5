/*
 * Looks up a city and state through a geocoding web service's XML reply and keeps the coordinates
 * in public fields. The constructor does the whole lookup synchronously, and callers read IsFound,
 * isError and ErrorTxt afterwards to tell a match, a no-match and a failure apart.
 */
using System;
using System.Globalization;
using System.Web;
using System.Xml;
using System.IO;

namespace EZ_Builder
{
    class YahooGeoCode
    {
        public bool IsFound = false;
        public decimal Longitude = 0;
        public decimal Latitude = 0;
        public bool isError = false;
        public string ErrorTxt = String.Empty;

        public enum GeoCodeCalcMeasurement : int
        {
            Miles = 0,
            Kilometers = 1
        }

        public YahooGeoCode(string city, string state)
        {
            try
            {
                string strAppID = "YOUR_YAHOO_APP_ID";

                string strUrl = string.Format("http://local.yahooapis.com/MapsService/V1/geocode?appid={0}&city={1}&state={2}", HttpUtility.UrlEncode(strAppID), HttpUtility.UrlEncode(city), HttpUtility.UrlEncode(state));

                XmlDocument xmlDoc = new XmlDocument();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With DTDs prohibited, a reply containing one makes Load throw, which ends in the
                // catch below as an error.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                using (XmlReader reader = XmlReader.Create(strUrl, readerSettings))
                {
                    xmlDoc.Load(reader);
                }

                XmlNodeList oNodes = xmlDoc.GetElementsByTagName("Result");

                // If several Result elements come back, each overwrites the fields, so the last
                // one's coordinates are kept.
                foreach (XmlNode oNode in oNodes)
                {
                    // Invariant culture parses "12.5" with a dot whatever the local settings; a
                    // missing child element throws and is caught below.
                    Longitude = Convert.ToDecimal(oNode["Longitude"].InnerText, CultureInfo.InvariantCulture);
                    Latitude = Convert.ToDecimal(oNode["Latitude"].InnerText, CultureInfo.InvariantCulture);
                }
                // A no-match is not an error: isError stays false and both coordinates stay 0.
                IsFound = oNodes.Count > 0;
                if (!IsFound)
                    ErrorTxt = "No match for " + city + ", " + state;
            }
            catch (Exception ex)
            {
                ErrorTxt = ex.ToString();
                IsFound = false;
                isError = true;
            }
        }
    }
}
