/*
 * Defines the project file as an XML-serializable object graph and the routines that convert it to
 * and from text. A Configuration holds the main window's size, wallpaper and version string, plus
 * one ConfigurationForm per window. Each ConfigurationForm is a flat record with defaulted public
 * fields for every window type, and FormType says which window the record describes. Small helper
 * classes hold the entries of its list fields. ConfigurationTools loads a project through
 * LoadConfigurationFile and then DeserializeConfiguration, and saves one through SaveConfiguration
 * and then GetConfigurationXML, with XmlSerializer doing the mapping in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EZ_B;
using System.Drawing;
using System.Windows.Forms;
using System.Speech.Synthesis;
using EZ_B.Classes;

namespace EZ_Builder.Config.v1
{
    /// <summary>
    /// XmlSerializer uses each public field's name as its element name. Renaming a field therefore
    /// makes saved projects lose that value on load: the old element is ignored and the field keeps
    /// its initializer. Because the serializer constructs the object before reading, any field
    /// absent from a file also keeps the default written here.
    /// </summary>
    [Serializable()]
    public class ConfigurationForm
    {
        /// <summary>
        /// With no explicit values the members are numbered 0, 1 and 2 in the order listed. Red is
        /// 0, which is also the value of a default MeterColorEnum.
        /// </summary>
        [Flags]
        public enum MeterColorEnum
        {
            Red,
            Green,
            Blue
        }
        /// <summary>
        /// HC_SR04 is the only member, so it is both the first value and the value of a default
        /// PingSensorTypeEnum field.
        /// </summary>
        [Flags]
        public enum PingSensorTypeEnum
        {
            HC_SR04
        }
        /// <summary>
        /// XmlSerializer writes enum members by name. Renaming or removing a member makes any saved
        /// project that uses the old name fail to deserialize with an InvalidOperationException.
        /// </summary>
        public enum FormTypeEnum
        {
            NONE,
            Servo_Vertical,
            Servo_Horizontal,
            Servo_Modified,
            ModifiedServoMovementPanel,
            Debug,
            Connection,
            SetDigital,
            ReadDigital,
            ReadADC,
            SharpRadarScan,
            Script,
            ADCMeter,
            ADCGraph,
            CameraDevice,
            CameraSnapshot,
            Ping,
            PingRadar,
            SharpCollision,
            PingCollision,
            Notes,
            BoardImage,
            HBridgeMovementPanel,
            Tone,
            VoiceRecognition,
            RoombaMovementPanel,
            RoombaTone,
            Joystick,
            BlinkM,
            Soundboard,
            MP3Trigger,
            SpeechSynthesis,
            PersonalityGenerator,
            MovementScript,
            HTTPServer,
            FloorMap,
            SoundScript,
            MultipleServo,
            SoundServo,
            SoundMovement,
            ScriptConsole,
            Benchmark,
            DesktopSize,
            ServoAutoRelease,
            SureDualAxisCompass,
            BV4615,
            BV4113,
            FingerPad,
            Recorder,
            WiiRemote,
            MMA7455,
            SpeechSettings,
            RelativeServo,
            TCPClients,
            ARDroneMovementPanel,
            BrookstoneRoverMovementPanel,
            MovementPad,
            PWM,
            TouchMap,
            VBScript,
            CSharpScript,
            Vuzix,
            MyRobots,
            RoboyMovementPanel,
            AutoPosition,
            ServoSpeed,
            DroneCollision
        }
        /// <summary>
        /// Selects the window this record configures. The record still carries, and serializes, the
        /// fields of every other window type.
        /// </summary>
        public FormTypeEnum FormType;
        public string Title = string.Empty;
        public int EZBIndex;
        /// <summary>
        /// The second range starts reversed from the first: ServoMax2 defaults to SERVO_MIN and
        /// ServoMin2 to SERVO_MAX.
        /// </summary>
        public int ServoMax = Servo.SERVO_MAX, ServoMin = Servo.SERVO_MIN, ServoMax2 = Servo.SERVO_MIN, ServoMin2 = Servo.SERVO_MAX;
        public Servo.ServoPortEnum ServoPort = Servo.ServoPortEnum.Not_Set, ServoPort2 = Servo.ServoPortEnum.Not_Set;
        public byte MovementSpeedValue = Movement.MAX_SPEED;
        /// <summary>
        /// Defaults to an empty array rather than null, so code can read Length or loop over it
        /// without a null check when nothing is set.
        /// </summary>
        public Servo.ServoPortEnum[] ServoPortList = new EZ_B.Servo.ServoPortEnum[] { };
        public int ServoNumberOfSecondsBeforeRelease = 2;
        public ConfigurationServoRelative[] ServoRelativeList = new ConfigurationServoRelative[] { };
        public Servo.ServoPortEnum ModifiedServoLeftPort = Servo.ServoPortEnum.Not_Set, ModifiedServoRightPort = Servo.ServoPortEnum.Not_Set;
        /// <summary>
        /// Left forward and right forward default to opposite ends of the servo range, and the two
        /// reverse values are swapped the same way. Each stop value is (SERVO_MAX - SERVO_MIN) / 2
        /// in integer division, so an odd span rounds down.
        /// </summary>
        public int ModifiedServoLeftForward = Servo.SERVO_MAX, ModifiedServoLeftReverse = Servo.SERVO_MIN, ModifiedServoRightForward = Servo.SERVO_MIN, ModifiedServoRightReverse = Servo.SERVO_MAX, ModifiedServoLeftStop = (Servo.SERVO_MAX - Servo.SERVO_MIN) / 2, ModifiedServoRightStop = (Servo.SERVO_MAX - Servo.SERVO_MIN) / 2;
        public bool ServoInvertDirection, ServoRelativeRespondExternalControls;
        public bool ModifiedServoUseStop = false;
        public int TopLocation;
        public int LeftLocation;
        public int Width;
        public int Height;
        public FormWindowState WindowState;
        /// <summary>
        /// The left defaults all fall in 1 to 127 and the right defaults in 128 to 255.
        /// </summary>
        public int SabertoothSerialLeftForward = 127;
        public int SabertoothSerialLeftReverse = 1;
        public int SabertoothSerialRightForward = 255;
        public int SabertoothSerialRightReverse = 128;
        /// <summary>
        /// A right turn pairs the left-forward value (127) with the right-reverse value (128). The
        /// left-turn fields below pair left-reverse (1) with right-forward (255).
        /// </summary>
        public int SabertoothSerialLeftWheelTurnRight = 127;
        public int SabertoothSerialRightWheelTurnRight = 128;
        public int SabertoothSerialLeftWheelTurnLeft = 1;
        public int SabertoothSerialRightWheelTurnLeft = 255;
        public int CollisionDetectionValue = 30;
        public int ADCReadIntervalMs = 500;
        public Digital.DigitalPortEnum SabertoothSerialPort;
        public ADC.ADCPortEnum SharpIRPort;
        public ADC.ADCPortEnum ADCPort;
        public bool RadarOnlyScanForward, RadarEnableTurning, RadarReverseBeforeTurn;
        public int RadarMinCollisionDistance = 20;
        public int RadarTurnDelay = 250;
        public int RadarIncrement = 1;
        public Digital.DigitalPortEnum DigitalPort = Digital.DigitalPortEnum.D8;
        public int DigitalPortReadIntervalMs = 500;
        public bool Paused;
        public string Script = string.Empty;
        public string VBScript = string.Empty;
        public bool DebugVerbose, ScriptReportProgress;
        public MeterColorEnum ADCMeterColor = MeterColorEnum.Green;
        public string ADCUnit = "inches";
        public decimal ADCMultiplier = .0196078431372549M;
        /// <summary>
        /// The path is resolved when the object is constructed, under the current user's Pictures
        /// folder. A loaded project replaces it with whatever path was saved.
        /// </summary>
        public string SnapshotFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "EZ-Builder");
        public bool SnapshotSaveInteresting;
        public int SnapshotSeconds = 360;
        public string SnapshotCameraControlName = "pbCamera";
        public bool CameraHideSettings;
        public bool CameraPositionTracking, CameraServoTracking, CameraMovementTracking, CameraTrackingColor, CameraTrackingMotion, CameraTrackingFace, CameraTrackingGlyph;
        public int CameraMovementTrackingDelay = 50;
        public string CameraScriptObjectFound = string.Empty;
        public string CameraScriptObjectLost = string.Empty;
        public int CameraMotionTrackSize = 10;
        public int CameraMotionTrackColorSensitivity = 80;
        public int CameraMotionTrackFrameCount = 1;
        /// <summary>
        /// Left unset, this takes the enum's zero value.
        /// </summary>
        public CameraDetection.ColorDetection.ColorEnum CameraColorTrackColor;
        public int CameraColorTrackBrightness = 110;
        public int CameraColorTrackSize = 10;
        public string CameraDevice = string.Empty;
        public int CameraResolutionID;
        public int CameraWidth = 160;
        public int CameraHeight = 120;
        public int CameraImageBrightness;
        public int CameraImageContrast;
        public float CameraImageSaturation;
        /// <summary>
        /// At the default 160 by 120 camera size these are the integer thirds: 160/3 = 53, 2*160/3
        /// = 106, 120/3 = 40 and 2*120/3 = 80. Changing CameraWidth or CameraHeight does not
        /// recompute them.
        /// </summary>
        public int CameraLeftQuad2 = 53, CameraRightQuad2 = 106, CameraTopQuad2 = 40, CameraBottomQuad2 = 80;
        public Servo.ServoPortEnum CameraServoHorizontal = Servo.ServoPortEnum.Not_Set, CameraServoVertical = Servo.ServoPortEnum.Not_Set;
        public int CameraFrameRate = 7;
        public int CameraScriptFrameCountMax = 15;
        /// <summary>
        /// Each axis defaults to the full servo range.
        /// </summary>
        public int CameraHorMin = Servo.SERVO_MIN, CameraHorMax = Servo.SERVO_MAX, CameraVerMin = Servo.SERVO_MIN, CameraVerMax = Servo.SERVO_MAX;
        public int CameraServoVerticalIncrement = 2, CameraServoHorizontalIncrement = 3;
        public string CameraScriptGlyph1 = string.Empty;
        public string CameraScriptGlyph2 = string.Empty;
        public string CameraScriptGlyph3 = string.Empty;
        public string CameraScriptGlyph4 = string.Empty;
        public bool CameraAllowForwardMovement = true;
        public bool CameraAllowLeftRightMovement = true;
        /// <summary>
        /// XmlSerializer writes byte arrays as base64 text, so any stored glyph image is embedded
        /// in the project file itself. All four default to empty.
        /// </summary>
        public byte[] CameraGlyph1Image = new byte[] { }, CameraGlyph2Image = new byte[] { }, CameraGlyph3Image = new byte[] { }, CameraGlyph4Image = new byte[] { };
        public PingSensorTypeEnum PingSensorType;
        public Constants.SensorMovementTypeEnum PingMovementType;
        public Digital.DigitalPortEnum PingTriggerPort;
        public Digital.DigitalPortEnum PingEchoPort = Digital.DigitalPortEnum.D1;
        public int PingReadIntervalMS = 250;
        public Digital.DigitalPortEnum DroneFrontTrigger;
        public Digital.DigitalPortEnum DroneFrontEcho = Digital.DigitalPortEnum.D1;
        public Digital.DigitalPortEnum DroneRightTrigger = Digital.DigitalPortEnum.D2;
        public Digital.DigitalPortEnum DroneRightEcho = Digital.DigitalPortEnum.D3;
        public Digital.DigitalPortEnum DroneRearTrigger = Digital.DigitalPortEnum.D4;
        public Digital.DigitalPortEnum DroneRearEcho = Digital.DigitalPortEnum.D5;
        public Digital.DigitalPortEnum DroneLeftTrigger = Digital.DigitalPortEnum.D6;
        public Digital.DigitalPortEnum DroneLeftEcho = Digital.DigitalPortEnum.D7;
        public string Notes = string.Empty;
        public Digital.DigitalPortEnum HBridgeLeftTriggerA = Digital.DigitalPortEnum.D15;
        public Digital.DigitalPortEnum HBridgeLeftTriggerB = Digital.DigitalPortEnum.D16;
        public Digital.DigitalPortEnum HBridgeRightTriggerA = Digital.DigitalPortEnum.D17;
        public Digital.DigitalPortEnum HBridgeRightTriggerB = Digital.DigitalPortEnum.D18;
        public Digital.DigitalPortEnum BV4113SerialPort;
        public int KeyboardNoteLengh = 100;
        public int RandomNoteLength = 25;
        public int RandomNoteCount = 20;
        /// <summary>
        /// Every new ConfigurationForm gets its own five-entry list. A loaded project that contains
        /// this element replaces it with the saved entries.
        /// </summary>
        public ConfigurationVoiceRecognition[] VoiceRecognitionList = new ConfigurationVoiceRecognition[] { new ConfigurationVoiceRecognition("hello ez b", "say Hello :-) :-) :-)"), new ConfigurationVoiceRecognition("turn left", "left"), new ConfigurationVoiceRecognition("turn right", "right"), new ConfigurationVoiceRecognition("move forward", "forward"), new ConfigurationVoiceRecognition("move reverse", "Reverse") };
        public decimal VoiceRecognitionConfidence = 0.92M;
        public string VoiceRecognitionEnablePhrase = "ez b start";
        public string VoiceRecognitionDisablePhrase = "ez b stop";
        public string VoiceRecognitionEnableCommand = string.Empty;
        public string VoiceRecognitionDisableCommand = string.Empty;
        /// <summary>
        /// Same five default phrase and command pairs as the voice list, but built from the Twitter
        /// entry type.
        /// </summary>
        public ConfigurationTwitterRecognition[] TwitterRecognitionList = new ConfigurationTwitterRecognition[] { new ConfigurationTwitterRecognition("hello ez b", "say Hello :-) :-) :-)"), new ConfigurationTwitterRecognition("turn left", "left"), new ConfigurationTwitterRecognition("turn right", "right"), new ConfigurationTwitterRecognition("move forward", "forward"), new ConfigurationTwitterRecognition("move reverse", "Reverse") };
        public string TwitterUsername = string.Empty;
        public int TwitterPollIntervalSeconds = 30;
        public bool RoombaOldProtocol = true;
        public bool Roomba115200;
        public string I2CAddress = "10";
        public Servo.ServoPortEnum JoystickX1Servo = Servo.ServoPortEnum.Not_Set, JoystickY1Servo = Servo.ServoPortEnum.Not_Set, JoystickX2Servo = Servo.ServoPortEnum.Not_Set, JoystickY2Servo = Servo.ServoPortEnum.Not_Set;
        public bool JoystickInvertX1, JoystickInvertY1, JoystickInvertX2, JoystickInvertY2;
        public bool Joystick1MovementControl = true;
        public bool Joystick2MovementControl;
        public int JoystickMinX1 = Servo.SERVO_MIN, JoystickMaxX1 = Servo.SERVO_MAX, JoystickMinY1 = Servo.SERVO_MIN, JoystickMaxY1 = Servo.SERVO_MAX, JoystickMinX2 = Servo.SERVO_MIN, JoystickMaxX2 = Servo.SERVO_MAX, JoystickMinY2 = Servo.SERVO_MIN, JoystickMaxY2 = Servo.SERVO_MAX;
        /// <summary>
        /// Both this array and JoystickScriptsUp default to 13 empty strings. Code indexing into
        /// either one needs a saved array of at least the length it expects.
        /// </summary>
        public string[] JoystickScriptsDown = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        public string[] JoystickScriptsUp = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        public ConfigurationSoundBoard[] SoundBoardList = new ConfigurationSoundBoard[] { };
        /// <summary>
        /// Created per instance, so this field is never null unless a loaded file sets it so.
        /// </summary>
        public ConfigurationSoundBoard SoundScriptAudio = new ConfigurationSoundBoard();
        public ConfigurationSoundScript[] SoundScriptList = new ConfigurationSoundScript[] { };
        public int MP3TriggerVolume = 100;
        public Uart.BAUD_RATE_ENUM MP3TriggerBaudRate = EZ_B.Uart.BAUD_RATE_ENUM.BAUD_9600;
        /// <summary>
        /// This is TEXT SYNTHESIZED speech text
        /// NOT sound board audio
        /// </summary>
        public string SpeechSyntehsisText = "hello :-)";
        public string[] PersonalityGeneratorScript = new string[] { };
        public int PersonalityGeneratorMin = 10;
        public int PersonalityGeneratorMax = 60;
        public bool PersonalityGeneratorDisableWhenMoving = true;
        public string MovementScriptForward = string.Empty;
        public string MovementScriptRight = string.Empty;
        public string MovementScriptReverse = string.Empty;
        public string MovementScriptLeft = string.Empty;
        public string MovementScriptStop = string.Empty;
        /// <summary>
        /// Each of the five connection arrays defaults to five entries. In the defaults, connection
        /// i has TCP port 6666 + i, TCP disabled and the script interface on, e.g. index 2 maps to
        /// port 6668.
        /// </summary>
        public string[] ConnectionEstablishedScripts = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        public string[] ConnectionPorts = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        public int[] ConnectionTCPPorts = new int[] { 6666, 6667, 6668, 6669, 6670 };
        public bool[] ConnectionTCPEnabled = new bool[] { false, false, false, false, false };
        public bool[] ConnectionTCPScriptInterface = new bool[] { true, true, true, true, true };
        public int HttpServerPort = 80;
        public string[] HttpServerUsers = new string[] { "user1" };
        public float FloorMapForwardPixels = 30.0F;
        public float FloorMapTurningPixels = 50.0F;
        /// <summary>
        /// Pixels to add/subtract from picture to make it 1/3rd of image
        /// </summary>
        public int TouchMapForwardPixels = 36;
        /// <summary>
        /// Pixels to add/subtract from picture to make it 1/3rd of image
        /// </summary>
        public int TouchMapTurningPixels = 72;
        public int SoundServoPollTime = 100;
        public float SoundServoScalar = 1.5f;
        public int SoundLeftMinDB = 20;
        public int SoundRightMinDB = 20;
        public string[] ScriptConsoleCommandList = new string[] { string.Empty };
        public ConfigurationBV4615[] BV4615ConfigurationList = new ConfigurationBV4615[] { new ConfigurationBV4615(2, "say Hello :-) :-) :-)"), new ConfigurationBV4615(8, "left"), new ConfigurationBV4615(4, "right"), new ConfigurationBV4615(6, "forward"), new ConfigurationBV4615(5, "Reverse") };
        public Servo.ServoPortEnum FingerPadServoX = Servo.ServoPortEnum.Not_Set;
        public int FingerPadMinX = Servo.SERVO_MIN, FingerPadMaxX = Servo.SERVO_MAX;
        public Servo.ServoPortEnum FingerPadServoY = Servo.ServoPortEnum.Not_Set;
        public int FingerPadMinY = Servo.SERVO_MIN, FingerPadMaxY = Servo.SERVO_MAX;
        public bool FingerPadInvertX, FingerPadInvertY;
        public EZ_B.Classes.RecordingEvent[] RecorderEventList = new EZ_B.Classes.RecordingEvent[] { };
        public Servo.ServoPortEnum WiiPadServoX = Servo.ServoPortEnum.Not_Set;
        public int WiiPadMinX = Servo.SERVO_MIN, WiiPadMaxX = Servo.SERVO_MAX;
        public Servo.ServoPortEnum WiiPadServoY = Servo.ServoPortEnum.Not_Set;
        public int WiiPadMinY = Servo.SERVO_MIN, WiiPadMaxY = Servo.SERVO_MAX;
        public bool WiiInvertX, WiiInvertY;
        /// <summary>
        /// 1,2,3,4
        /// </summary>
        public int WiiRemoteNum = 1;
        public string WiiButtonA = string.Empty;
        public string WiiButtonB = string.Empty;
        public string WiiButtonMinus = string.Empty;
        public string WiiButtonPlus = string.Empty;
        public string WiiButton1 = string.Empty;
        public string WiiButton2 = string.Empty;
        public string WiiButtonC = string.Empty;
        public string WiiButtonZ = string.Empty;
        public Servo.ServoPortEnum WiiNunPortX = Servo.ServoPortEnum.Not_Set;
        public int WiiNunMinX = Servo.SERVO_MIN, WiiNunMaxX = Servo.SERVO_MAX;
        public Servo.ServoPortEnum WiiNunPortY = Servo.ServoPortEnum.Not_Set;
        public int WiiNunMinY = Servo.SERVO_MIN, WiiNunMaxY = Servo.SERVO_MAX;
        public bool WiiNunInvertX, WiiNunInvertY;
        public Servo.ServoPortEnum VuzixPadServoX = Servo.ServoPortEnum.Not_Set;
        public int VuzixPadMinX = Servo.SERVO_MIN, VuzixPadMaxX = Servo.SERVO_MAX;
        public Servo.ServoPortEnum VuzixPadServoY = Servo.ServoPortEnum.Not_Set;
        public int VuzixPadMinY = Servo.SERVO_MIN, VuzixPadMaxY = Servo.SERVO_MAX;
        public bool VuzixInvertX, VuzixInvertY;
        public bool VuzixAutoTurn;
        public bool VuzixInvertTurn;
        public int VuzixRemoteNum = 1;
        public Digital.DigitalPortEnum PWMPort;
        public double VuzixSensitivityX = 1;
        public double VuzixSensitivityY = 1;
        public int VuzixMaxX = Servo.SERVO_MAX;
        public int VuzixMinX = Servo.SERVO_MIN;
        public VoiceGender SpeechVoiceGender = VoiceGender.Male;
        public VoiceAge SpeechVoiceAge = VoiceAge.Adult;
        public PromptEmphasis SpeechEmphasis = PromptEmphasis.Moderate;
        public PromptRate SpeechRate = PromptRate.Slow;
        /// <summary>
        /// Unlike the other fields, this name starts in lowercase, and its XML element is named
        /// exactly "speechVoice".
        /// </summary>
        public string speechVoice = SpeechVoice.SAPI5Voice.AMY;
        public decimal DroneUpDownRate = 0.20M;
        public decimal DroneForwardReverseRate = 0.20M;
        public decimal DroneYawLeftRightRate = 0.20M;
        public decimal DroneRollLeftRightRate = 0.20M;
        public bool DroneStopCameraNetworkError = true;
        public double MyRobots_Longitude;
        public double MyRobots_Latitude;
        public string MyRobots_APIKey = string.Empty;
        public AutoPositionConfig AutoPositionConfig = new AutoPositionConfig();
        /// <summary>
        /// The ten servo ports, L1..L5 then R1..R5, and the frames they walk through. The options
        /// dialog needs ten ports and at least one frame.
        /// </summary>
        public AutoPositionConfig Roboy = new AutoPositionConfig()
        {
            Servos = new Servo.ServoPortEnum[] { Servo.ServoPortEnum.D0, Servo.ServoPortEnum.D1, Servo.ServoPortEnum.D2, Servo.ServoPortEnum.D3, Servo.ServoPortEnum.D4, Servo.ServoPortEnum.D5, Servo.ServoPortEnum.D6, Servo.ServoPortEnum.D7, Servo.ServoPortEnum.D8, Servo.ServoPortEnum.D9 },
            Frames = new AutoPositionConfigFrame[] { new AutoPositionConfigFrame("Stop", false, new int[] { 50, 50, 50, 50, 50, 50, 50, 50, 50, 50 }) }
        };
        /// <summary>
        /// Stored as base64 inside the project, like the glyph images.
        /// </summary>
        public byte[] AutoPositionImage = new byte[] { };
        /// <summary>
        /// System.Drawing.Point serializes as X and Y child elements.
        /// </summary>
        public Point[] AutoPositionControlPoints = new Point[] { };
        public string GPSPortName = string.Empty;
        public bool GPSSaveLog;
        /// <summary>
        /// Two nested Combine calls build &lt;Documents&gt;\EZ-B Robotics\GPSLog.txt at
        /// construction time.
        /// </summary>
        public string GPSLogFile = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EZ-B Robotics"), "GPSLog.txt");
        public int CompassOffsetDegrees;
        public ConfigurationScript[] ScriptManager = new ConfigurationScript[] { };
        public ConfigurationKeyControl[] KeyControlList = new ConfigurationKeyControl[] { };
    }
    /// <summary>
    /// A named piece of code stored in the project's ScriptManager array.
    /// </summary>
    [Serializable()]
    public class ConfigurationScript
    {
        public string Title = string.Empty;
        public string Code = string.Empty;
        public ConfigurationScript(string title, string code)
        {
            Title = title;
            Code = code;
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor: it creates the object through it and
        /// then assigns the fields read from the XML. Title and Code start as empty strings.
        /// </summary>
        public ConfigurationScript()
        { 
        
        }
    }
    /// <summary>
    /// Pairs a Key string with the Command text to run for it.
    /// </summary>
    [Serializable()]
    public class ConfigurationKeyControl
    {
        public string Key = string.Empty;
        public string Command = string.Empty;
        /// <summary>
        /// Used by XmlSerializer, which then fills Key and Command from the XML.
        /// </summary>
        public ConfigurationKeyControl()
        {
           
        }
        public ConfigurationKeyControl(string key, string command)
        {
            this.Key = key;
            this.Command = command;
        }
    }
    /// <summary>
    /// One entry of ServoRelativeList.
    /// </summary>
    [Serializable()]
    public class ConfigurationServoRelative
    {
        public int Board;
        public bool Invert;
        public string Description = string.Empty;
        public Servo.ServoPortEnum ServoPort = Servo.ServoPortEnum.Not_Set;
        public int Min = Servo.SERVO_MIN;
        public int Max = Servo.SERVO_MAX;
        /// <summary>
        /// Defaults to 1 and is stored as a decimal, so values such as 0.5 survive a round trip
        /// through XML exactly.
        /// </summary>
        public decimal Ratio = 1M;
        public ConfigurationServoRelative()
        {
        }
        /// <summary>
        /// Stores the arguments as given, with no range checks. For example, min may be larger than
        /// max.
        /// </summary>
        public ConfigurationServoRelative(string description, Servo.ServoPortEnum servoPort, int board, int min, int max, decimal ratio, bool invert)
        {
            this.Description = description;
            this.ServoPort = servoPort;
            this.Board = board;
            this.Min = min;
            this.Max = max;
            this.Ratio = ratio;
            this.Invert = invert;
        }
    }
    /// <summary>
    /// One entry of VoiceRecognitionList: a spoken Phrase and the Command text tied to it.
    /// </summary>
    [Serializable()]
    public class ConfigurationVoiceRecognition
    {
        public string Phrase = string.Empty;
        public string Command = string.Empty;
        public ConfigurationVoiceRecognition()
        {

        }
        public ConfigurationVoiceRecognition(string phrase, string command)
        {
            this.Phrase = phrase;
            this.Command = command;
        }
    }
    [Serializable()]
    public class ConfigurationBV4615
    {
        /// <summary>
        /// Numeric code paired with Command. The defaults in BV4615ConfigurationList use 2, 8, 4, 6
        /// and 5.
        /// </summary>
        public int Code;
        public string Command = string.Empty;
        public ConfigurationBV4615()
        {

        }
        public ConfigurationBV4615(int code, string command)
        {
            this.Code = code;
            this.Command = command;
        }
    }
    /// <summary>
    /// Same shape as ConfigurationVoiceRecognition, but kept as a separate type for
    /// TwitterRecognitionList.
    /// </summary>
    [Serializable()]
    public class ConfigurationTwitterRecognition
    {
        public string Phrase = string.Empty;
        public string Command = string.Empty;
        public ConfigurationTwitterRecognition()
        {

        }
        public ConfigurationTwitterRecognition(string phrase, string command)
        {
            this.Phrase = phrase;
            this.Command = command;
        }
    }
    /// <summary>
    /// A filename paired with a byte array. The whole array is written to the project as base64, so
    /// the file grows with every entry added.
    /// </summary>
    [Serializable()]
    public class ConfigurationSoundBoard
    {
        public string Filename = string.Empty;
        public byte[] Contents = new byte[] { };
        public ConfigurationSoundBoard()
        {
        }
        public ConfigurationSoundBoard(string filename, byte[] contents)
        {
            this.Filename = filename;
            // Keeps the caller's array reference without copying it, so later changes to that
            // array show up here.
            this.Contents = contents;
        }
    }
    /// <summary>
    /// One entry of SoundScriptList: a servo port, a description and a series of timed values.
    /// </summary>
    [Serializable()]
    public class ConfigurationSoundScript
    {
        public Servo.ServoPortEnum ServoPort = Servo.ServoPortEnum.Not_Set;
        public string Description = string.Empty;
        /// <summary>
        /// Values is skipped by the serializer and round-trips through ValuesXml instead. On save,
        /// each pair becomes a Point; on load, the serializer reads the points and calls the
        /// setter, which rebuilds the pairs. For example, (1500, 90) is written as X 1500, Y 90 and
        /// read back as (1500, 90). The (byte) cast keeps only the low eight bits in an unchecked
        /// context, so a Y of 300 would come back as 44. The getter builds a new array on every
        /// call.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public KeyValuePair<int, byte>[] Values = new KeyValuePair<int, byte>[] { };
        /// <summary>Values as XmlSerializer keeps them (it cannot write KeyValuePair): X the time in ms, Y the position.</summary>
        [System.Xml.Serialization.XmlArray("Values")]
        public Point[] ValuesXml { get { return Values.Select(v => new Point(v.Key, v.Value)).ToArray(); } set { Values = value.Select(p => new KeyValuePair<int, byte>(p.X, (byte)p.Y)).ToArray(); } }
        public ConfigurationSoundScript()
        {
        }
        public ConfigurationSoundScript(string description, Servo.ServoPortEnum servoPort, KeyValuePair<int, byte>[] values)
        {
            this.ServoPort = servoPort;
            this.Description = description;
            this.Values = values;
        }
    }
    /// <summary>
    /// A whole project: every window's settings and the main window's size and wallpaper.
    /// </summary>
    [Serializable()]
    public class Configuration
    {
        /// <summary>
        /// One record per window, in array order. An empty array means a project with no windows.
        /// </summary>
        public ConfigurationForm[] ConfigurationFormList = new ConfigurationForm[] { };
        public int Width;
        public int Height;
        /// <summary>
        /// Stored separately from Width and Height, so the normal size is kept while the window is
        /// maximized.
        /// </summary>
        public bool IsMaximized;
        public string WallPaperName = string.Empty;
        public string EZVersion = string.Empty;
    }
    /// <summary>
    /// Contains only static methods.
    /// </summary>
    [Serializable()]
    public sealed class ConfigurationTools
    {

        #region Methods

        /// <summary>
        /// Extracts configuration from XML string
        /// </summary>
        /// <param name="xml">XML</param>
        /// <returns></returns>
        public static Configuration DeserializeConfiguration(string xml)
        {
            // Replaced by the deserializer's result inside the using block.
            Configuration retval = null;

            // This constructor overload is one for which .NET caches the generated serializer, so
            // repeated calls do not regenerate it.
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Configuration));
            // With DTDs prohibited, any document containing a DOCTYPE throws an XmlException. A
            // null resolver means no external entity or schema is fetched while reading.
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
            // A null xml argument throws ArgumentNullException here. Both readers are disposed
            // once deserialization returns or throws.
            using (System.IO.TextReader tr = new System.IO.StringReader(xml))
            using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(tr, settings))
            {
                // Malformed XML, or a value that does not fit its field type such as an unknown
                // enum name, throws an InvalidOperationException. Elements with no matching field
                // are skipped.
                retval = (Configuration)ser.Deserialize(xr);
            }
            return retval;
        }

        /// <summary>
        /// Extracts configuration from XML file
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <returns></returns>
        public static Configuration LoadConfigurationFile(string filename)
        {
            // Reads the whole file into memory. A missing or locked file throws here before any
            // parsing starts.
            string xml = System.IO.File.ReadAllText(filename);
            return DeserializeConfiguration(xml);
        }

        /// <summary>
        /// The project as XML text, as DeserializeConfiguration reads it
        /// </summary>
        public static string GetConfigurationXML(Configuration c)
        {
            // Uses the same root type as DeserializeConfiguration, so its output can be read
            // straight back.
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Configuration));
            // Line breaks are written as entities: a reader turns a plain CR LF into LF.
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings { Indent = true, NewLineHandling = System.Xml.NewLineHandling.Entitize };
            // Builds the XML in memory so the caller gets a complete string.
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                // Disposing the XmlWriter at the end of this statement flushes its buffered output
                // into the StringWriter. Reading sw before that could return truncated XML.
                using (System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(sw, settings))
                    ser.Serialize(xw, c);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Writes the project to an XML file
        /// </summary>
        public static void SaveConfiguration(Configuration c, string filename)
        {
            // The XML is fully built before the file is opened. A serialization error therefore
            // throws without touching the file, while a successful call replaces any existing
            // file.
            System.IO.File.WriteAllText(filename, GetConfigurationXML(c));
        }
        #endregion
    }
}
