// Stand-in for the outside VerticalProgressBar control (namespace VerticalProgressBar), which no
// package registry serves. It keeps only what frmCab58.Designer and ABase use: a bar that fills
// from the bottom in proportion to Value between Minimum and Maximum, in Color, on BackColor,
// with a border when BorderStyle asks for one.
using System.Drawing;
using System.Windows.Forms;

namespace VerticalProgressBar
{
    public enum BorderStyles
    {
        None,
        Classic
    }

    public enum Styles
    {
        None,
        Solid
    }

    public class VerticalProgressBar : Control
    {
        private int _Value = 0;

        public VerticalProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color Color { get; set; } = Color.Lime;
        public int Maximum { get; set; } = 100;
        public int Minimum { get; set; } = 0;
        public int Step { get; set; } = 1;
        public Styles Style { get; set; } = Styles.Solid;
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Classic;

        public int Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int range = Maximum - Minimum;
            int val = System.Math.Max(Minimum, System.Math.Min(Maximum, _Value));
            int h = range > 0 ? (int)((long)(val - Minimum) * ClientSize.Height / range) : 0;
            if (h > 0)
            {
                using (Brush b = new SolidBrush(Color))
                    e.Graphics.FillRectangle(b, 0, ClientSize.Height - h, ClientSize.Width, h);
            }
            if (BorderStyle != BorderStyles.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
