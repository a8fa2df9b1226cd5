// Stand-in for the EZ_B board library's board class: no hardware. Every output is one line on
// standard output and raised on OnLog; every input is read from the file named by EZB_INPUT.
using System;
using System.Collections.Generic;
using System.IO;

namespace EZ_B
{
    public class EZB : IDisposable
    {
        public delegate void OnLogHandler(EZB sender, string message);
        public delegate void OnConnectionChangeHandler(EZB sender, bool isConnected);

        /// <summary>Every output line of every board.</summary>
        public static event OnLogHandler OnLogAll;
        public event OnLogHandler OnLog;
        public event OnConnectionChangeHandler OnConnectionChange;

        public string Name { get; private set; }
        public string PortName { get; private set; }
        public bool IsConnected { get; private set; }

        public Servo Servo { get; private set; }
        public Digital Digital { get; private set; }
        public ADC ADC { get; private set; }
        public PWM PWM { get; private set; }
        public Uart Uart { get; private set; }
        public I2C I2C { get; private set; }
        public HC_SR04 HC_SR04 { get; private set; }
        public Movement Movement { get; private set; }
        public Roboy Roboy { get; private set; }
        public Tone Tone { get; private set; }

        public EZB(string name)
        {
            Name = name;
            PortName = string.Empty;
            Servo = new Servo(this);
            Digital = new Digital(this);
            ADC = new ADC(this);
            PWM = new PWM(this);
            Uart = new Uart(this);
            I2C = new I2C(this);
            HC_SR04 = new HC_SR04(this);
            Movement = new Movement(this);
            Roboy = new Roboy(this);
            Tone = new Tone(this);
        }

        /// <summary>Succeeds for any non-empty port name.</summary>
        public void Connect(string portName)
        {
            if (string.IsNullOrWhiteSpace(portName))
                throw new Exception("No port name given");

            PortName = portName.Trim();
            IsConnected = true;
            Log("Connected on " + PortName);
            OnConnectionChange?.Invoke(this, true);
        }

        public void Disconnect()
        {
            if (!IsConnected)
                return;

            IsConnected = false;
            Log("Disconnected from " + PortName);
            OnConnectionChange?.Invoke(this, false);
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>Writes one output line to standard output and raises the log events.</summary>
        public void Log(string message)
        {
            string line = string.Format("{0} {1}: {2}", DateTime.Now.ToString("HH:mm:ss.fff"), Name, message);
            Console.WriteLine(line);
            OnLog?.Invoke(this, line);
            OnLogAll?.Invoke(this, line);
        }

        /// <summary>Board outputs only reach a connected board.</summary>
        internal void Output(string format, params object[] args)
        {
            if (IsConnected)
                Log(string.Format(format, args));
        }
    }

    /// <summary>
    /// The stand-in's sensed values: a key=value text file named by the environment variable
    /// EZB_INPUT, read afresh on every read. A missing file or key reads as empty, so 0 or off.
    /// </summary>
    public static class StandInInput
    {
        public const string ENVIRONMENT_VARIABLE = "EZB_INPUT";

        public static string Get(string key)
        {
            string path = Environment.GetEnvironmentVariable(ENVIRONMENT_VARIABLE);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return string.Empty;

            foreach (string line in File.ReadAllLines(path))
            {
                int i = line.IndexOf('=');
                if (i > 0 && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(i + 1).Trim();
            }
            return string.Empty;
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(Get(key), out value) ? value : 0;
        }

        public static double GetDouble(string key)
        {
            double value;
            return double.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static bool GetBool(string key)
        {
            string v = Get(key).ToLower();
            return v == "1" || v == "on" || v == "true";
        }

        /// <summary>A comma separated list of byte values, such as "12, 0x1F, 200".</summary>
        public static byte[] GetBytes(string key)
        {
            List<byte> bytes = new List<byte>();
            foreach (string s in Get(key).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                bytes.Add(s.StartsWith("0x") ? Convert.ToByte(s.Substring(2), 16) : byte.Parse(s));
            return bytes.ToArray();
        }
    }
}
