/*
 * Plays a closing animation. A borderless window starts 100 pixels inside its given bounds on
 * every side and grows one pixel per side every 15 ms until it strictly encloses the main form.
 * The main form is then hidden while the window keeps growing and fades out. Start blocks its
 * caller throughout, so the caller must set Location, Size and BackColor before calling it.
 */
using System.Windows.Forms;
using System.Threading;

namespace Prototype2
{
    public partial class EndingForm : Form
    {
        MainForm mainForm;

        public EndingForm(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
        }


        internal void Start()
        {
            SetBounds(Bounds.X + 100, Bounds.Y + 100, Bounds.Width - 200, Bounds.Height - 200);
            this.Show();
            mainForm.Activate();
            while (true)
            {
                this.SetBounds(Bounds.X - 1, Bounds.Y - 1, Bounds.Width + 2, Bounds.Height + 2);
                mainForm.Activate();
                Thread.Sleep(15);
                if (mainForm.Bounds.Left > this.Bounds.Left && 
                    mainForm.Bounds.Right < this.Bounds.Right &&
                    mainForm.Bounds.Top > this.Bounds.Top &&
                    mainForm.Bounds.Bottom < this.Bounds.Bottom)
                {
                    break;
                }
            }

            this.Activate();
            mainForm.Hide();

            // Opacity falls by 0.01 per 15 ms step, so the fade takes about 100 steps.
            while (this.Opacity > 0)
            {
                this.SetBounds(Bounds.X - 1, Bounds.Y - 1, Bounds.Width + 2, Bounds.Height + 2);
                this.Opacity -= 0.01;
                Thread.Sleep(15);
            }
            this.Hide();

            Thread.Sleep(1000);
        }
    }
}
