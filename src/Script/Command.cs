using System.Collections.Generic;

namespace EZ_Builder.Script
{
    /// <summary>Every script command, plus Unknown for a name that is none of them.</summary>
    public enum CommandEnum
    {
        Unknown,
        Sleep, SleepRandom,
        Servo, ServoSpeed, ServoSpeedRandom, ServoUp, ServoDown, ServoRandom, Release, ReleaseAll, Servo_Wait, WaitForServoMove,
        PWM, Move,
        Set, ToggleDigital, Digital_Wait,
        ADC_Wait, ADC_Wait_Between, Ping_Wait,
        Forward, Reverse, Stop, Left, Right, Up, Down, RollLeft, RollRight, TakeOff, Land, Movement_Wait,
        Sound_Random, Sound_Note, Say, SendSerial,
        I2CWrite, I2CRead, I2CStart, I2CRestart, I2CStop, I2CPoll,
        WaitUntilTime,
        MP3TriggerPlayTrack, MP3TriggerNext, MP3TriggerPrev, MP3TriggerStop, MP3TriggerPlayRandomTrack,
        ControlCommand,
        If, Label, Goto, Return,
        DebugOn, DebugOff,
        GetADC, GetDigital, GetPing
    }

    /// <summary>One line of a script: the command, its comma separated parameters and its line.</summary>
    public class Command
    {
        public CommandEnum CommandEnum;
        public List<string> Params = new List<string>();
        public int LineNumber;
        /// <summary>The line as written.</summary>
        public string Text = string.Empty;
    }
}
