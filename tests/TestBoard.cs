/*
 * Test helpers create connected boards, feed input to boards through a file, and reach window
 * members by reflection. The file path is put into the environment from the static constructor. It
 * therefore exists before any test calls Input or connects a board through this class.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EZ_B;

namespace EZ_Builder.Tests
{
    /// <summary>Shared test setup: the stand-in's input file, its output lines, and FormMain's private parts.</summary>
    public static class TestBoard
    {
        /// <summary>
        /// A GUID keeps separate test processes from writing the same input file.
        /// </summary>
        public static readonly string InputFile = Path.Combine(Path.GetTempPath(), "ezb-test-input-" + Guid.NewGuid() + ".txt");

        static TestBoard()
        {
            // Runs once before the first use of TestBoard, after InputFile's initializer. Boards
            // read their input from the file named by this variable.
            Environment.SetEnvironmentVariable(StandInInput.ENVIRONMENT_VARIABLE, InputFile);
        }

        /// <summary>Writes the stand-in's input file, one key=value a line.</summary>
        public static void Input(params string[] lines)
        {
            // Replaces the whole file, so keys from an earlier call are gone, not merged.
            File.WriteAllLines(InputFile, lines);
        }

        public static EZB Connected(string name = "Test")
        {
            EZB ezb = new EZB(name);
            // The board is connected before it is returned, so tests can send to it at once.
            ezb.Connect("test-port");
            return ezb;
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Finds public and non-public instance methods by name. A misspelled name fails with a
            // NullReferenceException, and an exception thrown inside the method arrives wrapped in
            // a TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string field)
        {
            // Looks up the field the same way as Call, then casts its value to T.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        public static T[] Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().ToArray();
        }

        public static void CloseAll()
        {
            // Copies the collection first, because closing a form removes it from OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
        }
    }
}
