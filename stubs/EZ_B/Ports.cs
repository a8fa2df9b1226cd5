// Stand-in for the EZ_B board library's port classes (servo, digital, ADC, PWM, serial, I2C,
// HC-SR04 ping sensor, tone). Outputs are logged by the board; inputs come from StandInInput.
using System;
using System.Linq;

namespace EZ_B
{
    public class Servo
    {
        public const int SERVO_MIN = 1;
        public const int SERVO_MAX = 100;
        public const int SERVO_SPEED_FASTEST = 0;
        public const int SERVO_SPEED_SLOWEST = 10;

        public enum ServoPortEnum
        {
            D0, D1, D2, D3, D4, D5, D6, D7, D8, D9, D10, D11, D12, D13, D14, D15, D16, D17, D18, D19, Not_Set
        }

        public delegate void OnServoMoveHandler(ServoPortEnum servoPort, int position);
        /// <summary>Raised after every position sent to the board.</summary>
        public event OnServoMoveHandler OnServoMove;

        readonly EZB _ezb;
        readonly int[] _positions = new int[20];
        readonly int[] _speeds = new int[20];
        readonly bool[] _released = Enumerable.Repeat(true, 20).ToArray();

        internal Servo(EZB ezb)
        {
            _ezb = ezb;
        }

        public void SetServoPosition(ServoPortEnum servoPort, int position)
        {
            if (servoPort == ServoPortEnum.Not_Set || !_ezb.IsConnected)
                return;

            position = Math.Max(SERVO_MIN, Math.Min(SERVO_MAX, position));
            _positions[(int)servoPort] = position;
            _released[(int)servoPort] = false;
            _ezb.Output("Servo {0} position {1}", servoPort, position);
            OnServoMove?.Invoke(servoPort, position);
        }

        /// <summary>The last position sent to the port, 0 before any.</summary>
        public int GetServoPosition(ServoPortEnum servoPort)
        {
            return servoPort == ServoPortEnum.Not_Set ? 0 : _positions[(int)servoPort];
        }

        public void SetServoSpeed(ServoPortEnum servoPort, int speed)
        {
            if (servoPort == ServoPortEnum.Not_Set || !_ezb.IsConnected)
                return;

            _speeds[(int)servoPort] = Math.Max(SERVO_SPEED_FASTEST, Math.Min(SERVO_SPEED_SLOWEST, speed));
            _ezb.Output("Servo {0} speed {1}", servoPort, _speeds[(int)servoPort]);
        }

        public int GetServoSpeed(ServoPortEnum servoPort)
        {
            return servoPort == ServoPortEnum.Not_Set ? 0 : _speeds[(int)servoPort];
        }

        public bool IsServoReleased(ServoPortEnum servoPort)
        {
            return servoPort == ServoPortEnum.Not_Set || _released[(int)servoPort];
        }

        public void ReleaseServo(ServoPortEnum servoPort)
        {
            if (servoPort == ServoPortEnum.Not_Set || !_ezb.IsConnected)
                return;

            _released[(int)servoPort] = true;
            _ezb.Output("Servo {0} release", servoPort);
        }

        public void ReleaseAllServos()
        {
            if (!_ezb.IsConnected)
                return;

            for (int i = 0; i < _released.Length; i++)
                _released[i] = true;
            _ezb.Output("Servo release all");
        }
    }

    public class Digital
    {
        public enum DigitalPortEnum
        {
            D0, D1, D2, D3, D4, D5, D6, D7, D8, D9, D10, D11, D12, D13, D14, D15, D16, D17, D18, D19
        }

        readonly EZB _ezb;
        readonly bool[] _outputs = new bool[20];

        internal Digital(EZB ezb)
        {
            _ezb = ezb;
        }

        public void SetDigitalPort(DigitalPortEnum digitalPort, bool status)
        {
            if (!_ezb.IsConnected)
                return;

            _outputs[(int)digitalPort] = status;
            _ezb.Output("Digital {0} {1}", digitalPort, status ? "on" : "off");
        }

        /// <summary>The state the board last drove the port to.</summary>
        public bool GetDigitalPortOutput(DigitalPortEnum digitalPort)
        {
            return _outputs[(int)digitalPort];
        }

        /// <summary>Input key: the port name, such as D3=1.</summary>
        public bool GetDigitalPort(DigitalPortEnum digitalPort)
        {
            return StandInInput.GetBool(digitalPort.ToString());
        }
    }

