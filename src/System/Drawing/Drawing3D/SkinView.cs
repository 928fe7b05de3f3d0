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
        // One row per box, head, hat, body, right arm, left arm, right leg, left leg, the figure
        // facing -Z: texture origin and size in texels (64x32 layout), joint, box corner from the
        // joint, growth on each side, and the box's Effects (the left limbs mirror the right ones).
        private static readonly float[][] parts =
        {
            new float[] { 0, 0, 8, 8, 8, 0, 24, -4, 0, -4, 0, 0 },
            new float[] { 32, 0, 8, 8, 8, 0, 24, -4, 0, -4, 0.5f, 0 },
            new float[] { 16, 16, 8, 12, 4, 0, 12, -4, 0, -2, 0, 0 },
            new float[] { 40, 16, 4, 12, 4, -6, 22, -2, -10, -2, 0, 0 },
            new float[] { 40, 16, 4, 12, 4, 6, 22, -2, -10, -2, 0, (float)Effects.FlipHorizontally },
            new float[] { 0, 16, 4, 12, 4, -2, 12, -2, -12, -2, 0, 0 },
            new float[] { 0, 16, 4, 12, 4, 2, 12, -2, -12, -2, 0, (float)Effects.FlipHorizontally }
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

        // Top and bottom colours of DaySky, NightSky and Sunset.
        private static readonly Color[] skies = { Color.FromArgb(90, 150, 255), Color.FromArgb(200, 230, 255), Color.FromArgb(5, 5, 30), Color.FromArgb(30, 40, 90),
            Color.FromArgb(70, 60, 140), Color.FromArgb(255, 140, 60) };

        private const float CameraDistance = 100;

        private readonly Timer timer = new Timer { Interval = 40 };
        private Bitmap skin;
        private Color[,] texels;
        private Positions position;
        private Backgrounds background;
        private Bitmap tile;
        private ProjectionTypes projection;
        private Point dragStart;
        private readonly List<Tuple<float, PointF[], Color>> quads = new List<Tuple<float, PointF[], Color>>();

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
                tile = value == Backgrounds.LightStone ? Images.LightStone : value == Backgrounds.DarkStone ? Images.DarkStone : value == Backgrounds.Transparent ? Images.Transparent : null;
                Invalidate();
            }
        }

        public BackgroundTypes BackgroundType
        {
            get { return tile == null ? BackgroundTypes.Gradient : BackgroundTypes.Texture; }
        }

        public ProjectionTypes Projection
        {
            get { return projection; }
            set { projection = value; Invalidate(); }
        }

        // Degrees about the vertical and the horizontal axis, and degrees turned per animation step.
        public float Turn { get; set; }
        public float Tilt { get; set; }
        public int Speed { get; set; }

        /// <summary>
        /// Player's name for the name tag above the head; null for none.
        /// </summary>
        public string Username { get; set; }

        public bool ShowUsername { get; set; }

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

        /// <summary>
        /// The view as shown, at its size; the Transparent background leaves the pixels around the
        /// figure transparent.
        /// </summary>
        public Bitmap GetImage()
        {
            var image = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                if (background != Backgrounds.Transparent)
                    PaintBackground(g);
                PaintFigure(g);
            }
            return image;
        }

        private void PaintBackground(Graphics g)
        {
            if (BackgroundType == BackgroundTypes.Texture)
            {
                using (var brush = new TextureBrush(tile))
                    g.FillRectangle(brush, ClientRectangle);
                return;
            }
            int sky = 2 * (background - Backgrounds.DaySky);
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height)), skies[sky], skies[sky + 1], 90f))
                g.FillRectangle(brush, ClientRectangle);
        }

        private void PaintFigure(Graphics g)
        {
            if (texels == null)
                return;
            quads.Clear();
            Matrix4x4 view = Rotation(RotationOrders.YX, Turn, Tilt);
            float[] angles = limbAngles[(int)position];
            for (int p = 0; p < parts.Length; p++)
            {
                float[] part = parts[p];
                int u = (int)part[0], v = (int)part[1], w = (int)part[2], h = (int)part[3], d = (int)part[4];
                float grow = part[10];
                Matrix4x4 m = p < 3 ? Matrix4x4.Identity : Rotation(RotationOrders.XZ, angles[2 * p - 6], angles[2 * p - 5]);
                if (((Effects)part[11] & Effects.FlipHorizontally) != 0)
                    m = Matrix4x4.CreateScale(-1, 1, 1) * m;
                m = m * Matrix4x4.CreateTranslation(part[5], part[6] - 16, 0) * view;
                Vector3 x = new Vector3(1 + 2 * grow / w, 0, 0);
                Vector3 y = new Vector3(0, 1 + 2 * grow / h, 0);
                Vector3 z = new Vector3(0, 0, 1 + 2 * grow / d);
                Vector3 a = new Vector3(part[7] - grow, part[8] - grow, part[9] - grow);
                AddFace(m, u + d, v + d, w, h, a + h * y, x, -y);
                AddFace(m, u + 2 * d + w, v + d, w, h, a + w * x + h * y + d * z, -x, -y);
                AddFace(m, u, v + d, d, h, a + h * y + d * z, -z, -y);
                AddFace(m, u + d + w, v + d, d, h, a + w * x + h * y, z, -y);
                AddFace(m, u + d, v, w, d, a + h * y + d * z, x, -z);
                AddFace(m, u + d + w, v, w, d, a, x, z, Effects.FlipVertically);
            }
            quads.Sort((q1, q2) => q2.Item1.CompareTo(q1.Item1));
            foreach (var quad in quads)
                using (var brush = new SolidBrush(quad.Item3))
                    g.FillPolygon(brush, quad.Item2);
            if (ShowUsername && Username != null)
            {
                PointF top = Project(Vector3.Transform(new Vector3(0, 18, 0), view));
                SizeF size = g.MeasureString(Username, Font);
                var tag = new RectangleF(top.X - size.Width / 2 - 4, top.Y - size.Height - 4, size.Width + 8, size.Height + 4);
                using (var brush = new SolidBrush(Color.FromArgb(128, 0, 0, 0)))
                    g.FillRectangle(brush, tag);
                g.DrawString(Username, Font, Brushes.White, tag.X + 4, tag.Y + 2);
            }
        }

        /// <summary>
        /// Adds the texels of one face whose texture starts at (tu, tv), from the corner o along
        /// the texel steps du (across) and dv (down), unless the face turns away from the eye; a
        /// mirrored box turns its faces' winding, and with it their normals.
        /// </summary>
        private void AddFace(Matrix4x4 m, int tu, int tv, int tw, int th, Vector3 o, Vector3 du, Vector3 dv, Effects effects = Effects.None)
        {
            o = Vector3.Transform(o, m);
            du = Vector3.TransformNormal(du, m);
            dv = Vector3.TransformNormal(dv, m);
            Vector3 normal = Vector3.Cross(du, dv) * Math.Sign(m.GetDeterminant());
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
