/*
 * A panel that paints through an off-screen buffer, with all painting done in the paint message,
 * so redrawing its background image after each drawn stroke does not flicker. The painting itself
 * is left to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Prototype2
{
    class DoubleBufferPanel : Panel
    {
        private IContainer components;

        public DoubleBufferPanel()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region OnPaint

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
