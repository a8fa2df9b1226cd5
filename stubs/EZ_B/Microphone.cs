// Stand-in for the EZ_B library's microphone level meter (the PC's sound card input). No sound
// card here: the left and right levels, in dB above silence (0-100), come from StandInInput.
using System;

namespace EZ_B
{
    public static class Microphone
    {
        /// <summary>Input key MIC_LEFT, such as MIC_LEFT=35.</summary>
        public static int LeftLevel
        {
            get { return Math.Max(0, Math.Min(100, StandInInput.GetInt("MIC_LEFT"))); }
        }

        /// <summary>Input key MIC_RIGHT.</summary>
        public static int RightLevel
        {
            get { return Math.Max(0, Math.Min(100, StandInInput.GetInt("MIC_RIGHT"))); }
        }

        /// <summary>The louder of the two channels.</summary>
        public static int Level
        {
            get { return Math.Max(LeftLevel, RightLevel); }
        }
    }
}
