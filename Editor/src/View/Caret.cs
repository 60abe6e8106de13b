/*
 * Draws a text caret as a vertical line and makes it blink with a Windows Forms timer. Show, Hide
 * and Place set its state and ask the view to redraw; each tick flips the blink phase and redraws,
 * and Draw paints only while the caret is shown and in its on phase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Editor.View
{
    /// <summary>
    /// Text caret of a view. While shown it blinks at Interval by asking the view to redraw.
    /// </summary>
    public sealed class Caret : ICaret
    {
        /// <summary>
        /// On phase of the blink; Draw paints only while this and visible are both true.
        /// </summary>
        private bool blinkOn;
        private Color color;
        private int height;
        private Timer timer;
        private IView view;
        private bool visible;
        private int x;
        private int y;

        public Color Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        public int Interval
        {
            get { return this.timer.Interval; }
            set { this.timer.Interval = value; }
        }

        public Caret(IView view, int interval, Color color)
        {
            this.color = color;
            this.view = view;
            // Created stopped, so the caret starts blinking only after Show.
            this.timer = new Timer();
            this.timer.Interval = interval;
            this.timer.Tick += new EventHandler(OnTick);
        }

        public void Draw(Arguments arguments)
        {
            PaintArguments paintArgs = arguments as PaintArguments;

            // Arguments of any other type draw nothing.
            if (this.visible && this.blinkOn && paintArgs != null)
            {
                using (Pen pen = new Pen(this.color))
                    paintArgs.Graphics.DrawLine(pen, this.x, this.y, this.x, this.y + this.height - 1);
            }
        }

        public void Hide()
        {
            this.visible = false;
            this.timer.Stop();
            this.view.Redraw();
        }

        public void Place(int x, int y, int height, bool visible)
        {
            this.x = x;
            this.y = y;
            this.height = height;
            if (visible)
                this.Show();
            else
                this.Hide();
        }

        /// <summary>
        /// Shows the caret at once and starts the blinking again.
        /// </summary>
        public void Show()
        {
            this.visible = true;
            this.blinkOn = true;
            // Restarting makes the first off phase come a full interval after the caret is shown.
            this.timer.Stop();
            this.timer.Start();
            this.view.Redraw();
        }

        private void OnTick(object sender, EventArgs eventArgs)
        {
            this.blinkOn = !this.blinkOn;
            this.view.Redraw();
        }
    }
}
