using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Windows.Forms;
using Images = MinecraftSkinViewer.Properties.Resources;

namespace System.Drawing.Drawing3D
{
    /// <summary>
    /// Draws a skin as a figure of textured boxes over a background; dragging with the left
    /// mouse button turns and tilts it.
    /// </summary>
    public class SkinView : Control
    {
        /// <summary>
        /// One box of the figure: texture origin and size in texels (64x32 layout), joint, box
        /// corner relative to the joint, how far it is grown on each side, and its effects.
        /// </summary>
        private class Part
        {
            public int U, V, W, H, D;
            public Vector3 Joint, Corner;
            public float Grow;
            public Effects Effects;

            public Part(int u, int v, int w, int h, int d, float x, float y, float cx, float cy, float cz, float grow, Effects effects)
            {
                U = u; V = v; W = w; H = h; D = d;
                Joint = new Vector3(x, y - 16, 0);
                Corner = new Vector3(cx, cy, cz);
                Grow = grow;
                Effects = effects;
            }
        }

        // Head, hat, body, right arm, left arm, right leg, left leg; the figure faces -Z.
        private static readonly Part[] parts =
        {
            new Part(0, 0, 8, 8, 8, 0, 24, -4, 0, -4, 0, Effects.None),
            new Part(32, 0, 8, 8, 8, 0, 24, -4, 0, -4, 0.5f, Effects.None),
            new Part(16, 16, 8, 12, 4, 0, 12, -4, 0, -2, 0, Effects.None),
            new Part(40, 16, 4, 12, 4, -6, 22, -2, -10, -2, 0, Effects.None),
            new Part(40, 16, 4, 12, 4, 6, 22, -2, -10, -2, 0, Effects.FlipHorizontally),
            new Part(0, 16, 4, 12, 4, -2, 12, -2, -12, -2, 0, Effects.None),
            new Part(0, 16, 4, 12, 4, 2, 12, -2, -12, -2, 0, Effects.FlipHorizontally)
        };

        // Degrees about X (forward) and Z (sideways) of the two arms and two legs, per position.
        private static readonly float[][] limbAngles =
        {
            new float[] { 0, 0, 0, 0, 0, 0, 0, 0 },
            new float[] { 0, -90, 0, 90, 0, 0, 0, 0 },
            new float[] { 30, 0, -30, 0, -30, 0, 30, 0 },
            new float[] { 60, 0, -60, 0, -60, 0, 60, 0 },
            new float[] { 0, 0, 0, 0, 90, 0, 90, 0 },
            new float[] { 90, 0, 90, 0, 0, 0, 0, 0 }
        };

        private const float CameraDistance = 100;

        private readonly Timer timer = new Timer { Interval = 40 };
        private Bitmap skin;
        private Color[,] texels;
        private Positions position;
        private Backgrounds background;
        private Bitmap tile;
        private ProjectionTypes projection;
        private Point dragStart;

        public SkinView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Turn = 30;
            Tilt = -20;
            Speed = 3;
            Background = Backgrounds.LightStone;
            timer.Tick += (s, e) => { Turn += Speed; Invalidate(); };
        }

        /// <summary>
        /// The skin shown; null shows the background alone.
        /// </summary>
        public Bitmap Skin
        {
            get { return skin; }
            set
            {
                Color[,] read = null;
                if (value != null)
                {
                    int scale = Math.Max(1, value.Width / 64);
                    read = new Color[64, 32];
                    for (int x = 0; x < 64; x++)
                        for (int y = 0; y < 32; y++)
                            read[x, y] = value.GetPixel(x * scale, y * scale);
                }
                skin = value;
                texels = read;
                Invalidate();
            }
        }

        public Positions Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        public Backgrounds Background
        {
            get { return background; }
            set
            {
                background = value;
                tile = value == Backgrounds.LightStone ? Images.LightStone : value == Backgrounds.DarkStone ? Images.DarkStone : Images.Transparent;
                Invalidate();
            }
        }

        public BackgroundTypes BackgroundType
        {
            get { return background == Backgrounds.DaySky || background == Backgrounds.NightSky || background == Backgrounds.Sunset ? BackgroundTypes.Gradient : BackgroundTypes.Texture; }
        }

        public ProjectionTypes Projection
        {
            get { return projection; }
            set { projection = value; Invalidate(); }
        }

        /// <summary>
        /// Degrees about the vertical axis.
        /// </summary>
        public float Turn { get; set; }

        /// <summary>
        /// Degrees about the horizontal axis.
        /// </summary>
        public float Tilt { get; set; }

        /// <summary>
        /// Degrees turned per animation step.
        /// </summary>
        public int Speed { get; set; }

