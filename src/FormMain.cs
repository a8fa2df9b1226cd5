/*
 * Main window of the builder. It holds the array of five EZB boards that most control windows
 * receive, opens those control windows from the Add Control menu or from a saved Configuration,
 * and saves, loads and resets projects. Saving runs through save(), which gathers each open
 * control's ConfigurationForm along with the window size and wallpaper key. Loading runs back
 * through setupProject(), which restores the window and calls loadControls() to rebuild each
 * control by its FormType. Callers run newProject() before loading so boards are disconnected and
 * old controls closed. A registry setting decides whether controls are MDI children or top-level
 * windows, and switching modes closes and reloads every control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.UC;
using EZ_Builder.Config.v1;
using System.Text;
using System.Net;
using System.Globalization;
using System.Resources;
using System.Collections;

namespace EZ_Builder
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Only builds the designer layout. Folders, menus, window mode and the first controls are
        /// set up later in FormMain_Load.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }
        
        #region Form Events

        /// <summary>
        /// Startup sequence, run once when the form loads. The project folder is set first so both
        /// file dialogs open there. The window mode is chosen before any control exists, so each
        /// control gets the right MdiParent. newProject() runs before the Connection control is
        /// opened, and the intro window is shown early so it appears while the rest of setup runs.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The folder is an EZ-Builder subfolder of the user's Personal (Documents) folder,
                // and it is created when absent.
                string _homeDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EZ-Builder");

                if (!Directory.Exists(_homeDir))
                {
                    Directory.CreateDirectory(_homeDir);
                }

                openFileDialog1.InitialDirectory = _homeDir;
                saveFileDialog1.InitialDirectory = _homeDir;
            }
            catch
            {
                // A failure to create or assign the folder only shows a message. Startup continues
                // and the dialogs keep their default folder.
                MessageBox.Show("Can not create project folder");
            }
            
            // The title joins the application title with Application.ProductVersion. save() and
            // setupProject() later replace it with the application title and the project file
            // name.
            this.Text = Constants.APP_TITLE + " - By Jamie Doe (http://www.vendor.example) - Version " + Application.ProductVersion ;

            // A missing FloatControls value reads as "0", so docked MDI mode is the default.
            // menuClick_FloatControls writes this value.
            if (Common.GetRegistryEntry(Constants.RegistryKeys.FloatControls, "0") == "0")
            {
                setForMDI();
            }
            else
            {
                setForNoMDI();
            }

            // The handler ignores its sender and event arguments, so placeholders are passed.
            menuClick_About(new Object(), new EventArgs());
            // Pending window messages are processed so the intro window can draw before the
            // remaining setup runs on the UI thread.
            Application.DoEvents();

            // No board has been connected yet at this point, so this call mainly clears _filename
            // and closes any control windows.
            newProject();

            // Both menus are built from embedded resource sets, not from files on disk.
            updateWallpaperList();
            updateExamplesList();

            // Opens the Connection control for the empty project. The handler returns silently if
            // one already exists.
            menuClick_Connection(new Object(), new EventArgs());

            // Did You Know opens by default. Any stored value other than "1" suppresses it.
            if (Common.GetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1") == "1")
            {
                menuClick_DidYouKnow(new Object(), new EventArgs());
            }

            // The registry value sets the check mark here and each time the Utilities menu opens
            // (the Configuration window also changes it). The menu item mirrors the stored
            // setting, and a missing value counts as enabled.
            if (Common.GetRegistryEntry(Constants.RegistryKeys.StartupSound, "1") == "1")
            {
                enableStartupSoundToolStripMenuItem.Checked = true;
            }
            // The delegate is attached after the first check is set and uses the same default of
            // "1". Both reads therefore agree until the stored value changes.
            panicToolStripMenuItem.DropDownOpening += delegate { enableStartupSoundToolStripMenuItem.Checked = Common.GetRegistryEntry(Constants.RegistryKeys.StartupSound, "1") == "1"; };
        }

        /// <summary>
        /// Collects every open control window, docked or floating, by scanning
        /// Application.OpenForms. The test compares the immediate base type, so only classes that
        /// derive directly from FormMaster match, and FormMain itself is excluded. The result is an
        /// array copy, so callers can close forms while looping over it. Closing forms while
        /// enumerating Application.OpenForms directly would change that collection mid-loop and
        /// throw.
        /// </summary>
        private UC.FormMaster[] getMasterForms()
        {
            List<UC.FormMaster> formMasters = new List<UC.FormMaster>();

            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().BaseType == typeof(UC.FormMaster))
                {
                    formMasters.Add((UC.FormMaster)f);
                }
            }

            // The order of the array follows Application.OpenForms. GetFormConfigurations and
            // save() keep this order.
            return formMasters.ToArray();
        }

        /// <summary>
        /// Docked layout: a resizable, maximizable container that hosts the control windows as MDI
        /// children. This method changes only the main window and the menu check. Closing and
        /// reloading controls is left to the caller, as menuClick_FloatControls does.
        /// </summary>
        private void setForMDI()
        {
            floatControlsToolStripMenuItem.Checked = false;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            // IsMdiContainer must be true before any control is created, because every handler
            // chooses MdiParent from this property.
            this.IsMdiContainer = true;
            // The height is set while the window is not yet maximized. It then serves as the size
            // the window returns to when the user restores it.
            this.Height = 300;
            this.MaximizeBox = true;
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Floating layout: the main window shrinks to a fixed strip that holds only the menu, and
        /// control windows become separate top-level windows.
        /// </summary>
        private void setForNoMDI()
        {
            floatControlsToolStripMenuItem.Checked = true;
            this.WindowState = FormWindowState.Normal;
            // ClientSize is set from the menu strip's size so the client area fits the menu, which
            // is 24 pixels tall in the designer. The width is then overridden to 450.
            this.ClientSize = menuStrip1.Size;
            this.Width = 450;
            // The fixed border and the disabled maximize box stop the user from enlarging the
            // strip back into a workspace while controls float.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            // Turning off MDI is done after the child windows are closed. menuClick_FloatControls
            // closes the controls first, any other docked window (Did You Know) is closed here,
            // and at startup there are none.
            foreach (Form f in this.MdiChildren)
                f.Close();
            this.IsMdiContainer = false;           
        }

        /// <summary>
        /// Rebuilds the Examples submenu from every entry in the Examples resource set. Each
        /// resource key becomes a readable label, and the labels are sorted alphabetically. The
        /// submenu is cleared first, so a repeated call does not duplicate items. loadSample_Click
        /// reverses the same mapping to find the resource again.
        /// </summary>
        private void updateExamplesList()
        {
            examplesToolStripMenuItem.DropDownItems.Clear();

            // With createIfNotExists and tryParents both true, the current culture falls back to
            // the neutral resources when it has none of its own.
            ResourceSet resourceSet = Examples.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);

            IDictionaryEnumerator resourceEnumerator = resourceSet.GetEnumerator();

            List<string> samples = new List<string>();
            string sampleName;


            while (resourceEnumerator.MoveNext())
            {
                // Triple underscores become " - " before single underscores become spaces. In the
                // other order, a triple run would turn into three spaces. Example: key
                // Arm___Wave_Demo becomes the label "Arm - Wave Demo".
                sampleName = resourceEnumerator.Key.ToString().Replace("___", " - ").Replace("_", " ");
                samples.Add(sampleName);
            }

            // Sorting uses the converted labels, so the menu order can differ from the order of
            // the raw keys.
            samples.Sort();

            ToolStripMenuItem tsmi;

            foreach (string s in samples)
            {
                tsmi = new ToolStripMenuItem();
                tsmi.Text = s;
                // Every item shares one handler, which identifies the sample from the clicked
                // item's Text.
                tsmi.Click += new EventHandler(loadSample_Click);
                examplesToolStripMenuItem.DropDownItems.Add(tsmi);
            }
        }
        /// <summary>
        /// Loads an embedded example as a new project. The menu label is turned back into a
        /// resource key, that key is searched for in the Examples resource set, and the matching
        /// bytes are read as ASCII. The resulting Configuration goes to setupProject.
        /// </summary>
        private void loadSample_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            // Reverse of the label mapping. " - " is replaced before single spaces, so "Arm - Wave
            // Demo" becomes Arm___Wave_Demo rather than Arm_-_Wave_Demo.
            string sampleName = tsmi.Text.Replace(" - ", "___").Replace(" ", "_");

            // Guards against an item with empty text. The project is left as it is.
            if (sampleName == string.Empty)
            {
                return;
            }

            try
            {
                ResourceSet resourceSet = Examples.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);

                IDictionaryEnumerator resourceEnumerator = resourceSet.GetEnumerator();

                while (resourceEnumerator.MoveNext())
                {
                    if (sampleName == resourceEnumerator.Key.ToString())
                    {
                        // The current project is torn down only after a matching key is found. A
                        // label with no matching resource leaves the open project untouched.
                        newProject();

                        // The resource value is cast to a byte array and decoded as ASCII before
                        // deserializing. A failed cast or parse lands in the catch below.
                        Configuration c = ConfigurationTools.DeserializeConfiguration(ASCIIEncoding.ASCII.GetString((byte[])resourceEnumerator.Value));
                        // The made-up name "Example - <key>.ezb" becomes _filename and the title,
                        // so a later plain Save writes to that name without showing the dialog.
                        setupProject(c, "Example - " + sampleName + ".ezb");
                        // The loop stops at the first matching key. Later entries are not
                        // examined.
                        break;
                    }
                }
            }
            catch(Exception selectEx)
            {
                // The exception message is shown as is. By this point newProject may already have
                // closed the previous controls and disconnected the boards.
                MessageBox.Show("Error loading sample: " + selectEx.Message);
            }
        }
       
        /// <summary>
        /// Builds the Wallpaper submenu from the Backgrounds resource set, one item per resource
        /// key, sorted by name. Keys are shown unchanged, so WallPaper_Click can pass an item's
        /// text straight to changeWallpaper.
        /// </summary>
        private void updateWallpaperList()
        {
            wallpaperToolStripMenuItem.DropDownItems.Clear();

            ResourceSet resourceSet = Backgrounds.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);

            IDictionaryEnumerator wpEnumerator = resourceSet.GetEnumerator();

            List<string> backgrounds = new List<string>();


            while (wpEnumerator.MoveNext())
            {
                backgrounds.Add(wpEnumerator.Key.ToString());
            }

            backgrounds.Sort();

            ToolStripMenuItem tsmi;

            foreach (string background in backgrounds)
            {
                tsmi = new ToolStripMenuItem();
                tsmi.Text = background;
                tsmi.Click += new EventHandler(WallPaper_Click);
                wallpaperToolStripMenuItem.DropDownItems.Add(tsmi);
            }
        }

        /// <summary>
        /// Applies a background image by its resource key and records the key in _wallPaperName,
        /// which save() stores in the project. An empty name returns at once, so a project saved
        /// without a wallpaper keeps whatever background is showing. A name with no matching key
        /// changes nothing and keeps the previous _wallPaperName.
        /// </summary>
        private void changeWallpaper(string wallPaperName)
        {
            if (wallPaperName == string.Empty)
            {
                return;
            }

            try
            {
                ResourceSet resourceSet = Backgrounds.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);

                IDictionaryEnumerator wpEnumerator = resourceSet.GetEnumerator();

                while (wpEnumerator.MoveNext())
                {
                    if (wallPaperName == wpEnumerator.Key.ToString())
                    {
                        // Wallpapers chosen here are tiled, while the designer's starting
                        // background is stretched.
                        this.BackgroundImageLayout = ImageLayout.Tile;
                        this.BackgroundImage = (Bitmap)wpEnumerator.Value;
                        // The name is recorded only after the image is assigned, so a failed cast
                        // never records a name for an image that was not shown.
                        _wallPaperName = wallPaperName;
                        break;
                    }
                }
            }
            catch
            {
                // A failure while reading or casting the resource clears the recorded name. The
                // next save then stores no wallpaper, even if an earlier image is still showing.
                _wallPaperName = string.Empty;
            }
        }

        /// <summary>
        /// WallPaper_Click is attached only to items built by updateWallpaperList, whose Text is
        /// the resource key.
        /// </summary>
        private void WallPaper_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            changeWallpaper(tsmi.Text);
        }

        /// <summary>
        /// Close raises FormClosing, so Exit goes through the same confirmation, save prompt and
        /// board cleanup as closing the window directly.
        /// </summary>
        private void menuClick_Close(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Always asks for a path. Cancelling saves nothing and leaves _filename unchanged. A
        /// chosen path replaces _filename, so later plain saves go to it.
        /// </summary>
        private void menuClick_SaveAs(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _filename = saveFileDialog1.FileName;

            save();
        }

        /// <summary>
        /// Reuses _filename when it is set, and shows the dialog only for a project that has none,
        /// such as after New, after a cloud open or right after startup.
        /// </summary>
        private void menuClick_Save(object sender, EventArgs e)
        {
            if (_filename == string.Empty)
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                _filename = saveFileDialog1.FileName;
            }

            save();
        }

        /// <summary>
        /// Closes and then disposes every control window returned by getMasterForms. The loop runs
        /// over that array copy, not Application.OpenForms, so each Close can remove a form from
        /// the open-forms list without breaking the loop.
        /// </summary>
        private void closeControls()
        {
            foreach (Form f in getMasterForms())
            {
                f.Close();
                f.Dispose();
            }
        }

        /// <summary>
        /// Visits all five boards in _ezbList. Each connected board has its servos released before
        /// it disconnects, so no servo is left holding a position once the link drops. Boards that
        /// are not connected are skipped, and the EZB objects stay alive for later reconnection.
        /// </summary>
        private void disconnectAll()
        {
            foreach (EZB ezb in _ezbList)
            {
                if (ezb.IsConnected)
                {
                    ezb.Servo.ReleaseAllServos();
                    ezb.Disconnect();
                }
            }
        }

        /// <summary>
        /// Resets to an empty project: boards first, then control windows, then the file name. The
        /// loading paths (Open, examples, cloud open) call this before setupProject. New calls it
        /// and then reopens the Connection control.
        /// </summary>
        private void newProject()
        {
            disconnectAll();
            closeControls();
            _filename = string.Empty;
        }

        /// <summary>
        /// Gathers the ConfigurationForm of every control window and skips those whose FormType is
        /// NONE. The resulting array feeds save(), the cloud save, the project summary and the
        /// float-mode switch. Windows with a NONE type are therefore neither saved nor recreated by
        /// loadControls.
        /// </summary>
        private ConfigurationForm[] GetFormConfigurations()
        {
            List<ConfigurationForm> cfList = new List<ConfigurationForm>();

            ConfigurationForm cf;
            foreach (FormMaster f in getMasterForms())
            {
                cf = f.Configuration;

                if (cf.FormType != ConfigurationForm.FormTypeEnum.NONE)
                {
                    cfList.Add(cf);
                }
            }

            return cfList.ToArray();
        }

        /// <summary>
        /// Writes the current project to _filename, which callers must set first, as both Save
        /// handlers and FormClosing do. The Configuration holds the control list, outer window
        /// size, maximized state, wallpaper key and application version. setupProject reads the
        /// same fields back. The title then changes to show the saved file name.
        /// </summary>
        private void save()
        {
            Configuration c = new Configuration();
            c.ConfigurationFormList = GetFormConfigurations();
            // Width and Height are the outer window size. setupProject restores them only in
            // docked mode and only when the stored height is above 100.
            c.Width = this.Width;
            c.Height = this.Height;
            c.IsMaximized = this.WindowState == FormWindowState.Maximized;
            c.WallPaperName = _wallPaperName;
            c.EZVersion = Application.ProductVersion;

            ConfigurationTools.SaveConfiguration(c, _filename);

            this.Text = string.Format("{0} - {1}", Constants.APP_TITLE, Path.GetFileName(_filename));
        }

        /// <summary>
        /// Cancelling the dialog keeps the current project. Otherwise the old project is cleared
        /// before the chosen file is read and applied.
        /// </summary>
        private void menuClick_Load(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            newProject();
            setupProject(openFileDialog1.FileName);
        }

        /// <summary>
        /// Verifies to see if the type exists in the current controls list
        /// </summary>
        /// <param name="formTypes"></param>
        private bool doesFormTypeAlreadyExist(params Type[] formTypes)
        {
            // Matching uses exact runtime types, so a subclass of a listed type does not count. A
            // match with any one of the listed types returns true.
            foreach (Form f in getMasterForms())
            {
                foreach (Type t in formTypes)
                {
                    if (f.GetType() == t)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Closes, without disposing, every control window whose exact type appears in formTypes.
        /// Several types can be given in one call.
        /// </summary>
        private void closeFormByType(params Type[] formTypes)
        {
            foreach (Form form in getMasterForms())
            {
                foreach (Type t in formTypes)
                {
                    if (form.GetType() == t)
                    {
                        form.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Routes a window command to a control by its title. The requested name is lower-cased,
        /// stripped of double quotes and trimmed; the window title is lower-cased and trimmed. So
        /// "\"Camera\" " matches a window titled Camera. Only the first matching window receives
        /// the command. When none matches, a message box names the window and the command.
        /// </summary>
        public void SendFormCommand(string windowName, Constants.WindowControlCommands controlCommand)
        {
            foreach (FormMaster form in getMasterForms())
            {
                if (windowName.ToLower().Replace("\"", "").Trim() == form.Text.ToLower().Trim())
                {
                    form.SendCommand(controlCommand);
                    return;
                }
            }

            ///if this point is reached then no windows were found.
            MessageBox.Show(string.Format("Window named {0} does not exist. Can not send command {1}.", windowName, controlCommand));
        }

        /// <summary>
        /// Reads a project file and passes it on together with its path, which becomes _filename.
        /// </summary>
        private void setupProject(string filename)
        {
            Configuration c = ConfigurationTools.LoadConfigurationFile(filename);
            setupProject(c, filename);
        }

        /// <summary>
        /// Applies a loaded Configuration to the main window and rebuilds its controls. Window size
        /// and state are restored only in docked mode and only when the stored height is above 100.
        /// For example, a saved height of 80 leaves the current size alone, and in floating mode
        /// the menu strip is never resized. The wallpaper is applied before the controls load, and
        /// the file and cloud bookkeeping is reset last.
        /// </summary>
        private void setupProject(Configuration c, string filename)
        {
            if (this.IsMdiContainer && c.Height > 100)
            {
                this.Height = c.Height;
                this.Width = c.Width;

                if (c.IsMaximized)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }

            // An empty WallPaperName keeps whatever background is already showing.
            changeWallpaper(c.WallPaperName);

            // Controls are added to whatever is already open. Callers clear the old project with
            // newProject first.
            loadControls(c.ConfigurationFormList);

            // An empty filename, as passed by the cloud open, makes the next plain Save ask for a
            // path.
            _filename = filename;
            // Every loaded project starts with no cloud file id. The cloud open handler sets its
            // id after this call returns, so that order must stay.
            _ezCloudFileId = -1;
            // Path.GetFileName of an empty string is empty, which leaves a title ending in a dash.
            this.Text = string.Format("{0} - {1}", Constants.APP_TITLE, Path.GetFileName(filename));
        }

        /// <summary>
        /// Recreates one control window per ConfigurationForm and picks the window class from
        /// FormType. Every branch follows the same order: build the form with the shared board
        /// list, set MdiParent from the current mode, assign the stored configuration, then Show.
        /// The one-per-project checks from the menu handlers are not applied here, so a project
        /// restores exactly what it saved. A FormType with no branch, including NONE, is passed
        /// over without a message.
        /// </summary>
        private void loadControls(ConfigurationForm[] cfList)
        {
            //loop thru the items ...
            foreach(ConfigurationForm cf in cfList) 
            { 
                if(cf.FormType == ConfigurationForm.FormTypeEnum.Servo_Vertical) 
                { 
                    UC.FormServoVertical f = new UC.FormServoVertical(_ezbList); 
                    // A null MdiParent in floating mode makes the control a top-level window. In
                    // docked mode the control opens inside the main window.
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if(cf.FormType == ConfigurationForm.FormTypeEnum.Servo_Horizontal) 
                { 
                    UC.FormServoHorizontal f = new UC.FormServoHorizontal(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if(cf.FormType == ConfigurationForm.FormTypeEnum.Servo_Modified) 
                { 
                    UC.FormModifiedServo f = new UC.FormModifiedServo(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ModifiedServoMovementPanel) 
                { 
                    UC.FormModifiedServoMovementPanel f = new UC.FormModifiedServoMovementPanel(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Debug) 
                { 
                    UC.FormDebug f = new UC.FormDebug(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Connection) 
                { 
                    UC.FormConnection f = new UC.FormConnection(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SetDigital) 
                { 
                    UC.FormSetDigital f = new UC.FormSetDigital(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ReadDigital) 
                { 
                    UC.FormReadDigital f = new UC.FormReadDigital(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ReadADC) 
                { 
                    UC.FormADCRead f = new UC.FormADCRead(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SharpRadarScan) 
                { 
                    UC.FormSharpRadarScan f = new UC.FormSharpRadarScan(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Script) 
                { 
                    UC.FormScript f = new UC.FormScript(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ADCMeter) 
                { 
                    UC.FormADCMeter f = new UC.FormADCMeter(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ADCGraph) 
                { 
                    UC.FormADCGraph f = new UC.FormADCGraph(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null;  
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.CameraDevice) 
                { 
                    UC.FormCameraDevice f = new UC.FormCameraDevice(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.CameraSnapshot) 
                { 
                    UC.FormCameraSnapshot f = new UC.FormCameraSnapshot(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Ping) 
                { 
                    UC.FormPing f = new UC.FormPing(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.PingRadar) 
                { 
                    UC.FormPingRadarScan f = new UC.FormPingRadarScan(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SharpCollision) 
                { 
                    UC.FormSharpCollision f = new UC.FormSharpCollision(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.PingCollision) 
                { 
                    UC.FormPingCollision f = new UC.FormPingCollision(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Notes) 
                { 
                    UC.FormNotes f = new UC.FormNotes(_ezbList);  
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.BoardImage) 
                { 
                    // The board image and desktop size windows are built without the board list.
                    // Every other branch passes _ezbList.
                    UC.FormBoardImage f = new UC.FormBoardImage();  
                    f.MdiParent = (this.IsMdiContainer) ? this : null;  
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.HBridgeMovementPanel) 
                { 
                    UC.FormHBridgeMovementPanel f = new UC.FormHBridgeMovementPanel(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Tone) 
                { 
                    UC.FormTone f = new UC.FormTone(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.VoiceRecognition) 
                { 
                    UC.FormSpeechRecognition f = new UC.FormSpeechRecognition(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.RoombaMovementPanel) 
                { 
                    UC.FormRoombaMovementPanel f = new UC.FormRoombaMovementPanel(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.RoombaTone) 
                { 
                    UC.FormRoombaTone f = new UC.FormRoombaTone(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Joystick) 
                { 
                    UC.FormJoystick f = new UC.FormJoystick(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;  
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.BlinkM) 
                { 
                    UC.FormBlinkM f = new UC.FormBlinkM(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Soundboard) 
                { 
                    UC.FormSoundBoard f = new UC.FormSoundBoard(_ezbList);  
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.MP3Trigger) 
                { 
                    UC.FormMP3Trigger f = new UC.FormMP3Trigger(_ezbList);  
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SpeechSynthesis) 
                { 
                    UC.FormSpeechSynthesis f = new UC.FormSpeechSynthesis(_ezbList);  
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.PersonalityGenerator) 
                { 
                    UC.FormPersonalityGenerator f = new UC.FormPersonalityGenerator(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.MovementScript) 
                { 
                    UC.FormMovementScript f = new UC.FormMovementScript(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.HTTPServer) 
                { 
                    UC.FormHTTPServer f = new UC.FormHTTPServer(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.FloorMap) 
                { 
                    UC.FormFloorMap f = new UC.FormFloorMap(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SoundScript) 
                { 
                    UC.FormSoundScript f = new UC.FormSoundScript(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.MultipleServo) 
                { 
                    UC.FormServoMultiple f = new UC.FormServoMultiple(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SoundServo) 
                { 
                    UC.FormSoundServo f = new UC.FormSoundServo(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SoundMovement) 
                { 
                    UC.FormSoundMovement f = new UC.FormSoundMovement(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                } 
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ScriptConsole) 
                { 
                    UC.FormScriptConsole f = new UC.FormScriptConsole(_ezbList); 
                    f.MdiParent = (this.IsMdiContainer) ? this : null; 
                    f.Configuration = cf; 
                    f.Show(); 
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Benchmark)
                {
                    UC.FormBenchmark f = new UC.FormBenchmark(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.DesktopSize)
                {
                    UC.FormDesktopSize f = new UC.FormDesktopSize();
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ServoAutoRelease)
                {
                    UC.FormServoAutoRelease f = new UC.FormServoAutoRelease(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SureDualAxisCompass)
                {
                    UC.FormSureDualAxisCompass f = new UC.FormSureDualAxisCompass(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.BV4615)
                {
                    UC.FormBV4615 f = new UC.FormBV4615(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.BV4113)
                {
                    UC.FormBV4113MovementPanel f = new UC.FormBV4113MovementPanel(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.FingerPad)
                {
                    UC.FormServoPad f = new UC.FormServoPad(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Recorder)
                {
                    UC.FormRecorder f = new UC.FormRecorder(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.WiiRemote)
                {
                    UC.FormWiiRemote f = new UC.FormWiiRemote(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.MMA7455)
                {
                    UC.FormMMA7455 f = new UC.FormMMA7455(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.SpeechSettings)
                {
                    UC.FormSpeechSettings f = new UC.FormSpeechSettings(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.RelativeServo)
                {
                    UC.FormServoRelative f = new UC.FormServoRelative(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.TCPClients)
                {
                    UC.FormTCPClients f = new UC.FormTCPClients(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ARDroneMovementPanel)
                {
                    UC.FormDroneMovementPanel f = new UC.FormDroneMovementPanel(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.BrookstoneRoverMovementPanel)
                {
                    UC.FormBrookstoneRoverMovementPanel f = new UC.FormBrookstoneRoverMovementPanel(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.MovementPad)
                {
                    UC.FormMovementPad f = new UC.FormMovementPad(_ezbList);  
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.PWM)
                {
                    UC.FormPWM f = new UC.FormPWM(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.TouchMap)
                {
                    UC.FormTouchMap f = new UC.FormTouchMap(_ezbList);  
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.VBScript)
                {
                    UC.FormVBScript f = new UC.FormVBScript(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.CSharpScript)
                {
                    UC.FormCSharpScript f = new UC.FormCSharpScript(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.Vuzix)
                {
                    UC.FormVuzix f = new UC.FormVuzix(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.MyRobots)
                {
                    UC.FormMyRobots f = new UC.FormMyRobots(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.RoboyMovementPanel)
                {
                    UC.FormRoboyMovementPanel f = new UC.FormRoboyMovementPanel(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;                         
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.AutoPosition)
                {
                    UC.FormAutoPosition f = new UC.FormAutoPosition(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.ServoSpeed)
                {
                    UC.FormServoSpeed f = new UC.FormServoSpeed(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
                else if (cf.FormType == ConfigurationForm.FormTypeEnum.DroneCollision)
                {
                    UC.FormDroneCollision f = new UC.FormDroneCollision(_ezbList);
                    f.MdiParent = (this.IsMdiContainer) ? this : null;
                    f.Configuration = cf;
                    f.Show();
                }
            } 
        }
        #endregion

        /// <summary>
        /// Verifies to see if a movement panel already exists in the project.
        /// </summary>
        /// <returns></returns>
        private bool doesMovementPanelExist()
        {
            // Seven panel types share one limit: any one of them blocks adding another of any of
            // these kinds. The touch movement pad is not in this list and has its own separate
            // check.
            return doesFormTypeAlreadyExist(typeof(UC.FormHBridgeMovementPanel), 
                                            typeof(FormModifiedServoMovementPanel),
                                            typeof(FormRoombaMovementPanel),
                                            typeof(FormBV4113MovementPanel),
                                            typeof(FormDroneMovementPanel),
                                            typeof(FormBrookstoneRoverMovementPanel),
                                            typeof(FormRoboyMovementPanel));
        }

        /// <summary>
        /// Asks first, and any answer other than Yes keeps the project. After clearing, the
        /// Connection control is reopened and the title drops the file name.
        /// </summary>
        private void menuClick_New(object sender, EventArgs e)
        {
            if (MessageBox.Show("New Project?", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            newProject();

            menuClick_Connection(this, new EventArgs());

            this.Text = Constants.APP_TITLE;
        }

        /// <summary>
        /// Closing can stop at three points. Declining Exit, choosing Cancel at the save prompt, or
        /// cancelling the save dialog each set e.Cancel and keep the application open. The save
        /// prompt appears only when more than one control window is open, and answering No skips
        /// saving. After that, boards are disconnected and then disposed, in that order, so servos
        /// are released before each link is torn down.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("Exit EZ-Builder?", string.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            // One open control window, or none, is treated as nothing to save.
            if (getMasterForms().Length > 1)
            {
                DialogResult r = MessageBox.Show(string.Format("Save current project? \r\n{0}", _filename), _filename, MessageBoxButtons.YesNoCancel);

                if (r == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (r == DialogResult.Yes)
                {
                    // An unnamed project needs a path before save() can run, the same rule as in
                    // menuClick_Save.
                    if (_filename == string.Empty)
                    {
                        if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                        {
                            e.Cancel = true;
                            return;
                        }

                        _filename = saveFileDialog1.FileName;
                    }

                    save();
                }
            }

            disconnectAll();

            // Every board is disposed, connected or not. This runs only when no branch above
            // cancelled the close.
            foreach (EZB ezb in _ezbList)
            {
                ezb.Dispose();
            }
        }

        #region Menu Click Events
                
        /// <summary>
        /// Emergency release bound to F10. It releases every servo on each connected board but
        /// leaves the connections open, unlike disconnectAll.
        /// </summary>
        private void menuClick_StopServoes(object sender, EventArgs e)
        {
            foreach (EZB ezb in _ezbList)
            {
                if (ezb.IsConnected)
                {
                    ezb.Servo.ReleaseAllServos();
                }
            }
        }

        /// <summary>
        /// Pattern shared by the Add Control handlers. A fresh ConfigurationForm with a default
        /// title is assigned before the window is shown, Windows picks the start position, and
        /// MdiParent follows the current mode. This type has no per-project limit, so each click
        /// adds another window.
        /// </summary>
        private void menuClick_VerticalServo(object sender, EventArgs e)
        {
            UC.FormServoVertical f = new UC.FormServoVertical(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Vertical Servo";

            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            // MdiParent is chosen at each creation because Float Controls can change the mode at
            // runtime.
            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// Same pattern as the vertical servo handler, with no per-project limit.
        /// </summary>
        private void menuClick_HorizontalServo(object sender, EventArgs e)
        {
            UC.FormServoHorizontal f = new UC.FormServoHorizontal(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Horizontal Servo";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit, so repeated clicks add more windows.
        /// </summary>
        private void menuClick_ModifiedServo(object sender, EventArgs e)
        {
            UC.FormModifiedServo f = new UC.FormModifiedServo(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Modified Servo";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// Movement panels of every kind share one slot. doesMovementPanelExist is checked before
        /// anything is created, and the handler stops with a message.
        /// </summary>
        private void menuClick_ModifiedServoMovementPanel(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormModifiedServoMovementPanel f = new UC.FormModifiedServoMovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Servo Movement Panel";

            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns without a message when a Connection control already exists; startup and New also
        /// call this handler. Its configuration gets no title.
        /// </summary>
        private void menuClick_Connection(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormConnection)))
            {
                return;
            }

            UC.FormConnection f = new UC.FormConnection(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One Debug window per project, also reachable with F2. Its configuration gets no title.
        /// </summary>
        private void menuClick_Debug(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormDebug)))
            {
                MessageBox.Show("Only one debug control is allowed per project");
                return;
            }

            UC.FormDebug f = new FormDebug(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit. Each window gets the same default title.
        /// </summary>
        private void menuClick_SetDigital(object sender, EventArgs e)
        {
            UC.FormSetDigital f = new UC.FormSetDigital(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Set Digital";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// The default title keeps a literal {0} placeholder, as does the Read ADC title below.
        /// </summary>
        private void menuClick_ReadDigital(object sender, EventArgs e)
        {
            UC.FormReadDigital f = new UC.FormReadDigital(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Read Digital {0}";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit. The title is stored with the same {0} placeholder as Read Digital.
        /// </summary>
        private void menuClick_ReadADC(object sender, EventArgs e)
        {
            UC.FormADCRead f = new UC.FormADCRead(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Read ADC {0}";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// Script windows have no per-project limit, so several can be added to one project.
        /// </summary>
        private void menuClick_Script(object sender, EventArgs e)
        {
            UC.FormScript f = new UC.FormScript(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Script";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_ADCMeter(object sender, EventArgs e)
        {
            UC.FormADCMeter f = new UC.FormADCMeter(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "ADC Meter";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_ADCGraph(object sender, EventArgs e)
        {
            UC.FormADCGraph f = new UC.FormADCGraph(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "ADC Graph";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit. Each new window gets the title Ping.
        /// </summary>
        private void menuClick_PingDistance(object sender, EventArgs e)
        {
            UC.FormPing f = new UC.FormPing(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Ping";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_PingRadar(object sender, EventArgs e)
        {
            UC.FormPingRadarScan f = new UC.FormPingRadarScan(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Radar Scan";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_SharpRadar(object sender, EventArgs e)
        {
            UC.FormSharpRadarScan f = new UC.FormSharpRadarScan(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Sharp IR Radar";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_SharpCollision(object sender, EventArgs e)
        {
            UC.FormSharpCollision f = new UC.FormSharpCollision(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Sharp Collision";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_PingCollision(object sender, EventArgs e)
        {
            UC.FormPingCollision f = new UC.FormPingCollision(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Ping Collision";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One Notepad per project, checked by exact type, with a message when blocked.
        /// </summary>
        private void menuClick_Notes(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormNotes)))
            {
                MessageBox.Show("Only one Notepad control is allowed per project");
                return;
            }

            UC.FormNotes f = new UC.FormNotes(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Notepad";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// The board image window is built without the board list and is limited to one per
        /// project.
        /// </summary>
        private void menuClick_BoardImage(object sender, EventArgs e)
        {

            if (doesFormTypeAlreadyExist(typeof(UC.FormBoardImage)))
            {
                MessageBox.Show("Only one Board Image is allowed per project");
                return;
            }

            UC.FormBoardImage f = new UC.FormBoardImage();

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "EZ-B Image";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// Shares the single movement panel slot with the other drive panels.
        /// </summary>
        private void menuClick_HBridgeMovementPanel(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormHBridgeMovementPanel f = new UC.FormHBridgeMovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "HBridge Movement";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_Tone(object sender, EventArgs e)
        {
            UC.FormTone f = new UC.FormTone(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Speaker Tone";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// One speech recognition control per project, with a message when blocked.
        /// </summary>
        private void menuClick_VoiceRecognition(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormSpeechRecognition)))
            {
                MessageBox.Show("Only one Speech Recognition control is allowed per project");
                return;
            }

            UC.FormSpeechRecognition f = new UC.FormSpeechRecognition(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Speech Recognition";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Shares the single movement panel slot.
        /// </summary>
        private void menuClick_RoombaMovementPanel(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormRoombaMovementPanel f = new UC.FormRoombaMovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Roomba Movement";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One tone control of this type per project.
        /// </summary>
        private void menuClick_RoombaTone(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormRoombaTone)))
            {
                MessageBox.Show("Only one Roomba Tone control is allowed per project");
                return;
            }

            UC.FormRoombaTone f = new UC.FormRoombaTone(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Roomba Tones";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// Opens a summary built from the configurations of all open controls at the moment of the
        /// click. The window gets no ConfigurationForm of its own and is limited to one.
        /// </summary>
        private void MenuClick_ConnectionSummary(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormBoardSummary)))
            {
                MessageBox.Show("Only one board summary control is allowed per project");
                return;
            }

            UC.FormBoardSummary f = new UC.FormBoardSummary(_ezbList);
            f.StartPosition = FormStartPosition.WindowsDefaultLocation;
            // The configuration list is taken before this window is shown, so the summary never
            // includes itself.
            f.LoadConfiguration(this.GetFormConfigurations());
            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One joystick control per project.
        /// </summary>
        private void MenuClick_Joystick(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormJoystick)))
            {
                MessageBox.Show("Only one Joystick control is allowed per project");
                return;
            }

            UC.FormJoystick f = new UC.FormJoystick(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Joystick";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void MenuClick_BlinkM(object sender, EventArgs e)
        {
            UC.FormBlinkM f = new UC.FormBlinkM(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "BlinkM";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One soundboard per project.
        /// </summary>
        private void MenuClick_Soundboard(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormSoundBoard)))
            {
                MessageBox.Show("Only one Soundboard control is allowed per project");
                return;
            }

            UC.FormSoundBoard f = new UC.FormSoundBoard(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Soundboard";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void MenuClick_MP3Trigger(object sender, EventArgs e)
        {
            FormMP3Trigger f = new FormMP3Trigger(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "MP3 Trigger";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void MenuClick_SpeechSynthesis(object sender, EventArgs e)
        {
            UC.FormSpeechSynthesis f = new UC.FormSpeechSynthesis(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Speech Synthesis";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void MenuClick_PersonalityGenerator(object sender, EventArgs e)
        {
            FormPersonalityGenerator f = new FormPersonalityGenerator(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Personality Generator";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One movement script control per project.
        /// </summary>
        private void MenuClick_MovementScript(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormMovementScript)))
            {
                MessageBox.Show("Only one Movement Script control is allowed per project");
                return;
            }

            FormMovementScript f = new FormMovementScript(_ezbList);


            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Movement Script";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One camera device control per project.
        /// </summary>
        private void MenuClick_CameraDevice(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormCameraDevice)))
            {
                MessageBox.Show("Only one camera device control is allowed per project");
                return;
            }

            UC.FormCameraDevice f = new UC.FormCameraDevice(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Camera";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One snapshot control per project. It is the only handler here that sets Paused in the
        /// new configuration, so the control starts with Paused already true.
        /// </summary>
        private void MenuClick_CameraSnapshot(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormCameraSnapshot)))
            {
                MessageBox.Show("Only one camera snapshot control is allowed per project");
                return;
            }

            UC.FormCameraSnapshot f = new UC.FormCameraSnapshot(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Camera Snapshot";
            cf.Paused = true;
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Fetches a plain-text version string over HTTP and compares it with
        /// Application.ProductVersion by exact string equality. Any difference, including trailing
        /// whitespace in the response, takes the new-version branch. Answering Yes opens the
        /// download page through Help.ShowHelp. Any exception from the request or the read shows a
        /// single generic error message.
        /// </summary>
        private void menuClick_checkForLatestVersion(object sender, EventArgs e)
        {
            try
            {
                WebRequest req = WebRequest.Create("http://www.vendor.example/EZ-Builder/version.txt");
                string ezbVersion;
                // The using blocks close the response and the reader even when reading throws.
                using (WebResponse response = req.GetResponse())
                using (StreamReader sreader = new StreamReader(response.GetResponseStream()))
                    ezbVersion = sreader.ReadToEnd();

                if (Application.ProductVersion != ezbVersion)
                {
                    DialogResult d = MessageBox.Show(string.Format("There is a new version available ({0}) for download.\r\nWould you like to visit the website?", ezbVersion), "Download?", MessageBoxButtons.YesNo);

                    if (d == DialogResult.Yes)
                    {
                        System.Windows.Forms.Help.ShowHelp(this, "http://www.vendor.example/EZ-Builder");
                    }
                }
                else
                {
                    MessageBox.Show("You have the latest version of EZ-Builder");
                }

                
            }
            catch
            {
                MessageBox.Show("There was an error obtaining version information from the server. Check your internet connection, or visit www.vendor.example");
            }
        }

        /// <summary>
        /// Help.ShowHelp is given a web address rather than a help file.
        /// </summary>
        private void menuClick_OnlineHelp(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, "http://www.vendor.example/EZ-Builder/Help.aspx");
        }

        /// <summary>
        /// Same as Online Help, with a different web address.
        /// </summary>
        private void menuClick_GettingStarted(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, "http://www.vendor.example/Tutorials");
        }

        /// <summary>
        /// One HTTP server control per project, with a message when blocked.
        /// </summary>
        private void menuClick_HTTPServer(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormHTTPServer)))
            {
                MessageBox.Show("Only one HTTP Server control is allowed per project");
                return;
            }

            UC.FormHTTPServer f = new UC.FormHTTPServer(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "HTTP Server";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One floor map per project.
        /// </summary>
        private void menuClick_FloorMap(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormFloorMap)))
            {
                MessageBox.Show("Only one Floor Map control is allowed per project");
                return;
            }

            UC.FormFloorMap f = new UC.FormFloorMap(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Floor Map";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit. The default title ends with a trailing space.
        /// </summary>
        private void menuClick_MultipleServo(object sender, EventArgs e)
        {
            UC.FormServoMultiple f = new UC.FormServoMultiple(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Multiple Servo ";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_SoundServo(object sender, EventArgs e)
        {
            UC.FormSoundServo f = new UC.FormSoundServo(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Sound Servo";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_SoundScript(object sender, EventArgs e)
        {
            UC.FormSoundScript f = new UC.FormSoundScript(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Sound Script";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One sound movement control per project.
        /// </summary>
        private void menuClick_SoundMovement(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormSoundMovement)))
            {
                MessageBox.Show("Only one Sound Movement control is allowed per project");
                return;
            }

            UC.FormSoundMovement f = new UC.FormSoundMovement(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Sound Movement";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One script console per project, also reachable with F3.
        /// </summary>
        private void menuClick_ScriptConsole(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormScriptConsole)))
            {
                MessageBox.Show("Only one Script Console control is allowed per project");
                return;
            }

            UC.FormScriptConsole f = new UC.FormScriptConsole(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Script Console";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// The manual window gets no ConfigurationForm and no board list, and has no per-project
        /// limit.
        /// </summary>
        private void menuClick_PrintScript(object sender, EventArgs e)
        {
            UC.FormPrintManual f = new UC.FormPrintManual();            

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One benchmark control per project.
        /// </summary>
        private void menuClick_Benchmark(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormBenchmark)))
            {
                MessageBox.Show("Only one Benchmark control is allowed per project");
                return;
            }

            UC.FormBenchmark f = new UC.FormBenchmark(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Benchmark";
            f.Configuration = cf;

            f.StartPosition = FormStartPosition.WindowsDefaultLocation;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Opens the forum address through Help.ShowHelp.
        /// </summary>
        private void menuClick_CommunityForum(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, "http://www.vendor.example/Community/Forum");
        }

        /// <summary>
        /// Returns silently when a desktop size window exists. StartPosition is not set here, so
        /// the window uses its own default. Like the board image window, it takes no board list.
        /// </summary>
        private void setDesktopSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormDesktopSize)))
            {
                return;
            }

            UC.FormDesktopSize f = new FormDesktopSize();

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Desktop Size";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit. StartPosition is left at the form's default.
        /// </summary>
        private void menuClick_AutoRelease(object sender, EventArgs e)
        {
            UC.FormServoAutoRelease f = new UC.FormServoAutoRelease(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Auto Release";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns silently, without a message, when a compass control exists.
        /// </summary>
        private void menuClick_SureDualAxisCompass(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormSureDualAxisCompass)))
            {
                return;
            }

            UC.FormSureDualAxisCompass f = new UC.FormSureDualAxisCompass(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Compass";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns silently when a control of this type exists.
        /// </summary>
        private void menuClick_BV4615(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormBV4615)))
            {
                return;
            }

            UC.FormBV4615 f = new UC.FormBV4615(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "BV4615";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// The intro window is never an MDI child and opens centered on the screen. Show does not
        /// block, so startup continues while it is open.
        /// </summary>
        private void menuClick_About(object sender, EventArgs e)
        {
            FormIntro f = new FormIntro();            
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Show();
        }

        /// <summary>
        /// Docked inside the main window in MDI mode. setForNoMDI closes it when controls switch to
        /// floating.
        /// </summary>
        private void menuClick_DidYouKnow(object sender, EventArgs e)
        {
            FormDidYouKnow f = new FormDidYouKnow();
            f.MdiParent = (this.IsMdiContainer) ? this : null;
            f.Show();
        }

        /// <summary>
        /// Switches between docked and floating controls without losing them. The check mark is
        /// flipped first so the branch reads the new state. Configurations are captured before
        /// closeControls destroys the windows, and the choice is written to the registry for the
        /// next start. The main window then changes mode, and the captured list is reloaded so
        /// every control reopens under its new parent. Moving GetFormConfigurations after
        /// closeControls would reload an empty project.
        /// </summary>
        private void menuClick_FloatControls(object sender, EventArgs e)
        {
            floatControlsToolStripMenuItem.Checked = !floatControlsToolStripMenuItem.Checked;

            ConfigurationForm[] cfList = GetFormConfigurations();

            closeControls();

            if (floatControlsToolStripMenuItem.Checked)
            {
                // setForNoMDI sets the check mark again to the same value, so menu and registry
                // stay consistent.
                Common.SetRegistryEntry(Constants.RegistryKeys.FloatControls, "1");

                setForNoMDI();
            }
            else
            {
                Common.SetRegistryEntry(Constants.RegistryKeys.FloatControls, "0");

                setForMDI();
            }

            loadControls(cfList);
        }

        /// <summary>
        /// Shares the single movement panel slot.
        /// </summary>
        private void menuClick_BV4113(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormBV4113MovementPanel f = new UC.FormBV4113MovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "BV4113";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_Recorder(object sender, EventArgs e)
        {
            UC.FormRecorder f = new UC.FormRecorder(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Recorder";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_WiiRemote(object sender, EventArgs e)
        {

            UC.FormWiiRemote f = new UC.FormWiiRemote(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Wii Remote";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns silently when an accelerometer control exists.
        /// </summary>
        private void menuClick_MMA7455_Accelerometer(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormMMA7455)))
            {
                return;
            }

            UC.FormMMA7455 f = new UC.FormMMA7455(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "MMA7455";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns silently when a speech settings control exists.
        /// </summary>
        private void menuClick_SpeechSettings(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormSpeechSettings)))
            {
                return;
            }

            UC.FormSpeechSettings f = new UC.FormSpeechSettings(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Speech Settings";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns silently when a configuration window exists.
        /// </summary>
        private void menuClick_Configuration(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(UC.FormConfiguration)))
            {
                return;
            }

            UC.FormConfiguration f = new UC.FormConfiguration(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Configuration";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_RelativeServos(object sender, EventArgs e)
        {
            UC.FormServoRelative f = new UC.FormServoRelative(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Relative Servo";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Returns silently when a TCP client list exists.
        /// </summary>
        private void menuClick_TCPClientList(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormTCPClients)))
            {
                return;
            }

            UC.FormTCPClients f = new UC.FormTCPClients(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "TCP Clients";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();

        }

        /// <summary>
        /// Shares the single movement panel slot.
        /// </summary>
        private void menuClick_ARDroneMovementPanel(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormDroneMovementPanel f = new UC.FormDroneMovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "AR Drone";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Shares the single movement panel slot.
        /// </summary>
        private void menuClick_BrookstoneRoverMovementPanel(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormBrookstoneRoverMovementPanel f = new UC.FormBrookstoneRoverMovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Brookstone Rover";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_ServoPad(object sender, EventArgs e)
        {
            UC.FormServoPad f = new UC.FormServoPad(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Servo Pad";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// The touch movement pad has its own one-per-project check, separate from the movement
        /// panel slot.
        /// </summary>
        private void menuClick_MovementPad(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormMovementPad)))
            {
                MessageBox.Show("Only one touch movement panel control is allowed per project");
                return;
            }

            UC.FormMovementPad f = new UC.FormMovementPad(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Movement Pad";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_VBScript(object sender, EventArgs e)
        {
            UC.FormVBScript f = new UC.FormVBScript(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "VB Script";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Opens a project from the cloud dialog, and only an OK result replaces the current
        /// project. newProject clears it, and the returned content is deserialized and applied with
        /// an empty filename, so the next plain Save asks for a local path. The file id is stored
        /// last because setupProject resets it to -1.
        /// </summary>
        private void menuClick_EZCloud_Open(object sender, EventArgs e)
        {
            EZCloud.FormEZCloudOpen f = new EZ_Builder.EZCloud.FormEZCloudOpen();
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog();

            if (f.DialogResult == DialogResult.OK)
            {
                newProject();

                Configuration c = ConfigurationTools.DeserializeConfiguration(f.GetContent);

                setupProject(c, string.Empty);

                _ezCloudFileId = f.GetFileId;
            }
        }

        /// <summary>
        /// Builds the same Configuration as save(), but serializes it to an XML string for the
        /// cloud dialog instead of writing a file. The dialog also receives _filename and
        /// _ezCloudFileId, which is -1 for a project not opened from the cloud. This handler
        /// changes neither field nor the window title.
        /// </summary>
        private void menuClick_EZCloud_Save(object sender, EventArgs e)
        {
            Configuration c = new Configuration();
            c.ConfigurationFormList = GetFormConfigurations();
            c.Width = this.Width;
            c.Height = this.Height;
            c.IsMaximized = this.WindowState == FormWindowState.Maximized;
            c.WallPaperName = _wallPaperName;
            c.EZVersion = Application.ProductVersion;

            string content = ConfigurationTools.GetConfigurationXML(c);

            EZCloud.FormEZCloudSave f = new EZ_Builder.EZCloud.FormEZCloudSave(_filename, content, _ezCloudFileId);
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog();
        }

        /// <summary>
        /// Modal settings dialog, centered on the main window.
        /// </summary>
        private void menuClick_EZCloud_Settings(object sender, EventArgs e)
        {
            EZCloud.FormEZCloudSettings f = new EZ_Builder.EZCloud.FormEZCloudSettings();
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_PWMSlider(object sender, EventArgs e)
        {
            UC.FormPWM f = new UC.FormPWM(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "PWM";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_TouchMap(object sender, EventArgs e)
        {
            UC.FormTouchMap f = new UC.FormTouchMap(_ezbList);
            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Touch Map";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_CSharpScript(object sender, EventArgs e)
        {
            UC.FormCSharpScript f = new UC.FormCSharpScript(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "C# Script";
            f.Configuration = cf;


            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }        

        /// <summary>
        /// One control of this type per project, with a message when blocked.
        /// </summary>
        private void menuClick_Vuzix(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormVuzix)))
            {
                MessageBox.Show("Only one Vuzix control is allowed per project");
                return;
            }

            UC.FormVuzix f = new UC.FormVuzix(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Vuzix";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// One control of this type per project.
        /// </summary>
        private void menuClick_MyRobots(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormMyRobots)))
            {
                MessageBox.Show("Only one My Robots control is allowed per project");
                return;
            }

            UC.FormMyRobots f = new UC.FormMyRobots(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "My Robots";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Shares the single movement panel slot.
        /// </summary>
        private void menuClick_RoboyMovementPanel(object sender, EventArgs e)
        {
            if (doesMovementPanelExist())
            {
                MessageBox.Show("Only one Movement Panel control is allowed per project");
                return;
            }

            UC.FormRoboyMovementPanel f = new UC.FormRoboyMovementPanel(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Roboy";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_AutoPosition(object sender, EventArgs e)
        {
            UC.FormAutoPosition f = new UC.FormAutoPosition(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Auto Position";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// No per-project limit.
        /// </summary>
        private void menuClick_ServoSpeed(object sender, EventArgs e)
        {
            UC.FormServoSpeed f = new UC.FormServoSpeed(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Servo Speed";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }        

        /// <summary>
        /// One collision control of this type per project. Unlike the drone movement panel, it does
        /// not use the movement panel slot.
        /// </summary>
        private void collisionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (doesFormTypeAlreadyExist(typeof(FormDroneCollision)))
            {
                MessageBox.Show("Only one Drone Collision control is allowed per project");
                return;
            }

            UC.FormDroneCollision f = new UC.FormDroneCollision(_ezbList);

            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Collision";
            f.Configuration = cf;

            f.MdiParent = (this.IsMdiContainer) ? this : null;

            f.Show();
        }

        /// <summary>
        /// Toggles the stored setting and the check mark together: "0" turns it off and "1" turns
        /// it on. The DropDownOpening handler set in FormMain_Load reads the same value back.
        /// </summary>
        private void enableStartupSoundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (enableStartupSoundToolStripMenuItem.Checked)
            {
                Common.SetRegistryEntry(Constants.RegistryKeys.StartupSound, "0");
                enableStartupSoundToolStripMenuItem.Checked = false;
            }
            else
            {
                Common.SetRegistryEntry(Constants.RegistryKeys.StartupSound, "1");
                enableStartupSoundToolStripMenuItem.Checked = true;
            }           
        }

        #endregion       
    }
}
