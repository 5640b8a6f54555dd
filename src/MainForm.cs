/*
 * Runs a 3x3x3 maze puzzle: the player turns the whole maze with four buttons, and after each turn
 * the position falls through open walls along the current down direction. The background colour
 * and a per-cell drawing show where the player is. The centre button collects the current cell's
 * letter into the window title until the title reads BREAKPRISON, which plays the ending. The try
 * count, the collected text and all 27 drawings are saved on close and reloaded on start.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Media;
using System.Threading;

namespace Prototype2
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Opposite directions are negatives of each other, which GetOpposite relies on; for
        /// example BACK (-2) is the opposite of FRONT (2).
        /// </summary>
        internal enum Direction { UP = 1, DOWN = -1, FRONT = 2, BACK = -2, RIGHT = 3, LEFT = -3 };
        private Direction GetOpposite(Direction d) { return (Direction)(-(int)d); }

        private Map map;
        /// <summary>
        /// The world directions currently pointing screen-right, screen-back and screen-up; gravity
        /// is always the opposite of dir_z.
        /// </summary>
        private Direction dir_x = Direction.RIGHT, dir_y = Direction.BACK, dir_z = Direction.UP;
        /// <summary>
        /// The current cell, each coordinate in 0..2, changed only by Drop.
        /// </summary>
        private int x = 0, y = 0, z = 0;
        /// <summary>
        /// Counts every button press and is kept across runs in the try-count file.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Drag state for drawing: leftClick picks the pen, and mouseX/mouseY hold the last point
        /// of the stroke.
        /// </summary>
        private bool mouseDown = false, leftClick = true;
        private int mouseX = 0, mouseY = 0;

        public MainForm()
        {
            InitializeComponent();

            if (File.Exists("トライ回数.txt"))
            {
                StreamReader sr = new StreamReader("トライ回数.txt", Encoding.Default);
                int.TryParse(sr.ReadLine(), out count);
                sr.Close();
            }

            // The map must exist before saved images can be placed in it.
            MakeMap();
            
            // The file holds 27 records in x, y, z nesting order, each an Int32 byte length
            // followed by that many bytes of image data, matching what MainForm_FormClosed writes.
            if (File.Exists("IMG"))
            {
                try
                {
                    using (FileStream fs = new FileStream("IMG", FileMode.Open, FileAccess.Read))
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                for (int k = 0; k < 3; k++)
                                {
                                    int length = br.ReadInt32();
                                    using (MemoryStream ms = new MemoryStream(br.ReadBytes(length)))
                                    using (Image img = Image.FromStream(ms))
                                    {
                                        map.SetImage(i, j, k, img);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any read or decode failure discards the whole file; cells already loaded
                    // keep their images, and the rest keep the blank bitmaps from MakeMap.
                    File.Delete("IMG");
                }
            }

            ChangeBackColor();
        }

        private void MakeMap()
        {
            map = new Map(3, 3, 3);
            map.SetPanelSize(panel1.Size);
            
            map.Connect(0, 0, 0, Map.Axis.X);
            map.Connect(0, 0, 0, Map.Axis.Y);
            map.Connect(0, 0, 0, Map.Axis.Z);
            map.Connect(1, 0, 0, Map.Axis.Y);
            map.Connect(1, 0, 0, Map.Axis.Z);
            map.SetChar(1, 0, 0, "I");
            map.Connect(2, 0, 0, Map.Axis.Z);

            map.Connect(0, 1, 0, Map.Axis.X);
            map.Connect(0, 1, 0, Map.Axis.Y);
            map.Connect(0, 1, 0, Map.Axis.Z);
            map.Connect(1, 1, 0, Map.Axis.X);
            map.Connect(1, 1, 0, Map.Axis.Z);
            map.SetChar(1, 1, 0, "R");
            map.Connect(2, 1, 0, Map.Axis.Z);
            map.SetChar(2, 1, 0, "P");

            map.Connect(0, 2, 0, Map.Axis.X);
            map.Connect(0, 2, 0, Map.Axis.Z);
            map.Connect(1, 2, 0, Map.Axis.X);

            map.Connect(0, 0, 1, Map.Axis.X);
            map.Connect(0, 0, 1, Map.Axis.Y);
            map.SetChar(0, 0, 1, "O");
            map.Connect(1, 0, 1, Map.Axis.Y);
            map.Connect(1, 0, 1, Map.Axis.Z);
            map.SetChar(1, 0, 1, "S");
            map.Connect(2, 0, 1, Map.Axis.Z);

            map.Connect(0, 1, 1, Map.Axis.X);
            map.Connect(0, 1, 1, Map.Axis.Y);
            map.SetChar(0, 1, 1, "N");
            map.Connect(1, 1, 1, Map.Axis.X);
            map.Connect(1, 1, 1, Map.Axis.Y);
            map.Connect(1, 1, 1, Map.Axis.Z);
            map.Connect(2, 1, 1, Map.Axis.Y);
            map.Connect(2, 1, 1, Map.Axis.Z);
            map.SetChar(2, 1, 1, "K");

            map.Connect(0, 2, 1, Map.Axis.X);
            map.Connect(0, 2, 1, Map.Axis.Z);
            map.Connect(1, 2, 1, Map.Axis.X);
            map.Connect(1, 2, 1, Map.Axis.Z);
            map.SetChar(1, 2, 1, "E");
            map.Connect(2, 2, 1, Map.Axis.Z);
            map.SetChar(2, 2, 1, "A");

            map.Connect(0, 0, 2, Map.Axis.X);
            map.Connect(0, 0, 2, Map.Axis.Y);
            map.Connect(1, 0, 2, Map.Axis.X);
            map.Connect(1, 0, 2, Map.Axis.Y);
            map.Connect(2, 0, 2, Map.Axis.Y);

            map.Connect(0, 1, 2, Map.Axis.Y);
            map.Connect(1, 1, 2, Map.Axis.X);
            map.Connect(1, 1, 2, Map.Axis.Y);
            map.SetChar(1, 1, 2, "B");
            map.Connect(2, 1, 2, Map.Axis.Y);

            map.Connect(1, 2, 2, Map.Axis.X);
            map.SetChar(1, 2, 2, "R");

        }

        private void ChangeBackColor()
        {
            // Each coordinate 0, 1 or 2 maps to channel value 0, 127 or 255 through integer
            // division, so every cell has its own colour; for example (1,0,2) gives (127,0,255).
            this.BackColor = Color.FromArgb(255 * x / 2, 255 * y / 2, 255 * z / 2);
            panel1.BackgroundImage = map.GetImage(x, y, z);
        }


        /// <summary>
        /// Moves through open walls in the gravity direction until a closed wall is reached.
        /// Example: after one up press from the start, dir_z is FRONT, so gravity is BACK; from
        /// (0,0,0) the back walls of (0,0,0) and (0,1,0) are open, so the position ends at (0,2,0).
        /// </summary>
        private void Drop()
        {
            Direction d = GetOpposite(dir_z);
            while (map.IsConnected(x, y, z, d))
            {
                switch (d)
                {
                    case Direction.UP:
                        z++;
                        break;
                    case Direction.DOWN:
                        z--;
                        break;
                    case Direction.BACK:
                        y++;
                        break;
                    case Direction.FRONT:
                        y--;
                        break;
                    case Direction.RIGHT:
                        x++;
                        break;
                    case Direction.LEFT:
                        x--;
                        break;
                }
            }

            ChangeBackColor();
        }

        /// <summary>
        /// Tilts the view about the screen x axis, so that what was up becomes back and what was
        /// back becomes down, then the position falls.
        /// </summary>
        private void upButton_Click(object sender, EventArgs e)
        {
            Direction temp = dir_y;
            dir_y = dir_z;
            dir_z = GetOpposite(temp);
            Drop();
            count++;
        }

        /// <summary>
        /// The same kind of turn about the other screen axis: old up becomes right, and old right
        /// becomes down.
        /// </summary>
        private void rightButton_Click(object sender, EventArgs e)
        {
            Direction temp = dir_x;
            dir_x = dir_z;
            dir_z = GetOpposite(temp);
            Drop();
            count++;
        }

        /// <summary>
        /// Inverse of the up turn: old back becomes up, and old up becomes front.
        /// </summary>
        private void downButton_Click(object sender, EventArgs e)
        {
            Direction temp = dir_y;
            dir_y = GetOpposite(dir_z);
            dir_z = temp;
            Drop();
            count++;
        }

        private void leftButton_Click(object sender, EventArgs e)
        {
            Direction temp = dir_x;
            dir_x = GetOpposite(dir_z);
            dir_z = temp;
            Drop();
            count++;
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            // An empty cell, or one already used in the current word, ends that word: any
            // collected text is appended to the log and cleared, and all cells become usable
            // again.
            if (map.GetChar(x, y, z) == "" || map.GetFlag(x, y, z))
            {
                if (this.Text != "")
                {
                    StreamWriter sw = new StreamWriter(new FileStream("ログ.txt", FileMode.Append), Encoding.Default);
                    sw.Write(this.Text + "\r\n");
                    sw.Close();
                    this.Text = "";
                }
                map.ResetAllFlags();
            }
            else
            {
                this.Text += map.GetChar(x, y, z);
                // Marks the cell so that it cannot add its letter twice to one word.
                map.CheckFlag(x, y, z);
            }

            count++;

            if (this.Text == "BREAKPRISON")
            {
                showEnding();
            }
        }

        private void showEnding()
        {
            using (SoundPlayer sp = new SoundPlayer(Resource.key))
            {
                sp.PlaySync();
            }

            Thread.Sleep(500);

            EndingForm ending = new EndingForm(this);
            // The ending window starts over the panel's screen area, in the current background
            // colour, before Start shrinks and grows it.
            ending.Location = panel1.PointToScreen(panel1.Location);
            ending.Size = panel1.Size;
            ending.BackColor = this.BackColor;
            ending.Start();

            MessageBox.Show("ゲームクリアー　Congratulations.\n\nトライ回数 : " + count, "");
            // The report is written only on the first clear, because CreateNew never overwrites an
            // existing file.
            if (!File.Exists("レポート.txt"))
            {
                StreamWriter sw = new StreamWriter(new FileStream("レポート.txt", FileMode.CreateNew), Encoding.Default);
                sw.Write("トライ回数 : " + count + "\r\n");
                sw.Close();
            }
            // Closing fires MainForm_FormClosed, which saves the count, the log and the drawings.
            this.Close();
        }

        /// <summary>
        /// Saves state for the next run: the try count overwrites its file, unfinished text is
        /// appended to the log, and all 27 cell drawings are rewritten in the format the
        /// constructor reads.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            using (FileStream fs = new FileStream("トライ回数.txt", FileMode.Create))
            {
                StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                sw.Write(count + "\r\n");
                sw.Close();
            }

            if (this.Text != "")
            {
                StreamWriter sw = new StreamWriter(new FileStream("ログ.txt", FileMode.Append), Encoding.Default);
                sw.Write(this.Text + "\r\n");
                sw.Close();
                this.Text = "";
            }

            using (FileStream fs = new FileStream("IMG", FileMode.Create))
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                // Each image is encoded as PNG into memory first, so that its byte
                                // length can be written ahead of its data.
                                map.GetImage(i, j, k).Save(ms, ImageFormat.Png);
                                bw.Write((int)ms.Length);
                                bw.Write(ms.ToArray());
                            }
                        }
                    }
                }
            }
        }
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) { leftClick = true; }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right) { leftClick = false; }
            else { return; }

            mouseDown = true;
            mouseX = e.X;
            mouseY = e.Y;
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        /// <summary>
        /// While a button is held, draws a segment from the last point to the current one on the
        /// current cell's bitmap, then repaints the panel so the stroke shows.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mouseDown)
            {
                return;
            }

            Pen p;
            
            if (leftClick)
            {
                // The left-button pen uses the inverse of the background colour so that strokes
                // stand out; for example, at (0,0,0) it draws white on black.
                p = new Pen(Color.FromArgb(255 * (2 - x) / 2, 255 * (2 - y) / 2, 255 * (2 - z) / 2), 3);
            }
            else
            {
                // The right-button pen is wider and matches the form's background colour, so it
                // paints over earlier strokes.
                p = new Pen(Color.FromArgb(255 * x / 2, 255 * y / 2, 255 * z / 2), 10);
            }
            
            
            Graphics g = map.GetGraphics(x, y, z);
            g.DrawLine(p, mouseX, mouseY, e.X, e.Y);
            p.Dispose();
            g.Dispose();
            mouseX = e.X;
            mouseY = e.Y;
            panel1.Refresh();
        }
    }
}
