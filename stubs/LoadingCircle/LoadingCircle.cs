// Stand-in for MRG.Controls.UI.LoadingCircle, a busy spinner: while Active, a ring of
// spokes is drawn and turns one step on every timer tick.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
        private const int Spokes = 12;
        private readonly Timer timer = new Timer { Interval = 100 };
        private int step;

        public LoadingCircle()
        {
            DoubleBuffered = true;
            timer.Tick += (s, e) => { step = (step + 1) % Spokes; Invalidate(); };
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Active) return;
            float radius = Math.Min(Width, Height) / 2f - 2, cx = Width / 2f, cy = Height / 2f;
            for (int i = 0; i < Spokes; i++)
            {
                double angle = 2 * Math.PI * i / Spokes;
                int alpha = 255 * ((i - step + Spokes) % Spokes + 1) / Spokes;
                using (var pen = new Pen(Color.FromArgb(alpha, ForeColor), 2))
                    e.Graphics.DrawLine(pen, cx + (float)Math.Cos(angle) * radius / 2, cy + (float)Math.Sin(angle) * radius / 2,
                        cx + (float)Math.Cos(angle) * radius, cy + (float)Math.Sin(angle) * radius);
            }
        }
    }
}
