// Stands in for Small Basic's FC controls extension, which no registry serves: the members the program calls, on Windows Forms.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace FC
{
    public static class FCControls
    {
        static int count;

        public static Primitive LastEventSource { get; private set; }

        static Control Find(Primitive name) => GraphicsWindow.Window.Controls[name.ToString()];

        static Primitive Add(string kind, Control control, Primitive width, Primitive height)
        {
            control.Name = kind + ++count;
            control.Size = new Size((int)width, (int)height);
            GraphicsWindow.Window.Controls.Add(control);
            control.BringToFront();
            return control.Name;
        }

        public static Primitive AddRectangle(Primitive width, Primitive height) => Add("Rectangle", new Panel { BackColor = ColorTranslator.FromHtml(GraphicsWindow.BrushColor.ToString()) }, width, height);
        public static Primitive AddLabel(Primitive width, Primitive height, Primitive text) => Add("Label", new Label { Text = text.ToString() }, width, height);
        public static Primitive AddButton(Primitive width, Primitive height, Primitive caption) => Add("Button", new Button { Text = caption.ToString() }, width, height);

        public static Primitive AddImage(Primitive path)
        {
            // Copied into a new Bitmap: Mono draws a JPEG that is loaded straight from its file as nothing.
            var image = new Bitmap(Image.FromFile(path.ToString().Replace('\\', '/')));
            return Add("Image", new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.StretchImage }, image.Width, image.Height);
        }

        public static void Move(Primitive control, Primitive x, Primitive y) => Find(control).Location = new Point((int)x, (int)y);

        public static void SetWidth(Primitive control, Primitive width)
        {
            var found = Find(control);
            var image = (found as PictureBox)?.Image;
            found.Size = new Size((int)width, image == null ? found.Height : image.Height * (int)width / image.Width);
        }

        public static Primitive GetBackground(Primitive control) => ColorTranslator.ToHtml(Find(control).BackColor);
        public static void SetBackground(Primitive control, Primitive color) => Find(control).BackColor = ColorTranslator.FromHtml(color.ToString());

        public static void RegisterMouseDownEvent(Primitive control, Primitive subName)
        {
            var sub = typeof(_SmallBasicProgram).GetMethod(subName.ToString(), BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            Find(control).MouseDown += (sender, e) =>
            {
                LastEventSource = control;
                sub.Invoke(null, null);
            };
        }

        public static void MoveAsAnimation(Primitive control, Primitive x, Primitive y, Primitive milliseconds)
        {
            var moving = Find(control);
            var from = moving.Location;
            var started = DateTime.Now;
            var timer = new Timer { Interval = 15, Enabled = true };
            timer.Tick += (sender, e) =>
            {
                var done = Math.Min(1, (DateTime.Now - started).TotalMilliseconds / (int)milliseconds);
                moving.Location = new Point(from.X + (int)(((int)x - from.X) * done), from.Y + (int)(((int)y - from.Y) * done));
                if (done == 1)
                {
                    timer.Dispose();
                }
            };
        }
    }
}
