// Stand-in for the EZ_B board library's movement dispatcher, the Roboy walker and its shared
// classes. Movement only holds the current direction and raises OnMovement; the program's movement
// panels do the port work.
using System;
using EZ_B.Classes;

namespace EZ_B
{
    public class Movement
    {
        public const byte MAX_SPEED = 255;

        public enum MovementDirectionEnum
        {
            Stop, Forward, Reverse, Left, Right, Up, Down, RollLeft, RollRight, TakeOff, Land
        }

        public delegate void OnMovementHandler(MovementDirectionEnum direction, byte speed);
        public event OnMovementHandler OnMovement;

        readonly EZB _ezb;

        public MovementDirectionEnum CurrentDirection { get; private set; }
        public byte CurrentSpeed { get; private set; }

        internal Movement(EZB ezb)
        {
            _ezb = ezb;
        }

        public void GoForward(byte speed) { Go(MovementDirectionEnum.Forward, speed); }
        public void GoForward() { Go(MovementDirectionEnum.Forward, MAX_SPEED); }
        public void GoLeft() { Go(MovementDirectionEnum.Left, MAX_SPEED); }
        public void GoStop() { Go(MovementDirectionEnum.Stop, 0); }

        /// <summary>Sets the current direction, logs it and tells every listener.</summary>
        public void Go(MovementDirectionEnum direction, byte speed)
        {
            CurrentDirection = direction;
            CurrentSpeed = speed;
            _ezb.Log(string.Format("Movement {0} speed {1}", direction, speed));
            OnMovement?.Invoke(direction, speed);
        }
    }

    public class Roboy
    {
        readonly EZB _ezb;

        /// <summary>The ten servo ports (L1..L5, R1..R5) that frames are played on.</summary>
        public AutoPositionConfig Config = new AutoPositionConfig();

        internal Roboy(EZB ezb)
        {
            _ezb = ezb;
        }

        /// <summary>Sets each servo of Config.Servos to the frame's value in the same slot.</summary>
        public void MoveToFrame(AutoPositionConfigFrame frame)
        {
            for (int i = 0; i < Config.Servos.Length && i < frame.Values.Length; i++)
                _ezb.Servo.SetServoPosition(Config.Servos[i], frame.Values[i]);
        }
    }

    public static class SpeechVoice
    {
        public static class SAPI5Voice
        {
            public const string AMY = "Amy";
        }
    }
}

namespace EZ_B.Classes
{
    [Serializable]
    public class AutoPositionConfig
    {
        public Servo.ServoPortEnum[] Servos = new Servo.ServoPortEnum[] { };
        public AutoPositionConfigFrame[] Frames = new AutoPositionConfigFrame[] { };
    }

    [Serializable]
    public class AutoPositionConfigFrame
    {
        public string Title = string.Empty;
        public bool Deletable = true;
        public int[] Values = new int[] { };

        public AutoPositionConfigFrame()
        {
        }

        public AutoPositionConfigFrame(string title, bool deletable, int[] values)
        {
            Title = title;
            Deletable = deletable;
            Values = values;
        }

        public override string ToString()
        {
            return Title;
        }
    }

    /// <summary>One servo move and the milliseconds since the previous one.</summary>
    [Serializable]
    public class RecordingEvent
    {
        public int DelayMS;
        public Servo.ServoPortEnum ServoPort = Servo.ServoPortEnum.Not_Set;
        public int Position;

        public RecordingEvent()
        {
        }

        public RecordingEvent(int delayMS, Servo.ServoPortEnum servoPort, int position)
        {
            DelayMS = delayMS;
            ServoPort = servoPort;
            Position = position;
        }
    }
}

namespace EZ_B
{
    public class CameraDetection
    {
        public class ColorDetection
        {
            public enum ColorEnum
            {
                Red, Green, Blue
            }
        }
    }
}
