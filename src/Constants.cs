namespace EZ_Builder
{
    public static class Constants
    {
        public const string APP_TITLE = "EZ-Builder";

        /// <summary>Values kept in the registry under HKEY_CURRENT_USER\Software\EZ-Builder.</summary>
        public enum RegistryKeys
        {
            FloatControls,
            ShowDidYouKnow,
            StartupSound,
            EZCloudUsername,
            EZCloudPassword
        }

        /// <summary>The commands a window answers through SendCommand and the script's ControlCommand.</summary>
        public enum WindowControlCommands
        {
            Start,
            Stop,
            PauseOn,
            PauseOff
        }

        /// <summary>What a collision window does when an obstacle is too near.</summary>
        public enum SensorMovementTypeEnum
        {
            Stop,
            Reverse,
            Left,
            Right
        }
    }
}