    public class ADC
    {
        public enum ADCPortEnum
        {
            ADC0, ADC1, ADC2, ADC3, ADC4, ADC5, ADC6, ADC7
        }

        internal ADC(EZB ezb)
        {
        }

        /// <summary>Input key: the port name, such as ADC0=255. Values are 0-255.</summary>
        public int GetADCValue(ADCPortEnum adcPort)
        {
            return Math.Max(0, Math.Min(255, StandInInput.GetInt(adcPort.ToString())));
        }
    }

    public class PWM
    {
        public const int PWM_MIN = 0;
        public const int PWM_MAX = 100;

        readonly EZB _ezb;

        internal PWM(EZB ezb)
        {
            _ezb = ezb;
        }

        public void SetPWM(Digital.DigitalPortEnum digitalPort, int speed)
        {
            _ezb.Output("PWM {0} {1}", digitalPort, Math.Max(PWM_MIN, Math.Min(PWM_MAX, speed)));
        }
    }

    public class Uart
    {
        public enum BAUD_RATE_ENUM
        {
            BAUD_4800, BAUD_9600, BAUD_19200, BAUD_38400, BAUD_57600, BAUD_115200
        }

        readonly EZB _ezb;

        internal Uart(EZB ezb)
        {
            _ezb = ezb;
        }

        /// <summary>Serial bytes out of a digital port, logged in hex.</summary>
        public void SendSerial(Digital.DigitalPortEnum digitalPort, BAUD_RATE_ENUM baudRate, params byte[] data)
        {
            _ezb.Output("Serial {0} {1} {2}", digitalPort, baudRate, BitConverter.ToString(data).Replace("-", " "));
        }

        public void SendSerial(Digital.DigitalPortEnum digitalPort, BAUD_RATE_ENUM baudRate, string data)
        {
            SendSerial(digitalPort, baudRate, System.Text.Encoding.ASCII.GetBytes(data));
        }
    }

    public class I2C
    {
        readonly EZB _ezb;

        internal I2C(EZB ezb)
        {
            _ezb = ezb;
        }

        public void Start() { _ezb.Output("I2C start"); }
        public void Restart() { _ezb.Output("I2C restart"); }
        public void Stop() { _ezb.Output("I2C stop"); }
        public void Poll() { _ezb.Output("I2C poll"); }

        public void Write(byte deviceAddress, params byte[] data)
        {
            _ezb.Output("I2C write {0} {1}", deviceAddress, BitConverter.ToString(data).Replace("-", " "));
        }

        /// <summary>Input key: I2C_ and the decimal address, such as I2C_96=10,200. Missing bytes read 0.</summary>
        public byte[] Read(byte deviceAddress, int expectedBytes)
        {
            byte[] result = new byte[expectedBytes];
            byte[] input = StandInInput.GetBytes("I2C_" + deviceAddress);
            Array.Copy(input, result, Math.Min(input.Length, expectedBytes));
            return result;
        }
    }

    public class HC_SR04
    {
        public const byte MAX_VALUE = 255;

        internal HC_SR04(EZB ezb)
        {
        }

        /// <summary>Input key: PING_ and the trigger port, such as PING_D0=30.</summary>
        public int GetValue(Digital.DigitalPortEnum triggerPort, Digital.DigitalPortEnum echoPort)
        {
            return Math.Max(0, Math.Min(MAX_VALUE, StandInInput.GetInt("PING_" + triggerPort)));
        }
    }

    public class Tone
    {
        public enum NotesEnum
        {
            C4, Cs4, D4, Ds4, E4, F4, Fs4, G4, Gs4, A4, As4, B4,
            C5, Cs5, D5, Ds5, E5, F5, Fs5, G5, Gs5, A5, As5, B5,
            C6, Cs6, D6, Ds6, E6, F6, Fs6, G6, Gs6, A6, As6, B6
        }

        readonly EZB _ezb;

        internal Tone(EZB ezb)
        {
            _ezb = ezb;
        }

        /// <summary>Plays the note on a speaker wired to the digital port; returns once it ends.</summary>
        public void PlayNote(Digital.DigitalPortEnum digitalPort, NotesEnum note, int lengthMs)
        {
            _ezb.Output("Tone {0} {1} {2}ms", digitalPort, note, lengthMs);
            if (_ezb.IsConnected)
                System.Threading.Thread.Sleep(lengthMs);
        }
    }
}
