namespace EZ_Builder
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.eZCloudToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToCloudToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.examplesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseStopAllServosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wallpaperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDesktopSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hTTPServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.benchmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionSummaryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tCPClientListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableStartupSoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eZBImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notepadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.servoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalServoControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalServoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifiedServoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleServosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soundServoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoReleaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relativeServosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.servoSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.pWMSliderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDigitalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDigitalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aDCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aDCVoltageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aDCMeterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aDCGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speakerToneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.joystickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soundboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mP3TriggerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.floorMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiiPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myRobotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pingDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pingRadarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pingCollisionDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharpIRDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharpIRRadarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharpIRCollisionDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hBridgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bV4113ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementPanelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraSnapshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roombaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementPanelToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceRecognitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceRecognitionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.speechSynthesisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speechSynthesisSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.i2CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blinkMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sureDualAxisCompassDCSS50V100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bV4615RC5IRDecoderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMA7455AcceloremeterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personalityGeneratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soundScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soundMovementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recorderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vBScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSCriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brookstoneRoverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementPanelToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.touchControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fingerPadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fingerMovementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.touchMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.augmentedRealityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vuzixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aRDroneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementPanelToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.collisionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roboyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movementPanelToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.floatControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gettingStartedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.didYouKnowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communityForumAskQuestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForLatestVersionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.printScriptManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "*.EZB";
            this.openFileDialog1.Filter = "EZ-Builder|*.EZB";
            this.openFileDialog1.FilterIndex = 0;
            this.openFileDialog1.Title = "Open EZ-Builder Project";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.EZB";
            this.saveFileDialog1.Filter = "EZ-Builder|*.EZB";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.panicToolStripMenuItem,
            this.addToolStripMenuItem,
            this.windowsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.windowsToolStripMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(569, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripMenuItem2,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem8,
            this.eZCloudToolStripMenuItem,
            this.toolStripMenuItem1,
            this.examplesToolStripMenuItem,
            this.toolStripMenuItem7,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.menuClick_New);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Load);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem2.Text = "&Save Project";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.menuClick_Save);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.saveAsToolStripMenuItem.Text = "Save Project &As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SaveAs);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(175, 6);
            // 
            // eZCloudToolStripMenuItem
            // 
            this.eZCloudToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem1,
            this.saveToCloudToolStripMenuItem,
            this.accountSettingsToolStripMenuItem});
            this.eZCloudToolStripMenuItem.Name = "eZCloudToolStripMenuItem";
            this.eZCloudToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.eZCloudToolStripMenuItem.Text = "EZ-Cloud";
            // 
            // openToolStripMenuItem1
            // 
            this.openToolStripMenuItem1.Name = "openToolStripMenuItem1";
            this.openToolStripMenuItem1.Size = new System.Drawing.Size(169, 22);
            this.openToolStripMenuItem1.Text = "Open From Cloud";
            this.openToolStripMenuItem1.Click += new System.EventHandler(this.menuClick_EZCloud_Open);
            // 
            // saveToCloudToolStripMenuItem
            // 
            this.saveToCloudToolStripMenuItem.Name = "saveToCloudToolStripMenuItem";
            this.saveToCloudToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.saveToCloudToolStripMenuItem.Text = "Save To Cloud";
            this.saveToCloudToolStripMenuItem.Click += new System.EventHandler(this.menuClick_EZCloud_Save);
            // 
            // accountSettingsToolStripMenuItem
            // 
            this.accountSettingsToolStripMenuItem.Name = "accountSettingsToolStripMenuItem";
            this.accountSettingsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.accountSettingsToolStripMenuItem.Text = "Account Settings";
            this.accountSettingsToolStripMenuItem.Click += new System.EventHandler(this.menuClick_EZCloud_Settings);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(175, 6);
            // 
            // examplesToolStripMenuItem
            // 
            this.examplesToolStripMenuItem.Name = "examplesToolStripMenuItem";
            this.examplesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.examplesToolStripMenuItem.Text = "Examples";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(175, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.closeToolStripMenuItem.Text = "E&xit";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Close);
            // 
            // panicToolStripMenuItem
            // 
            this.panicToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.releaseStopAllServosToolStripMenuItem,
            this.wallpaperToolStripMenuItem,
            this.setDesktopSizeToolStripMenuItem,
            this.hTTPServerToolStripMenuItem,
            this.benchmarkToolStripMenuItem,
            this.debugToolStripMenuItem1,
            this.connectionSummaryToolStripMenuItem1,
            this.configurationToolStripMenuItem,
            this.tCPClientListToolStripMenuItem,
            this.enableStartupSoundToolStripMenuItem});
            this.panicToolStripMenuItem.Name = "panicToolStripMenuItem";
            this.panicToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.panicToolStripMenuItem.Text = "Utilities";
            // 
            // releaseStopAllServosToolStripMenuItem
            // 
            this.releaseStopAllServosToolStripMenuItem.Name = "releaseStopAllServosToolStripMenuItem";
            this.releaseStopAllServosToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.releaseStopAllServosToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.releaseStopAllServosToolStripMenuItem.Text = "Release/Stop All Servos";
            this.releaseStopAllServosToolStripMenuItem.Click += new System.EventHandler(this.menuClick_StopServoes);
            // 
            // wallpaperToolStripMenuItem
            // 
            this.wallpaperToolStripMenuItem.Name = "wallpaperToolStripMenuItem";
            this.wallpaperToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.wallpaperToolStripMenuItem.Text = "Wallpaper";
            // 
            // setDesktopSizeToolStripMenuItem
            // 
            this.setDesktopSizeToolStripMenuItem.Name = "setDesktopSizeToolStripMenuItem";
            this.setDesktopSizeToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.setDesktopSizeToolStripMenuItem.Text = "Set Desktop Size";
            this.setDesktopSizeToolStripMenuItem.Click += new System.EventHandler(this.setDesktopSizeToolStripMenuItem_Click);
            // 
            // hTTPServerToolStripMenuItem
            // 
            this.hTTPServerToolStripMenuItem.Name = "hTTPServerToolStripMenuItem";
            this.hTTPServerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.hTTPServerToolStripMenuItem.Text = "HTTP Server";
            this.hTTPServerToolStripMenuItem.Click += new System.EventHandler(this.menuClick_HTTPServer);
            // 
            // benchmarkToolStripMenuItem
            // 
            this.benchmarkToolStripMenuItem.Name = "benchmarkToolStripMenuItem";
            this.benchmarkToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.benchmarkToolStripMenuItem.Text = "Benchmark";
            this.benchmarkToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Benchmark);
            // 
            // debugToolStripMenuItem1
            // 
            this.debugToolStripMenuItem1.Name = "debugToolStripMenuItem1";
            this.debugToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.debugToolStripMenuItem1.Size = new System.Drawing.Size(221, 22);
            this.debugToolStripMenuItem1.Text = "Debug";
            this.debugToolStripMenuItem1.Click += new System.EventHandler(this.menuClick_Debug);
            // 
            // connectionSummaryToolStripMenuItem1
            // 
            this.connectionSummaryToolStripMenuItem1.Name = "connectionSummaryToolStripMenuItem1";
            this.connectionSummaryToolStripMenuItem1.Size = new System.Drawing.Size(221, 22);
            this.connectionSummaryToolStripMenuItem1.Text = "Project Summary";
            this.connectionSummaryToolStripMenuItem1.Click += new System.EventHandler(this.MenuClick_ConnectionSummary);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.configurationToolStripMenuItem.Text = "Configuration";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Configuration);
            // 
            // tCPClientListToolStripMenuItem
            // 
            this.tCPClientListToolStripMenuItem.Name = "tCPClientListToolStripMenuItem";
            this.tCPClientListToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.tCPClientListToolStripMenuItem.Text = "TCP Client List";
            this.tCPClientListToolStripMenuItem.Click += new System.EventHandler(this.menuClick_TCPClientList);
            // 
            // enableStartupSoundToolStripMenuItem
            // 
            this.enableStartupSoundToolStripMenuItem.Name = "enableStartupSoundToolStripMenuItem";
            this.enableStartupSoundToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.enableStartupSoundToolStripMenuItem.Text = "Startup Sound";
            this.enableStartupSoundToolStripMenuItem.Click += new System.EventHandler(this.enableStartupSoundToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripMenuItem,
            this.eZBImageToolStripMenuItem,
            this.notepadToolStripMenuItem,
            this.servoToolStripMenuItem,
            this.toolStripMenuItem9,
            this.digitalToolStripMenuItem,
            this.aDCToolStripMenuItem,
            this.miscToolStripMenuItem,
            this.pingToolStripMenuItem,
            this.sharpIRDistanceToolStripMenuItem,
            this.hBridgeToolStripMenuItem,
            this.cameraToolStripMenuItem1,
            this.roombaToolStripMenuItem,
            this.voiceRecognitionToolStripMenuItem,
            this.i2CToolStripMenuItem,
            this.scriptingToolStripMenuItem,
            this.brookstoneRoverToolStripMenuItem,
            this.touchControlsToolStripMenuItem,
            this.augmentedRealityToolStripMenuItem,
            this.aRDroneToolStripMenuItem,
            this.roboyToolStripMenuItem});
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.addToolStripMenuItem.Text = "&Add Control";
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.connectionToolStripMenuItem.Text = "Connection";
            this.connectionToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Connection);
            // 
            // eZBImageToolStripMenuItem
            // 
            this.eZBImageToolStripMenuItem.Name = "eZBImageToolStripMenuItem";
            this.eZBImageToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.eZBImageToolStripMenuItem.Text = "EZ-B Board Image";
            this.eZBImageToolStripMenuItem.Click += new System.EventHandler(this.menuClick_BoardImage);
            // 
            // notepadToolStripMenuItem
            // 
            this.notepadToolStripMenuItem.Name = "notepadToolStripMenuItem";
            this.notepadToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.notepadToolStripMenuItem.Text = "Notepad";
            this.notepadToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Notes);
            // 
            // servoToolStripMenuItem
            // 
            this.servoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verticalServoControlToolStripMenuItem,
            this.horizontalServoToolStripMenuItem,
            this.modifiedServoToolStripMenuItem,
            this.movementPanelToolStripMenuItem,
            this.multipleServosToolStripMenuItem,
            this.soundServoToolStripMenuItem,
            this.autoReleaseToolStripMenuItem,
            this.relativeServosToolStripMenuItem,
            this.autoPositionToolStripMenuItem,
            this.servoSpeedToolStripMenuItem});
            this.servoToolStripMenuItem.Name = "servoToolStripMenuItem";
            this.servoToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.servoToolStripMenuItem.Text = "Servo";
            // 
            // verticalServoControlToolStripMenuItem
            // 
            this.verticalServoControlToolStripMenuItem.Name = "verticalServoControlToolStripMenuItem";
            this.verticalServoControlToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.verticalServoControlToolStripMenuItem.Text = "Vertical Servo";
            this.verticalServoControlToolStripMenuItem.Click += new System.EventHandler(this.menuClick_VerticalServo);
            // 
            // horizontalServoToolStripMenuItem
            // 
            this.horizontalServoToolStripMenuItem.Name = "horizontalServoToolStripMenuItem";
            this.horizontalServoToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.horizontalServoToolStripMenuItem.Text = "Horizontal Servo";
            this.horizontalServoToolStripMenuItem.Click += new System.EventHandler(this.menuClick_HorizontalServo);
            // 
            // modifiedServoToolStripMenuItem
            // 
            this.modifiedServoToolStripMenuItem.Name = "modifiedServoToolStripMenuItem";
            this.modifiedServoToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.modifiedServoToolStripMenuItem.Text = "Modified Servo";
            this.modifiedServoToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ModifiedServo);
            // 
            // movementPanelToolStripMenuItem
            // 
            this.movementPanelToolStripMenuItem.Name = "movementPanelToolStripMenuItem";
            this.movementPanelToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.movementPanelToolStripMenuItem.Text = "Modified Servo Movement Panel";
            this.movementPanelToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ModifiedServoMovementPanel);
            // 
            // multipleServosToolStripMenuItem
            // 
            this.multipleServosToolStripMenuItem.Name = "multipleServosToolStripMenuItem";
            this.multipleServosToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.multipleServosToolStripMenuItem.Text = "Multiple Servos";
            this.multipleServosToolStripMenuItem.Click += new System.EventHandler(this.menuClick_MultipleServo);
            // 
            // soundServoToolStripMenuItem
            // 
            this.soundServoToolStripMenuItem.Name = "soundServoToolStripMenuItem";
            this.soundServoToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.soundServoToolStripMenuItem.Text = "Sound Servo";
            this.soundServoToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SoundServo);
            // 
            // autoReleaseToolStripMenuItem
            // 
            this.autoReleaseToolStripMenuItem.Name = "autoReleaseToolStripMenuItem";
            this.autoReleaseToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.autoReleaseToolStripMenuItem.Text = "Auto Release";
            this.autoReleaseToolStripMenuItem.Click += new System.EventHandler(this.menuClick_AutoRelease);
            // 
            // relativeServosToolStripMenuItem
            // 
            this.relativeServosToolStripMenuItem.Name = "relativeServosToolStripMenuItem";
            this.relativeServosToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.relativeServosToolStripMenuItem.Text = "Relative Servos";
            this.relativeServosToolStripMenuItem.Click += new System.EventHandler(this.menuClick_RelativeServos);
            // 
            // autoPositionToolStripMenuItem
            // 
            this.autoPositionToolStripMenuItem.Name = "autoPositionToolStripMenuItem";
            this.autoPositionToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.autoPositionToolStripMenuItem.Text = "Auto Position";
            this.autoPositionToolStripMenuItem.Click += new System.EventHandler(this.menuClick_AutoPosition);
            // 
            // servoSpeedToolStripMenuItem
            // 
            this.servoSpeedToolStripMenuItem.Name = "servoSpeedToolStripMenuItem";
            this.servoSpeedToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.servoSpeedToolStripMenuItem.Text = "Servo Speed";
            this.servoSpeedToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ServoSpeed);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pWMSliderToolStripMenuItem});
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItem9.Text = "PWM";
            // 
            // pWMSliderToolStripMenuItem
            // 
            this.pWMSliderToolStripMenuItem.Name = "pWMSliderToolStripMenuItem";
            this.pWMSliderToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.pWMSliderToolStripMenuItem.Text = "PWM Slider";
            this.pWMSliderToolStripMenuItem.Click += new System.EventHandler(this.menuClick_PWMSlider);
            // 
            // digitalToolStripMenuItem
            // 
            this.digitalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setDigitalToolStripMenuItem,
            this.readDigitalToolStripMenuItem});
            this.digitalToolStripMenuItem.Name = "digitalToolStripMenuItem";
            this.digitalToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.digitalToolStripMenuItem.Text = "Digital";
            // 
            // setDigitalToolStripMenuItem
            // 
            this.setDigitalToolStripMenuItem.Name = "setDigitalToolStripMenuItem";
            this.setDigitalToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.setDigitalToolStripMenuItem.Text = "Set Digital";
            this.setDigitalToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SetDigital);
            // 
            // readDigitalToolStripMenuItem
            // 
            this.readDigitalToolStripMenuItem.Name = "readDigitalToolStripMenuItem";
            this.readDigitalToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.readDigitalToolStripMenuItem.Text = "Read Digital";
            this.readDigitalToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ReadDigital);
            // 
            // aDCToolStripMenuItem
            // 
            this.aDCToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aDCVoltageToolStripMenuItem,
            this.aDCMeterToolStripMenuItem,
            this.aDCGraphToolStripMenuItem});
            this.aDCToolStripMenuItem.Name = "aDCToolStripMenuItem";
            this.aDCToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.aDCToolStripMenuItem.Text = "ADC";
            // 
            // aDCVoltageToolStripMenuItem
            // 
            this.aDCVoltageToolStripMenuItem.Name = "aDCVoltageToolStripMenuItem";
            this.aDCVoltageToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.aDCVoltageToolStripMenuItem.Text = "Read ADC";
            this.aDCVoltageToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ReadADC);
            // 
            // aDCMeterToolStripMenuItem
            // 
            this.aDCMeterToolStripMenuItem.Name = "aDCMeterToolStripMenuItem";
            this.aDCMeterToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.aDCMeterToolStripMenuItem.Text = "ADC Meter";
            this.aDCMeterToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ADCMeter);
            // 
            // aDCGraphToolStripMenuItem
            // 
            this.aDCGraphToolStripMenuItem.Name = "aDCGraphToolStripMenuItem";
            this.aDCGraphToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.aDCGraphToolStripMenuItem.Text = "ADC Graph";
            this.aDCGraphToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ADCGraph);
            // 
            // miscToolStripMenuItem
            // 
            this.miscToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.speakerToneToolStripMenuItem,
            this.joystickToolStripMenuItem,
            this.soundboardToolStripMenuItem,
            this.mP3TriggerToolStripMenuItem,
            this.floorMapToolStripMenuItem,
            this.wiiPadToolStripMenuItem,
            this.myRobotsToolStripMenuItem});
            this.miscToolStripMenuItem.Name = "miscToolStripMenuItem";
            this.miscToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.miscToolStripMenuItem.Text = "Misc";
            // 
            // speakerToneToolStripMenuItem
            // 
            this.speakerToneToolStripMenuItem.Name = "speakerToneToolStripMenuItem";
            this.speakerToneToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.speakerToneToolStripMenuItem.Text = "Speaker Tone";
            this.speakerToneToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Tone);
            // 
            // joystickToolStripMenuItem
            // 
            this.joystickToolStripMenuItem.Name = "joystickToolStripMenuItem";
            this.joystickToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.joystickToolStripMenuItem.Text = "Joystick";
            this.joystickToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_Joystick);
            // 
            // soundboardToolStripMenuItem
            // 
            this.soundboardToolStripMenuItem.Name = "soundboardToolStripMenuItem";
            this.soundboardToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.soundboardToolStripMenuItem.Text = "Soundboard";
            this.soundboardToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_Soundboard);
            // 
            // mP3TriggerToolStripMenuItem
            // 
            this.mP3TriggerToolStripMenuItem.Name = "mP3TriggerToolStripMenuItem";
            this.mP3TriggerToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.mP3TriggerToolStripMenuItem.Text = "MP3 Trigger";
            this.mP3TriggerToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_MP3Trigger);
            // 
            // floorMapToolStripMenuItem
            // 
            this.floorMapToolStripMenuItem.Name = "floorMapToolStripMenuItem";
            this.floorMapToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.floorMapToolStripMenuItem.Text = "Floor Map";
            this.floorMapToolStripMenuItem.Click += new System.EventHandler(this.menuClick_FloorMap);
            // 
            // wiiPadToolStripMenuItem
            // 
            this.wiiPadToolStripMenuItem.Name = "wiiPadToolStripMenuItem";
            this.wiiPadToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.wiiPadToolStripMenuItem.Text = "Wii Remote";
            this.wiiPadToolStripMenuItem.Click += new System.EventHandler(this.menuClick_WiiRemote);
            // 
            // myRobotsToolStripMenuItem
            // 
            this.myRobotsToolStripMenuItem.Name = "myRobotsToolStripMenuItem";
            this.myRobotsToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.myRobotsToolStripMenuItem.Text = "My Robots";
            this.myRobotsToolStripMenuItem.Click += new System.EventHandler(this.menuClick_MyRobots);
            // 
            // pingToolStripMenuItem
            // 
            this.pingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pingDistanceToolStripMenuItem,
            this.pingRadarToolStripMenuItem,
            this.pingCollisionDetectionToolStripMenuItem});
            this.pingToolStripMenuItem.Name = "pingToolStripMenuItem";
            this.pingToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.pingToolStripMenuItem.Text = "Ping Distance";
            // 
            // pingDistanceToolStripMenuItem
            // 
            this.pingDistanceToolStripMenuItem.Name = "pingDistanceToolStripMenuItem";
            this.pingDistanceToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.pingDistanceToolStripMenuItem.Text = "Ping Distance";
            this.pingDistanceToolStripMenuItem.Click += new System.EventHandler(this.menuClick_PingDistance);
            // 
            // pingRadarToolStripMenuItem
            // 
            this.pingRadarToolStripMenuItem.Name = "pingRadarToolStripMenuItem";
            this.pingRadarToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.pingRadarToolStripMenuItem.Text = "Ping Radar";
            this.pingRadarToolStripMenuItem.Click += new System.EventHandler(this.menuClick_PingRadar);
            // 
            // pingCollisionDetectionToolStripMenuItem
            // 
            this.pingCollisionDetectionToolStripMenuItem.Name = "pingCollisionDetectionToolStripMenuItem";
            this.pingCollisionDetectionToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.pingCollisionDetectionToolStripMenuItem.Text = "Ping Collision Detection";
            this.pingCollisionDetectionToolStripMenuItem.Click += new System.EventHandler(this.menuClick_PingCollision);
            // 
            // sharpIRDistanceToolStripMenuItem
            // 
            this.sharpIRDistanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sharpIRRadarToolStripMenuItem,
            this.sharpIRCollisionDetectionToolStripMenuItem});
            this.sharpIRDistanceToolStripMenuItem.Name = "sharpIRDistanceToolStripMenuItem";
            this.sharpIRDistanceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.sharpIRDistanceToolStripMenuItem.Text = "Sharp IR Distance";
            // 
            // sharpIRRadarToolStripMenuItem
            // 
            this.sharpIRRadarToolStripMenuItem.Name = "sharpIRRadarToolStripMenuItem";
            this.sharpIRRadarToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.sharpIRRadarToolStripMenuItem.Text = "Sharp IR Radar";
            this.sharpIRRadarToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SharpRadar);
            // 
            // sharpIRCollisionDetectionToolStripMenuItem
            // 
            this.sharpIRCollisionDetectionToolStripMenuItem.Name = "sharpIRCollisionDetectionToolStripMenuItem";
            this.sharpIRCollisionDetectionToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.sharpIRCollisionDetectionToolStripMenuItem.Text = "Sharp IR Collision Detection";
            this.sharpIRCollisionDetectionToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SharpCollision);
            // 
            // hBridgeToolStripMenuItem
            // 
            this.hBridgeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bV4113ToolStripMenuItem,
            this.movementPanelToolStripMenuItem1});
            this.hBridgeToolStripMenuItem.Name = "hBridgeToolStripMenuItem";
            this.hBridgeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.hBridgeToolStripMenuItem.Text = "HBridge";
            // 
            // bV4113ToolStripMenuItem
            // 
            this.bV4113ToolStripMenuItem.Name = "bV4113ToolStripMenuItem";
            this.bV4113ToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.bV4113ToolStripMenuItem.Text = "BV4113 Movement Panel";
            this.bV4113ToolStripMenuItem.Click += new System.EventHandler(this.menuClick_BV4113);
            // 
            // movementPanelToolStripMenuItem1
            // 
            this.movementPanelToolStripMenuItem1.Name = "movementPanelToolStripMenuItem1";
            this.movementPanelToolStripMenuItem1.Size = new System.Drawing.Size(246, 22);
            this.movementPanelToolStripMenuItem1.Text = "4 Wire HBridge Movement Panel";
            this.movementPanelToolStripMenuItem1.Click += new System.EventHandler(this.menuClick_HBridgeMovementPanel);
            // 
            // cameraToolStripMenuItem1
            // 
            this.cameraToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cameraToolStripMenuItem2,
            this.cameraSnapshotToolStripMenuItem});
            this.cameraToolStripMenuItem1.Name = "cameraToolStripMenuItem1";
            this.cameraToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.cameraToolStripMenuItem1.Text = "Camera";
            // 
            // cameraToolStripMenuItem2
            // 
            this.cameraToolStripMenuItem2.Name = "cameraToolStripMenuItem2";
            this.cameraToolStripMenuItem2.Size = new System.Drawing.Size(167, 22);
            this.cameraToolStripMenuItem2.Text = "Camera Device";
            this.cameraToolStripMenuItem2.Click += new System.EventHandler(this.MenuClick_CameraDevice);
            // 
            // cameraSnapshotToolStripMenuItem
            // 
            this.cameraSnapshotToolStripMenuItem.Name = "cameraSnapshotToolStripMenuItem";
            this.cameraSnapshotToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.cameraSnapshotToolStripMenuItem.Text = "Camera Snapshot";
            this.cameraSnapshotToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_CameraSnapshot);
            // 
            // roombaToolStripMenuItem
            // 
            this.roombaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movementPanelToolStripMenuItem2,
            this.tonesToolStripMenuItem});
            this.roombaToolStripMenuItem.Name = "roombaToolStripMenuItem";
            this.roombaToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.roombaToolStripMenuItem.Text = "Roomba";
            // 
            // movementPanelToolStripMenuItem2
            // 
            this.movementPanelToolStripMenuItem2.Name = "movementPanelToolStripMenuItem2";
            this.movementPanelToolStripMenuItem2.Size = new System.Drawing.Size(164, 22);
            this.movementPanelToolStripMenuItem2.Text = "Movement Panel";
            this.movementPanelToolStripMenuItem2.Click += new System.EventHandler(this.menuClick_RoombaMovementPanel);
            // 
            // tonesToolStripMenuItem
            // 
            this.tonesToolStripMenuItem.Name = "tonesToolStripMenuItem";
            this.tonesToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.tonesToolStripMenuItem.Text = "Tones";
            this.tonesToolStripMenuItem.Click += new System.EventHandler(this.menuClick_RoombaTone);
            // 
            // voiceRecognitionToolStripMenuItem
            // 
            this.voiceRecognitionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.voiceRecognitionToolStripMenuItem1,
            this.speechSynthesisToolStripMenuItem,
            this.speechSynthesisSettingsToolStripMenuItem});
            this.voiceRecognitionToolStripMenuItem.Name = "voiceRecognitionToolStripMenuItem";
            this.voiceRecognitionToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.voiceRecognitionToolStripMenuItem.Text = "Speech";
            // 
            // voiceRecognitionToolStripMenuItem1
            // 
            this.voiceRecognitionToolStripMenuItem1.Name = "voiceRecognitionToolStripMenuItem1";
            this.voiceRecognitionToolStripMenuItem1.Size = new System.Drawing.Size(209, 22);
            this.voiceRecognitionToolStripMenuItem1.Text = "Speech Recognition";
            this.voiceRecognitionToolStripMenuItem1.Click += new System.EventHandler(this.menuClick_VoiceRecognition);
            // 
            // speechSynthesisToolStripMenuItem
            // 
            this.speechSynthesisToolStripMenuItem.Name = "speechSynthesisToolStripMenuItem";
            this.speechSynthesisToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.speechSynthesisToolStripMenuItem.Text = "Speech Synthesis";
            this.speechSynthesisToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_SpeechSynthesis);
            // 
            // speechSynthesisSettingsToolStripMenuItem
            // 
            this.speechSynthesisSettingsToolStripMenuItem.Name = "speechSynthesisSettingsToolStripMenuItem";
            this.speechSynthesisSettingsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.speechSynthesisSettingsToolStripMenuItem.Text = "Speech Synthesis Settings";
            this.speechSynthesisSettingsToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SpeechSettings);
            // 
            // i2CToolStripMenuItem
            // 
            this.i2CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blinkMToolStripMenuItem,
            this.sureDualAxisCompassDCSS50V100ToolStripMenuItem,
            this.bV4615RC5IRDecoderToolStripMenuItem,
            this.mMA7455AcceloremeterToolStripMenuItem});
            this.i2CToolStripMenuItem.Name = "i2CToolStripMenuItem";
            this.i2CToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.i2CToolStripMenuItem.Text = "I2C";
            // 
            // blinkMToolStripMenuItem
            // 
            this.blinkMToolStripMenuItem.Name = "blinkMToolStripMenuItem";
            this.blinkMToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.blinkMToolStripMenuItem.Text = "BlinkM";
            this.blinkMToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_BlinkM);
            // 
            // sureDualAxisCompassDCSS50V100ToolStripMenuItem
            // 
            this.sureDualAxisCompassDCSS50V100ToolStripMenuItem.Name = "sureDualAxisCompassDCSS50V100ToolStripMenuItem";
            this.sureDualAxisCompassDCSS50V100ToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.sureDualAxisCompassDCSS50V100ToolStripMenuItem.Text = "Sure Dual-Axis Compass (DC-SS50V100)";
            this.sureDualAxisCompassDCSS50V100ToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SureDualAxisCompass);
            // 
            // bV4615RC5IRDecoderToolStripMenuItem
            // 
            this.bV4615RC5IRDecoderToolStripMenuItem.Name = "bV4615RC5IRDecoderToolStripMenuItem";
            this.bV4615RC5IRDecoderToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.bV4615RC5IRDecoderToolStripMenuItem.Text = "BV4615 RC-5 IR Decoder";
            this.bV4615RC5IRDecoderToolStripMenuItem.Click += new System.EventHandler(this.menuClick_BV4615);
            // 
            // mMA7455AcceloremeterToolStripMenuItem
            // 
            this.mMA7455AcceloremeterToolStripMenuItem.Name = "mMA7455AcceloremeterToolStripMenuItem";
            this.mMA7455AcceloremeterToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.mMA7455AcceloremeterToolStripMenuItem.Text = "MMA7455 Accelerometer";
            this.mMA7455AcceloremeterToolStripMenuItem.Click += new System.EventHandler(this.menuClick_MMA7455_Accelerometer);
            // 
            // scriptingToolStripMenuItem
            // 
            this.scriptingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scriptToolStripMenuItem,
            this.movementScriptToolStripMenuItem,
            this.personalityGeneratorToolStripMenuItem,
            this.soundScriptToolStripMenuItem,
            this.soundMovementToolStripMenuItem,
            this.scriptConsoleToolStripMenuItem,
            this.recorderToolStripMenuItem,
            this.vBScriptToolStripMenuItem,
            this.cSCriptToolStripMenuItem});
            this.scriptingToolStripMenuItem.Name = "scriptingToolStripMenuItem";
            this.scriptingToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.scriptingToolStripMenuItem.Text = "Scripting";
            // 
            // scriptToolStripMenuItem
            // 
            this.scriptToolStripMenuItem.Name = "scriptToolStripMenuItem";
            this.scriptToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.scriptToolStripMenuItem.Text = "EZ Script";
            this.scriptToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Script);
            // 
            // movementScriptToolStripMenuItem
            // 
            this.movementScriptToolStripMenuItem.Name = "movementScriptToolStripMenuItem";
            this.movementScriptToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.movementScriptToolStripMenuItem.Text = "Movement Script";
            this.movementScriptToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_MovementScript);
            // 
            // personalityGeneratorToolStripMenuItem
            // 
            this.personalityGeneratorToolStripMenuItem.Name = "personalityGeneratorToolStripMenuItem";
            this.personalityGeneratorToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.personalityGeneratorToolStripMenuItem.Text = "Personality Generator";
            this.personalityGeneratorToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_PersonalityGenerator);
            // 
            // soundScriptToolStripMenuItem
            // 
            this.soundScriptToolStripMenuItem.Name = "soundScriptToolStripMenuItem";
            this.soundScriptToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.soundScriptToolStripMenuItem.Text = "Sound Script";
            this.soundScriptToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SoundScript);
            // 
            // soundMovementToolStripMenuItem
            // 
            this.soundMovementToolStripMenuItem.Name = "soundMovementToolStripMenuItem";
            this.soundMovementToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.soundMovementToolStripMenuItem.Text = "Sound Movement";
            this.soundMovementToolStripMenuItem.Click += new System.EventHandler(this.menuClick_SoundMovement);
            // 
            // scriptConsoleToolStripMenuItem
            // 
            this.scriptConsoleToolStripMenuItem.Name = "scriptConsoleToolStripMenuItem";
            this.scriptConsoleToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.scriptConsoleToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.scriptConsoleToolStripMenuItem.Text = "Script Console";
            this.scriptConsoleToolStripMenuItem.Click += new System.EventHandler(this.menuClick_ScriptConsole);
            // 
            // recorderToolStripMenuItem
            // 
            this.recorderToolStripMenuItem.Name = "recorderToolStripMenuItem";
            this.recorderToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.recorderToolStripMenuItem.Text = "Recorder";
            this.recorderToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Recorder);
            // 
            // vBScriptToolStripMenuItem
            // 
            this.vBScriptToolStripMenuItem.Name = "vBScriptToolStripMenuItem";
            this.vBScriptToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.vBScriptToolStripMenuItem.Text = "VB Script";
            this.vBScriptToolStripMenuItem.Click += new System.EventHandler(this.menuClick_VBScript);
            // 
            // cSCriptToolStripMenuItem
            // 
            this.cSCriptToolStripMenuItem.Name = "cSCriptToolStripMenuItem";
            this.cSCriptToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.cSCriptToolStripMenuItem.Text = "C# Script";
            this.cSCriptToolStripMenuItem.Click += new System.EventHandler(this.menuClick_CSharpScript);
            // 
            // brookstoneRoverToolStripMenuItem
            // 
            this.brookstoneRoverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movementPanelToolStripMenuItem4});
            this.brookstoneRoverToolStripMenuItem.Name = "brookstoneRoverToolStripMenuItem";
            this.brookstoneRoverToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.brookstoneRoverToolStripMenuItem.Text = "Brookstone Rover";
            // 
            // movementPanelToolStripMenuItem4
            // 
            this.movementPanelToolStripMenuItem4.Name = "movementPanelToolStripMenuItem4";
            this.movementPanelToolStripMenuItem4.Size = new System.Drawing.Size(164, 22);
            this.movementPanelToolStripMenuItem4.Text = "Movement Panel";
            this.movementPanelToolStripMenuItem4.Click += new System.EventHandler(this.menuClick_BrookstoneRoverMovementPanel);
            // 
            // touchControlsToolStripMenuItem
            // 
            this.touchControlsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fingerPadToolStripMenuItem1,
            this.fingerMovementToolStripMenuItem,
            this.touchMapToolStripMenuItem});
            this.touchControlsToolStripMenuItem.Name = "touchControlsToolStripMenuItem";
            this.touchControlsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.touchControlsToolStripMenuItem.Text = "Touch Tablet Controls";
            // 
            // fingerPadToolStripMenuItem1
            // 
            this.fingerPadToolStripMenuItem1.Name = "fingerPadToolStripMenuItem1";
            this.fingerPadToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.fingerPadToolStripMenuItem1.Text = "Servo Pad";
            this.fingerPadToolStripMenuItem1.Click += new System.EventHandler(this.menuClick_ServoPad);
            // 
            // fingerMovementToolStripMenuItem
            // 
            this.fingerMovementToolStripMenuItem.Name = "fingerMovementToolStripMenuItem";
            this.fingerMovementToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.fingerMovementToolStripMenuItem.Text = "Movement";
            this.fingerMovementToolStripMenuItem.Click += new System.EventHandler(this.menuClick_MovementPad);
            // 
            // touchMapToolStripMenuItem
            // 
            this.touchMapToolStripMenuItem.Name = "touchMapToolStripMenuItem";
            this.touchMapToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.touchMapToolStripMenuItem.Text = "Touch Map";
            this.touchMapToolStripMenuItem.Click += new System.EventHandler(this.menuClick_TouchMap);
            // 
            // augmentedRealityToolStripMenuItem
            // 
            this.augmentedRealityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vuzixToolStripMenuItem});
            this.augmentedRealityToolStripMenuItem.Name = "augmentedRealityToolStripMenuItem";
            this.augmentedRealityToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.augmentedRealityToolStripMenuItem.Text = "Augmented Reality";
            // 
            // vuzixToolStripMenuItem
            // 
            this.vuzixToolStripMenuItem.Name = "vuzixToolStripMenuItem";
            this.vuzixToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.vuzixToolStripMenuItem.Text = "Vuzix";
            this.vuzixToolStripMenuItem.Click += new System.EventHandler(this.menuClick_Vuzix);
            // 
            // aRDroneToolStripMenuItem
            // 
            this.aRDroneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movementPanelToolStripMenuItem3,
            this.collisionToolStripMenuItem});
            this.aRDroneToolStripMenuItem.Name = "aRDroneToolStripMenuItem";
            this.aRDroneToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.aRDroneToolStripMenuItem.Text = "AR Drone";
            // 
            // movementPanelToolStripMenuItem3
            // 
            this.movementPanelToolStripMenuItem3.Name = "movementPanelToolStripMenuItem3";
            this.movementPanelToolStripMenuItem3.Size = new System.Drawing.Size(164, 22);
            this.movementPanelToolStripMenuItem3.Text = "Movement Panel";
            this.movementPanelToolStripMenuItem3.Click += new System.EventHandler(this.menuClick_ARDroneMovementPanel);
            // 
            // collisionToolStripMenuItem
            // 
            this.collisionToolStripMenuItem.Name = "collisionToolStripMenuItem";
            this.collisionToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.collisionToolStripMenuItem.Text = "Collision";
            this.collisionToolStripMenuItem.Click += new System.EventHandler(this.collisionToolStripMenuItem_Click);
            // 
            // roboyToolStripMenuItem
            // 
            this.roboyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movementPanelToolStripMenuItem5});
            this.roboyToolStripMenuItem.Name = "roboyToolStripMenuItem";
            this.roboyToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.roboyToolStripMenuItem.Text = "Roboy";
            // 
            // movementPanelToolStripMenuItem5
            // 
            this.movementPanelToolStripMenuItem5.Name = "movementPanelToolStripMenuItem5";
            this.movementPanelToolStripMenuItem5.Size = new System.Drawing.Size(164, 22);
            this.movementPanelToolStripMenuItem5.Text = "Movement Panel";
            this.movementPanelToolStripMenuItem5.Click += new System.EventHandler(this.menuClick_RoboyMovementPanel);
            // 
            // windowsToolStripMenuItem
            // 
            this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.floatControlsToolStripMenuItem});
            this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
            this.windowsToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.windowsToolStripMenuItem.Text = "Windows";
            // 
            // floatControlsToolStripMenuItem
            // 
            this.floatControlsToolStripMenuItem.Name = "floatControlsToolStripMenuItem";
            this.floatControlsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.floatControlsToolStripMenuItem.Text = "Float Controls";
            this.floatControlsToolStripMenuItem.Click += new System.EventHandler(this.menuClick_FloatControls);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gettingStartedToolStripMenuItem,
            this.toolStripMenuItem3,
            this.onlineHelpToolStripMenuItem,
            this.didYouKnowToolStripMenuItem,
            this.communityForumAskQuestionsToolStripMenuItem,
            this.toolStripMenuItem4,
            this.checkForLatestVersionToolStripMenuItem1,
            this.toolStripMenuItem5,
            this.printScriptManualToolStripMenuItem,
            this.toolStripMenuItem6,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // gettingStartedToolStripMenuItem
            // 
            this.gettingStartedToolStripMenuItem.Name = "gettingStartedToolStripMenuItem";
            this.gettingStartedToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.gettingStartedToolStripMenuItem.Text = "Getting Started";
            this.gettingStartedToolStripMenuItem.Click += new System.EventHandler(this.menuClick_GettingStarted);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(259, 6);
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.onlineHelpToolStripMenuItem.Text = "Online Help";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.menuClick_OnlineHelp);
            // 
            // didYouKnowToolStripMenuItem
            // 
            this.didYouKnowToolStripMenuItem.Name = "didYouKnowToolStripMenuItem";
            this.didYouKnowToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.didYouKnowToolStripMenuItem.Text = "Did You Know?";
            this.didYouKnowToolStripMenuItem.Click += new System.EventHandler(this.menuClick_DidYouKnow);
            // 
            // communityForumAskQuestionsToolStripMenuItem
            // 
            this.communityForumAskQuestionsToolStripMenuItem.Name = "communityForumAskQuestionsToolStripMenuItem";
            this.communityForumAskQuestionsToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.communityForumAskQuestionsToolStripMenuItem.Text = "Community Forum - Ask Questions";
            this.communityForumAskQuestionsToolStripMenuItem.Click += new System.EventHandler(this.menuClick_CommunityForum);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(259, 6);
            // 
            // checkForLatestVersionToolStripMenuItem1
            // 
            this.checkForLatestVersionToolStripMenuItem1.Name = "checkForLatestVersionToolStripMenuItem1";
            this.checkForLatestVersionToolStripMenuItem1.Size = new System.Drawing.Size(262, 22);
            this.checkForLatestVersionToolStripMenuItem1.Text = "Check For Latest EZ-Builder Version";
            this.checkForLatestVersionToolStripMenuItem1.Click += new System.EventHandler(this.menuClick_checkForLatestVersion);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(259, 6);
            // 
            // printScriptManualToolStripMenuItem
            // 
            this.printScriptManualToolStripMenuItem.Name = "printScriptManualToolStripMenuItem";
            this.printScriptManualToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.printScriptManualToolStripMenuItem.Text = "Print Script Manual";
            this.printScriptManualToolStripMenuItem.Click += new System.EventHandler(this.menuClick_PrintScript);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(259, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.menuClick_About);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.BackgroundImage = global::EZ_Builder.Backgrounds.background11;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(569, 145);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "EZ-Builder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EZ_B.EZB[] _ezbList = new EZ_B.EZB[] { 
            new EZ_B.EZB("Board 0"), 
            new EZ_B.EZB("Board 1"),
            new EZ_B.EZB("Board 2"),
            new EZ_B.EZB("Board 3"),
            new EZ_B.EZB("Board 4") 
        };

        private string _filename = string.Empty;
        private string _wallPaperName = string.Empty;

        private int _ezCloudFileId = -1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem servoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalServoControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalServoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifiedServoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementPanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem digitalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readDigitalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDigitalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aDCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aDCVoltageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miscToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aDCMeterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aDCGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem panicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseStopAllServosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pingDistanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pingRadarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sharpIRDistanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sharpIRRadarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sharpIRCollisionDetectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pingCollisionDetectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eZBImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hBridgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementPanelToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem speakerToneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cameraToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem voiceRecognitionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voiceRecognitionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem roombaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementPanelToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tonesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joystickToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem i2CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blinkMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soundboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mP3TriggerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speechSynthesisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wallpaperToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cameraToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem cameraSnapshotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gettingStartedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scriptingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personalityGeneratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem floorMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multipleServosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soundServoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soundScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForLatestVersionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem soundMovementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scriptConsoleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printScriptManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem communityForumAskQuestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem setDesktopSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hTTPServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem benchmarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoReleaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sureDualAxisCompassDCSS50V100ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bV4615RC5IRDecoderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem examplesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem notepadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem didYouKnowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem floatControlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bV4113ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recorderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wiiPadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mMA7455AcceloremeterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speechSynthesisSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem connectionSummaryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relativeServosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tCPClientListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aRDroneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementPanelToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem brookstoneRoverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementPanelToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem touchControlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fingerPadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fingerMovementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vBScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem eZCloudToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveToCloudToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem pWMSliderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem touchMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSCriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem augmentedRealityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vuzixToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myRobotsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem roboyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movementPanelToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem autoPositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem servoSpeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collisionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableStartupSoundToolStripMenuItem;        
    }
}
