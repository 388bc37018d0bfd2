// Stand-in for the device's signature-panel library Talvavel.DrawPanelAPI (a wrapper over a native
// signature window). Here the panel is a managed control laid over the parent form: it records the
// strokes the pen (mouse) draws into a bitmap, with the pen width and colour and the background
// set through the API, and really saves and loads the image: BMP, JPG, or LOCUS (the strokes as
// text, replayed on load). Calls return 1 on success and 0 on failure, as InitSigScreen does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Talvavel.DrawPanelAPI
{
    /// <summary>The image formats SaveSigImage writes; the name is the file extension.</summary>
    public enum CipherImageFormat
    {
        BMP,
        JPG,
        LOCUS
    }

    public static class Member
    {
        public const string Version = "1.0.0 (stand-in)";

        static SignaturePanel panel;

        /// <summary>The panel InitSigScreen laid over its parent (null before).</summary>
        public static Control Panel { get { return panel; } }

        public static int InitSigScreen(int x, int y, int width, int height, Control parent)
        {
            if (parent == null || width <= 0 || height <= 0) return 0;
            if (panel != null && !panel.IsDisposed) panel.Dispose();
            panel = new SignaturePanel(new Rectangle(x, y, width, height));
            panel.Visible = false;
            parent.Controls.Add(panel);
            return 1;
        }

        public static int ShowSigScreen(int show)
        {
            if (!Ready()) return 0;
            panel.Visible = show != 0;
            return 1;
        }

        public static int EnableSigScreen(int enable)
        {
            if (!Ready()) return 0;
            panel.Drawing = enable != 0;
            return 1;
        }

        public static int SetSigLineWidth(int width)
        {
            if (!Ready() || width <= 0) return 0;
            panel.PenWidth = width;
            return 1;
        }

        public static int SetSigLineColor(int r, int g, int b)
        {
            if (!Ready()) return 0;
            panel.PenColor = Color.FromArgb(r, g, b);
            return 1;
        }

        /// <summary>A new background clears the area.</summary>
        public static int SetSigBgColor(int r, int g, int b)
        {
            if (!Ready()) return 0;
            panel.Background = Color.FromArgb(r, g, b);
            panel.Clear();
            return 1;
        }

        public static int ClearSigArea()
        {
            if (!Ready()) return 0;
            panel.Clear();
            return 1;
        }

        public static int SaveSigImage(CipherImageFormat format, string path)
        {
            if (!Ready() || string.IsNullOrEmpty(path)) return 0;
            try
            {
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    if (format == CipherImageFormat.LOCUS)
                    {
                        byte[] text = Encoding.ASCII.GetBytes(panel.Locus());
                        file.Write(text, 0, text.Length);
                    }
                    else
                    {
                        panel.Image.Save(file, format == CipherImageFormat.JPG ? ImageFormat.Jpeg : ImageFormat.Bmp);
                    }
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Loads a BMP/JPG picture or a LOCUS stroke file (told apart by its first line).</summary>
        public static int LoadSigImage(string path)
        {
            if (!Ready()) return 0;
            try
            {
                byte[] data = File.ReadAllBytes(path);
                string head = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, SignaturePanel.LocusHeader.Length));
                if (head == SignaturePanel.LocusHeader)
                {
                    panel.LoadLocus(Encoding.ASCII.GetString(data));
                }
                else
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    using (Image image = Image.FromStream(stream))
                    {
                        panel.LoadPicture(image);
                    }
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int GetSigNetDllVer(ref string version)
        {
            version = Version;
            return 1;
        }

        static bool Ready() { return panel != null && !panel.IsDisposed; }
    }

    /// <summary>The signature area: the pen (left mouse button) draws strokes while drawing is on.</summary>
    class SignaturePanel : Control
    {
        public const string LocusHeader = "LOCUS 1";

        public bool Drawing;
        public int PenWidth = 1;
        public Color PenColor = Color.Black;
        public Color Background = Color.White;
        public Bitmap Image;

        readonly List<Stroke> strokes = new List<Stroke>();
        Stroke current;

        class Stroke
        {
            public int Width;
            public Color Color;
            public List<Point> Points = new List<Point>();
        }

        public SignaturePanel(Rectangle bounds)
        {
            Bounds = bounds;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Image = new Bitmap(bounds.Width, bounds.Height);
            Clear();
        }

        public void Clear()
        {
            strokes.Clear();
            using (Graphics g = Graphics.FromImage(Image)) g.Clear(Background);
            Invalidate();
        }

        public void LoadPicture(Image picture)
        {
            Clear();
            using (Graphics g = Graphics.FromImage(Image)) g.DrawImage(picture, 0, 0, picture.Width, picture.Height);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Drawing || e.Button != MouseButtons.Left) return;
            current = new Stroke { Width = PenWidth, Color = PenColor };
            current.Points.Add(e.Location);
            strokes.Add(current);
            Draw(current, current.Points.Count - 1);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (current == null) return;
            current.Points.Add(e.Location);
            Draw(current, current.Points.Count - 1);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            current = null;
        }

        /// <summary>Draws the stroke's segment ending at point i (a dot for its first point).</summary>
        void Draw(Stroke stroke, int i)
        {
            using (Graphics g = Graphics.FromImage(Image))
            using (Pen pen = new Pen(stroke.Color, stroke.Width))
            {
                Point to = stroke.Points[i];
                if (i == 0)
                {
                    using (Brush brush = new SolidBrush(stroke.Color))
                        g.FillRectangle(brush, to.X - stroke.Width / 2, to.Y - stroke.Width / 2, stroke.Width, stroke.Width);
                }
                else
                {
                    g.DrawLine(pen, stroke.Points[i - 1], to);
                }
            }
            Invalidate();
        }

        /// <summary>LOCUS text: a header, the size and background, then one line per stroke
        /// (width, colour, the points).</summary>
        public string Locus()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(LocusHeader);
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:X6}", Width, Height, Background.ToArgb() & 0xFFFFFF));
            foreach (Stroke stroke in strokes)
            {
                text.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:X6}", stroke.Width, stroke.Color.ToArgb() & 0xFFFFFF);
                foreach (Point p in stroke.Points) text.AppendFormat(CultureInfo.InvariantCulture, " {0},{1}", p.X, p.Y);
                text.AppendLine();
            }
            return text.ToString();
        }

        public void LoadLocus(string text)
        {
            string[] lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string[] head = lines[1].Split(' ');
            Background = Color.FromArgb(255, Color.FromArgb(int.Parse(head[2], NumberStyles.HexNumber)));
            Clear();
            for (int l = 2; l < lines.Length; l++)
            {
                string[] parts = lines[l].Split(' ');
                Stroke stroke = new Stroke { Width = int.Parse(parts[0]), Color = Color.FromArgb(255, Color.FromArgb(int.Parse(parts[1], NumberStyles.HexNumber))) };
                strokes.Add(stroke);
                for (int i = 2; i < parts.Length; i++)
                {
                    string[] xy = parts[i].Split(',');
                    stroke.Points.Add(new Point(int.Parse(xy[0]), int.Parse(xy[1])));
                    Draw(stroke, stroke.Points.Count - 1);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(Image, 0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Image != null) { Image.Dispose(); Image = null; }
            base.Dispose(disposing);
        }
    }
}
