/*
 * Checks project-level behaviour of the main window: saving and reopening restores windows, notes
 * text and wallpaper; a new project closes windows and frees the boards; each built-in example
 * opens the windows it describes; floating controls and docking them back keep them; and several
 * small windows write their settings through. NewMain gives each test a shown main window with no
 * startup windows and an empty project. Menu handlers are called by name through reflection.
 * Registry settings changed by a test are restored by KeepingRegistry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class ProjectFileTests
    {
        static void SetField(object target, string field, object value)
        {
            // Only private instance fields are searched. A wrong name makes GetField return null,
            // and the SetValue call then throws.
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        static void Click(object target, string handler, object sender = null)
        {
            // The sender defaults to the target itself. Some handlers, such as WallPaper_Click and
            // loadSample_Click, are given a menu item instead.
            TestBoard.Call(target, handler, sender ?? target, EventArgs.Empty);
        }

        /// <summary>Runs the test and puts the setting back (a missing one as its default).</summary>
        static void KeepingRegistry(Constants.RegistryKeys key, string missing, Action test)
        {
            string before = Common.GetRegistryEntry(key, missing);
            try
            {
                test();
            }
            finally
            {
                Common.SetRegistryEntry(key, before);
            }
        }

        /// <summary>A shown main window (its windows are then open forms) without its startup windows.</summary>
        static FormMain NewMain()
        {
            FormMain main = new FormMain();
            // CreateDelegate builds a delegate for the same instance and method, and delegates
            // with the same target and method count as equal, so -= removes the handler that was
            // subscribed. The startup windows then never open.
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "FormMain_Load");
            main.Show();
            // No control window of an earlier test is left open.
            TestBoard.Call(main, "newProject");
            return main;
        }

        static string[] Types(FormMain main)
        {
            // Names are sorted so the comparison ignores window order. Every MDI child is cast to
            // FormMaster, so any other child form would throw here.
            return main.MdiChildren.Select(f => ((FormMaster)f).Configuration.FormType.ToString()).OrderBy(t => t).ToArray();
        }

        // The Notepad's text and the Board Image window come back as well.
        [Fact]
        public void SaveAndOpenBringTheSameWindowsAndWallpaperBack()
        {
            string file = Path.GetTempFileName();
            using (FormMain main = NewMain())
            {
                Click(main, "menuClick_Notes");
                Click(main, "setDesktopSizeToolStripMenuItem_Click");
                Click(main, "menuClick_BoardImage");
                FormNotes notes = main.MdiChildren.OfType<FormNotes>().Single();
                TestBoard.Field<TextBox>(notes, "tbNotes").Text = "servo D3 is the neck\r\nD4 is the arm";
                TestBoard.Call(main, "updateWallpaperList");
                ToolStripItemCollection papers = TestBoard.Field<ToolStripMenuItem>(main, "wallpaperToolStripMenuItem").DropDownItems;
                // The wallpaper menu is expected to hold 72 entries once built. "Circuit_1" must
                // be exactly one of them for Single to succeed.
                Assert.Equal(72, papers.Count);
                Click(main, "WallPaper_Click", papers.Cast<ToolStripItem>().Single(i => i.Text == "Circuit_1"));
                // Setting the file name directly lets save write to the temp file without a file
                // dialog.
                SetField(main, "_filename", file);
                TestBoard.Call(main, "save");
            }

            using (FormMain main = NewMain())
            {
                // GetMethod is given the parameter types so that the overload taking a file path
                // is chosen.
                typeof(FormMain).GetMethod("setupProject", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null).Invoke(main, new[] { file });

                Assert.Equal(new[] { "BoardImage", "DesktopSize", "Notes" }, Types(main));
                FormNotes notes = main.MdiChildren.OfType<FormNotes>().Single();
                Assert.Equal("servo D3 is the neck\r\nD4 is the arm", TestBoard.Field<TextBox>(notes, "tbNotes").Text);
                Assert.Equal("Circuit_1", TestBoard.Field<string>(main, "_wallPaperName"));
                // The reopened wallpaper is expected to be tiled, and the title ends in the opened
                // file's name.
                Assert.Equal(ImageLayout.Tile, main.BackgroundImageLayout);
                Assert.Equal("EZ-Builder - " + Path.GetFileName(file), main.Text);
            }
        }

        [Fact]
        public void NewClosesTheWindowsReleasesAndDisconnectsTheBoards()
        {
            using (FormMain main = NewMain())
            {
                EZB ezb = TestBoard.Field<EZB[]>(main, "_ezbList")[0];
                ezb.Connect("test-port");
                ezb.Servo.SetServoPosition(Servo.ServoPortEnum.D0, 50);
                Click(main, "menuClick_Notes");
                // A non-empty file name makes the check below show that newProject clears it.
                SetField(main, "_filename", "old.EZB");

                TestBoard.Call(main, "newProject");

                Assert.Empty(main.MdiChildren);
                Assert.Empty(TestBoard.Field<string>(main, "_filename"));
                Assert.True(ezb.Servo.IsServoReleased(Servo.ServoPortEnum.D0));
                Assert.False(ezb.IsConnected);
            }
        }

        [Fact]
        public void EachExampleOpensItsWindows()
        {
            ResourceManager examples = new ResourceManager("EZ_Builder.Examples", typeof(FormMain).Assembly);
            using (FormMain main = NewMain())
            {
                TestBoard.Call(main, "updateExamplesList");
                ToolStripItem[] items = TestBoard.Field<ToolStripMenuItem>(main, "examplesToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().ToArray();
                Assert.Equal(new[] { "Robot - Drive an HBridge", "Robot - Wave a Servo" }, items.Select(i => i.Text).ToArray());

                foreach (ToolStripItem item in items)
                {
                    // The menu text is turned into the resource name: "Robot - Wave a Servo"
                    // becomes "Robot___Wave_a_Servo", first with " - " replaced by "___" and then
                    // each space by "_".
                    string key = item.Text.Replace(" - ", "___").Replace(" ", "_");
                    // Read first: a broken example fails here, not in a message box.
                    Configuration c = ConfigurationTools.DeserializeConfiguration(Encoding.ASCII.GetString((byte[])examples.GetObject(key)));

                    Click(main, "loadSample_Click", item);

                    // The expected windows come from the example's own configuration list, not
                    // from a fixed list.
                    Assert.Equal(c.ConfigurationFormList.Select(cf => cf.FormType.ToString()).OrderBy(t => t).ToArray(), Types(main));
                    Assert.Equal("EZ-Builder - Example - " + key + ".ezb", main.Text);
                }
            }
        }

        [Fact]
        public void FloatControlsAndBackKeepEveryWindow()
        {
            KeepingRegistry(Constants.RegistryKeys.FloatControls, "0", () =>
            {
                    using (FormMain main = NewMain())
                {
                    Click(main, "menuClick_Notes");
                    Click(main, "menuClick_Recorder");
                    Click(main, "menuClick_DidYouKnow");
                    TestBoard.Field<TextBox>(main.MdiChildren.OfType<FormNotes>().Single(), "tbNotes").Text = "float me";

                    Click(main, "menuClick_FloatControls");
                    Assert.False(main.IsMdiContainer);
                    // Floating closes the Did You Know window instead of carrying it over, and it
                    // records the choice as "1" in the registry.
                    Assert.Empty(TestBoard.Open<FormDidYouKnow>());
                    Assert.Equal("1", Common.GetRegistryEntry(Constants.RegistryKeys.FloatControls, "0"));
                    FormNotes floating = TestBoard.Open<FormNotes>().Single();
                    Assert.Null(floating.MdiParent);
                    Assert.Equal("float me", TestBoard.Field<TextBox>(floating, "tbNotes").Text);

                    Click(main, "menuClick_FloatControls");
                    Assert.True(main.IsMdiContainer);
                    // Docking back brings the Notes and Recorder windows back as MDI children. Did
                    // You Know stays closed.
                    Assert.Equal(new[] { "Notes", "Recorder" }, Types(main));
                }
            });
        }

        [Fact]
        public void DesktopSizeSetsTheMainWindowAndKeepsTheSize()
        {
            using (FormMain main = NewMain())
            {
                FormDesktopSize f = new FormDesktopSize();
                // The window is attached to main before its Set button is used, so that button has
                // a main window to resize.
                f.MdiParent = main;
                f.Configuration = new ConfigurationForm { Width = 700, Height = 500 };

                Click(f, "btnSet_Click");
                Assert.Equal(new Size(700, 500), main.Size);

                TestBoard.Field<NumericUpDown>(f, "nudWidth").Value = 640;
                // Changing the numeric box writes straight into the window's configuration, with
                // no Set click.
                Assert.Equal(640, f.Configuration.Width);
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndPlaysTheStartupSoundOnlyWhenOn()
        {
            KeepingRegistry(Constants.RegistryKeys.StartupSound, "1", () =>
            {
                // Both settings are tried on fresh windows. A sound player is expected only for
                // "1", and the version label in both cases.
                foreach (string setting in new[] { "1", "0" })
                {
                    Common.SetRegistryEntry(Constants.RegistryKeys.StartupSound, setting);
                    using (FormIntro f = new FormIntro())
                    {
                        Click(f, "FormIntro_Load");
                        Assert.Equal(setting == "1", TestBoard.Field<SoundPlayer>(f, "_player") != null);
                        Assert.Contains(Application.ProductVersion, TestBoard.Field<Label>(f, "lblVersion").Text);
                    }
                }
            });
        }

        [Fact]
        public void DidYouKnowShowsTipsAndItsCheckBoxIsTheStartupSetting()
        {
            KeepingRegistry(Constants.RegistryKeys.ShowDidYouKnow, "1", () =>
            {
                Common.SetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1");
                using (FormDidYouKnow f = new FormDidYouKnow())
                {
                    Label tip = TestBoard.Field<Label>(f, "lblTip");
                    string first = tip.Text;
                    Click(f, "btnNext_Click");
                    // The next tip is expected to differ from the first. That needs at least two
                    // tips.
                    Assert.NotEqual(first, tip.Text);

                    CheckBox show = TestBoard.Field<CheckBox>(f, "cbShowAtStartup");
                    Assert.True(show.Checked);
                    // Unchecking writes "0" to the same registry setting that decides whether the
                    // window shows at startup.
                    show.Checked = false;
                    Assert.Equal("0", Common.GetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1"));
                }
            });
        }
    }
}
