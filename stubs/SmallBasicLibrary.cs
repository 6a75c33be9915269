// Stands in for Small Basic's runtime library, which no registry serves: the members the program calls, on Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        string text;
        Dictionary<string, Primitive> items;

        double? Number => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : (double?)null;

        public static implicit operator Primitive(string text) => new Primitive { text = text };
        public static implicit operator Primitive(double number) => number.ToString(CultureInfo.InvariantCulture);
        public static implicit operator Primitive(bool value) => value ? "True" : "False";
        public static explicit operator int(Primitive value) => (int)(value.Number ?? 0);

        public static Primitive operator +(Primitive a, Primitive b)
        {
            var sum = a.Number + b.Number;
            return sum != null ? (Primitive)sum.Value : a.text + b.text;
        }

        public static Primitive operator <=(Primitive a, Primitive b) => a.Number <= b.Number;
        public static Primitive operator >=(Primitive a, Primitive b) => a.Number >= b.Number;
        public static Primitive operator <(Primitive a, Primitive b) => a.Number < b.Number;
        public static Primitive operator >(Primitive a, Primitive b) => a.Number > b.Number;
        public static Primitive operator ==(Primitive a, Primitive b) => a.Number != null && b.Number != null ? a.Number == b.Number : a.ToString() == b.ToString();
        public static Primitive operator !=(Primitive a, Primitive b) => !ConvertToBoolean(a == b);

        public static bool ConvertToBoolean(Primitive value) => value.text == "True";

        public static Primitive GetArrayValue(Primitive array, Primitive index) => array.items != null && array.items.TryGetValue(index.ToString(), out var value) ? value : new Primitive();

        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var items = new Dictionary<string, Primitive>(array.items ?? new Dictionary<string, Primitive>());
            items[index.ToString()] = value;
            return new Primitive { items = items };
        }

        public override string ToString() => text ?? "";
    }

    public static class GraphicsWindow
    {
        static Form window;
        static readonly Random random = new Random();

        internal static Form Window => window == null || window.IsDisposed ? (window = new Form { BackColor = Color.White }) : window;

        public static Primitive Width { set => Window.ClientSize = new Size((int)value, Window.ClientSize.Height); }
        public static Primitive Height { set => Window.ClientSize = new Size(Window.ClientSize.Width, (int)value); }
        public static Primitive Title { set => Window.Text = value.ToString(); }
        /// <summary>
        /// This stub gives an empty value until one is set, whereas Small Basic's brush starts with
        /// a colour already set.
        /// </summary>
        public static Primitive BrushColor { get; set; }

        public static void Clear() => Window.Controls.Clear();
        public static Primitive GetRandomColor() => "#" + random.Next(0x1000000).ToString("X6");
    }

    public static class TextWindow
    {
        /// <summary>
        /// This stub never pauses, whereas Small Basic waits for a key here when its text window is
        /// showing.
        /// </summary>
        public static void PauseIfVisible()
        {
        }
    }

    public static class Program
    {
        public static Primitive Directory => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        /// <summary>
        /// This stub does nothing here, whereas Small Basic prepares its runtime before the program
        /// runs.
        /// </summary>
        public static void BeginProgram()
        {
        }

        public static void EndProgram() => Application.Run(GraphicsWindow.Window);
    }
}
