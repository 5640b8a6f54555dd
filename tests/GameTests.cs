/*
 * Drives the real MainForm through its own controls from xUnit tests. Start shows a form, Press
 * clicks buttons found by name, and Drag raises the protected mouse handlers of panel1 by
 * reflection, so the drawing code runs without a real mouse. Pixel then reads the panel's
 * background bitmap at x 20, the middle of each drag from x 10 to 30. The tests check the window
 * colour, the title text and the files the game leaves in the temporary folder, including a try
 * count that grows by one per button press and carries across starts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Forms made on two threads at once crash libgdiplus under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Prototype2.Tests
{
    /// <summary>
    /// Plays the real MainForm with its own buttons and panel. Each test runs in a fresh temporary
    /// folder, since the game reads and writes its files in the current folder.
    /// </summary>
    public class GameTests : IDisposable
    {
        /// <summary>
        /// Saved before the constructor moves into the temporary folder, so Dispose can restore it
        /// before deleting that folder.
        /// </summary>
        private readonly string oldFolder = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name, so each test starts in an empty folder and sees no files from another
        /// test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public GameTests()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(oldFolder);
            // Recursive, so it also removes every file the game wrote during the test.
            Directory.Delete(folder, true);
        }

        private static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Each name gets a Button suffix and is searched anywhere in the control tree, so "set"
        /// clicks setButton; an unknown name throws on the empty result.
        /// </summary>
        private static void Press(MainForm form, params string[] buttons)
        {
            foreach (string name in buttons)
            {
                ((Button)form.Controls.Find(name + "Button", true)[0]).PerformClick();
            }
        }

        private static Control Panel(MainForm form)
        {
            return form.Controls.Find("panel1", true)[0];
        }

        /// <summary>
        /// Presses at x 10, moves to x 30 and releases on the single row y, so every stroke crosses
        /// x 20, where Pixel reads.
        /// </summary>
        private static void Drag(MainForm form, MouseButtons button, int y)
        {
            Raise(form, "OnMouseDown", new MouseEventArgs(button, 1, 10, y, 0));
            Raise(form, "OnMouseMove", new MouseEventArgs(button, 0, 30, y, 0));
            Raise(form, "OnMouseUp", new MouseEventArgs(button, 1, 30, y, 0));
        }

        private static void Raise(MainForm form, string handler, MouseEventArgs e)
        {
            // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, so reflection calls
            // them on the panel, which raises its mouse events as a real mouse would.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Panel(form), new object[] { e });
        }

        /// <summary>
        /// A point of the current room's picture, which the panel shows.
        /// </summary>
        private static int Pixel(MainForm form, int y)
        {
            // ToArgb gives 0 for a fully transparent point, which is what an untouched picture
            // shows in these tests.
            return ((Bitmap)Panel(form).BackgroundImage).GetPixel(20, y).ToArgb();
        }

        [Fact]
        public void CountAndDrawingsSurviveClosingAndANewStart()
        {
            MainForm form = Start();
            Assert.Equal(Color.Black.ToArgb(), form.BackColor.ToArgb());
            Drag(form, MouseButtons.Left, 10);
            Press(form, "set");
            form.Close();

            form = Start();
            // The stroke drawn in the first session came back from the saved files.
            Assert.Equal(Color.White.ToArgb(), Pixel(form, 10));
            Press(form, "set");
            form.Close();
            // One set press in each session gives a try count of 2.
            Assert.Equal("2", File.ReadAllText("トライ回数.txt").Trim());
        }

        [Fact]
        public void UnreadableImgIsDeletedAndRoomsReadBeforeKeepTheirDrawings()
        {
            MainForm form = Start();
            Drag(form, MouseButtons.Left, 10);
            form.Close();
            // IMG starts with a 32-bit length, and the cut below keeps 4 + length + 10 bytes, so a
            // length of 500 leaves 514 bytes.
            byte[] img = File.ReadAllBytes("IMG");
            // Cuts the file inside the second room's picture.
            File.WriteAllBytes("IMG", img.Take(4 + BitConverter.ToInt32(img, 0) + 10).ToArray());

            form = Start();
            // The damaged IMG is deleted, yet the first room, read in full before the cut, keeps
            // its stroke.
            Assert.False(File.Exists("IMG"));
            Assert.Equal(Color.White.ToArgb(), Pixel(form, 10));
            form.Close();
        }

        [Fact]
        public void TiltsDropTheBallToTheNextStop()
        {
            MainForm form = Start();
            Press(form, "right");
            Assert.Equal(Color.FromArgb(127, 0, 0).ToArgb(), form.BackColor.ToArgb());
            Press(form, "up");
            Assert.Equal(Color.FromArgb(127, 127, 0).ToArgb(), form.BackColor.ToArgb());
            // Falls through two links, from (1, 1, 0) to (1, 1, 2).
            Press(form, "right");
            Assert.Equal(Color.FromArgb(127, 127, 255).ToArgb(), form.BackColor.ToArgb());
            form.Close();
            // Three tilts give three tries.
            Assert.Equal("3", File.ReadAllText("トライ回数.txt").Trim());
        }

        [Fact]
        public void SetAddsEachRoomsLetterOnceAndAUsedRoomLogsTheWord()
        {
            MainForm form = Start();
            Press(form, "set");
            // Set in the starting room adds no letter and writes no log.
            Assert.Equal("", form.Text);
            Assert.False(File.Exists("ログ.txt"));

            Press(form, "right", "set");
            Assert.Equal("I", form.Text);
            // A second set in the same room logs the word so far and clears the title.
            Press(form, "set");
            Assert.Equal("", form.Text);
            Assert.Equal("I", File.ReadAllText("ログ.txt").Trim());
            // The flags were reset with the word.
            Press(form, "set");
            Assert.Equal("I", form.Text);
            form.Close();
        }

        [Fact]
        public void LeftDrawsRightErasesOtherButtonsDoNothingInEachRoomsOwnPicture()
        {
            MainForm form = Start();
            Drag(form, MouseButtons.Left, 10);
            Drag(form, MouseButtons.Left, 40);
            Drag(form, MouseButtons.Middle, 70);
            Assert.Equal(Color.White.ToArgb(), Pixel(form, 10));
            // The middle button left this point untouched, still transparent.
            Assert.Equal(0, Pixel(form, 70));

            // Room (0, 2, 0) has its own blank picture; down, down comes back to (0, 0, 0).
            Press(form, "up");
            Assert.Equal(0, Pixel(form, 10));
            Press(form, "down", "down");
            Assert.Equal(Color.White.ToArgb(), Pixel(form, 10));

            Drag(form, MouseButtons.Right, 40);
            // Erasing paints black, not transparent, over the left stroke drawn earlier at this
            // row.
            Assert.Equal(Color.Black.ToArgb(), Pixel(form, 40));
            form.Close();
        }

        [Fact]
        public void SpellingBreakprisonClearsTheGameAndOnlyTheFirstClearWritesTheReport()
        {
            string[] presses = ("right up right set left set left set down set left set up set up up left left "
                + "set up set up up up up set right set right right right right set").Split(' ');
            for (int clear = 1; clear <= 2; clear++)
            {
                MainForm form = Start();
                // Dismisses the message box, the only other form that is open then.
                Timer timer = new Timer { Interval = 200 };
                // A Forms timer ticks on the UI thread through the message loop, which the modal
                // message box keeps running while PerformClick waits.
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // EndingForm is left open, and closing each message box lets the remaining
                        // presses go on.
                        if (!(open is MainForm) && !(open is EndingForm))
                        {
                            open.Close();
                        }
                    }
                };
                timer.Start();
                Press(form, presses);
                timer.Dispose();

                // Clearing the game closes and disposes the main form.
                Assert.True(form.IsDisposed);
                // Each run adds its 33 presses to the stored count, giving 33 and then 66.
                Assert.Equal((33 * clear).ToString(), File.ReadAllText("トライ回数.txt").Trim());
            }
            // The report holds 33, not 66, so the second clear did not rewrite it.
            Assert.Equal("トライ回数 : 33", File.ReadAllText("レポート.txt").Trim());
            // Every clear appends BREAKPRISON to the log.
            Assert.Equal(new[] { "BREAKPRISON", "BREAKPRISON" }, File.ReadAllLines("ログ.txt").Select(line => line.Trim()));
        }
    }
}