        public bool Animated
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; }
        }

        /// <summary>
        /// Rotation about the first axis of the order, then about the second.
        /// </summary>
        public static Matrix4x4 Rotation(RotationOrders order, float first, float second)
        {
            string axes = order.ToString();
            return Rotation(axes[0], first) * Rotation(axes[1], second);
        }

        private static Matrix4x4 Rotation(char axis, float degrees)
        {
            float radians = degrees * (float)Math.PI / 180;
            return axis == 'X' ? Matrix4x4.CreateRotationX(radians) : axis == 'Y' ? Matrix4x4.CreateRotationY(radians) : Matrix4x4.CreateRotationZ(radians);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintBackground(e.Graphics);
            PaintFigure(e.Graphics);
        }

        private void PaintBackground(Graphics g)
        {
            if (BackgroundType == BackgroundTypes.Texture)
            {
                using (var brush = new TextureBrush(tile))
                    g.FillRectangle(brush, ClientRectangle);
                return;
            }
            Color top = background == Backgrounds.DaySky ? Color.FromArgb(90, 150, 255) : background == Backgrounds.NightSky ? Color.FromArgb(5, 5, 30) : Color.FromArgb(70, 60, 140);
            Color bottom = background == Backgrounds.DaySky ? Color.FromArgb(200, 230, 255) : background == Backgrounds.NightSky ? Color.FromArgb(30, 40, 90) : Color.FromArgb(255, 140, 60);
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height)), top, bottom, 90f))
                g.FillRectangle(brush, ClientRectangle);
        }

        private void PaintFigure(Graphics g)
        {
            if (texels == null)
                return;
            var quads = new List<Tuple<float, PointF[], Color>>();
            Matrix4x4 view = Rotation(RotationOrders.YX, Turn, Tilt);
            float[] angles = limbAngles[(int)position];
            for (int p = 0; p < parts.Length; p++)
            {
                Part part = parts[p];
                bool mirrored = (part.Effects & Effects.FlipHorizontally) != 0;
                Matrix4x4 m = p < 3 ? Matrix4x4.Identity : Rotation(RotationOrders.XZ, angles[2 * p - 6], angles[2 * p - 5]);
                if (mirrored)
                    m = Matrix4x4.CreateScale(-1, 1, 1) * m;
                m = m * Matrix4x4.CreateTranslation(part.Joint) * view;
                Vector3 x = new Vector3(1 + 2 * part.Grow / part.W, 0, 0);
                Vector3 y = new Vector3(0, 1 + 2 * part.Grow / part.H, 0);
                Vector3 z = new Vector3(0, 0, 1 + 2 * part.Grow / part.D);
                Vector3 a = part.Corner - new Vector3(part.Grow);
                int u = part.U, v = part.V, w = part.W, h = part.H, d = part.D;
                AddFace(quads, m, mirrored, u + d, v + d, w, h, a + h * y, x, -y, Effects.None);
                AddFace(quads, m, mirrored, u + 2 * d + w, v + d, w, h, a + w * x + h * y + d * z, -x, -y, Effects.None);
                AddFace(quads, m, mirrored, u, v + d, d, h, a + h * y + d * z, -z, -y, Effects.None);
                AddFace(quads, m, mirrored, u + d + w, v + d, d, h, a + w * x + h * y, z, -y, Effects.None);
                AddFace(quads, m, mirrored, u + d, v, w, d, a + h * y + d * z, x, -z, Effects.None);
                AddFace(quads, m, mirrored, u + d + w, v, w, d, a, x, z, Effects.FlipVertically);
            }
            quads.Sort((q1, q2) => q2.Item1.CompareTo(q1.Item1));
            foreach (var quad in quads)
                using (var brush = new SolidBrush(quad.Item3))
                    g.FillPolygon(brush, quad.Item2);
        }

        /// <summary>
        /// Adds the texels of one face whose texture starts at (tu, tv), from the corner o along
        /// the texel steps du (across) and dv (down), unless the face turns away from the eye.
        /// </summary>
        private void AddFace(List<Tuple<float, PointF[], Color>> quads, Matrix4x4 m, bool mirrored, int tu, int tv, int tw, int th, Vector3 o, Vector3 du, Vector3 dv, Effects effects)
        {
            o = Vector3.Transform(o, m);
            du = Vector3.TransformNormal(du, m);
            dv = Vector3.TransformNormal(dv, m);
            Vector3 normal = Vector3.Cross(du, dv) * (mirrored ? -1 : 1);
            Vector3 eye = projection == ProjectionTypes.Perspective ? o + (tw * du + th * dv) / 2 + new Vector3(0, 0, CameraDistance) : Vector3.UnitZ;
            if (Vector3.Dot(normal, eye) >= 0)
                return;
            for (int i = 0; i < tw; i++)
                for (int j = 0; j < th; j++)
                {
                    Color color = texels[tu + i, tv + (effects == Effects.FlipVertically ? th - 1 - j : j)];
                    if (color.A == 0)
                        continue;
                    Vector3 c = o + i * du + j * dv;
                    PointF[] points = { Project(c), Project(c + du), Project(c + du + dv), Project(c + dv) };
                    quads.Add(Tuple.Create((c + (du + dv) / 2).Z, points, color));
                }
        }

        private PointF Project(Vector3 p)
        {
            float scale = Math.Min(Width, Height) / 48f * (projection == ProjectionTypes.Perspective ? CameraDistance / (CameraDistance + p.Z) : 1);
            return new PointF(Width / 2f + p.X * scale, Height / 2f - p.Y * scale);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragStart = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Turn -= e.X - dragStart.X;
                Tilt -= e.Y - dragStart.Y;
                dragStart = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }
    }
}
