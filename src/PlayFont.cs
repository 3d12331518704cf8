/*
 * Holds font settings (name, size, color and an integer edge value) and converts them to and from
 * one string of four semicolon-separated fields, with the color stored as its signed ARGB integer.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace MPlayer
{
    public class PlayFont
    {
        public string Fontname { get; set; }

        public int Fontsize { get; set; }

        public Color Fontcolor { get; set; }

        public int Edge { get; set; }

        public PlayFont(string Fontname, int Fontsize, Color Fontcolor, int Edge)
        {
            this.Fontname = Fontname;
            this.Fontsize = Fontsize;
            this.Fontcolor = Fontcolor;
            this.Edge = Edge;
        }

        /// <summary>
        /// "Arial;12;-65536;1" gives Arial, size 12, opaque red (ARGB 0xFFFF0000) and edge 1. Null
        /// or empty input leaves every property at its default. Fewer than four fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        public PlayFont(string Font)
        {
            if (string.IsNullOrEmpty(Font))
                return;
            string[] strArray = Font.Split(new char[1] { ';' });
            this.Fontname = strArray[0];
            this.Fontsize = Convert.ToInt32(strArray[1]);
            this.Fontcolor = Color.FromArgb(Convert.ToInt32(strArray[2]));
            this.Edge = Convert.ToInt32(strArray[3]);
        }

        /// <summary>
        /// Writes the fields in the order the string constructor reads them.
        /// </summary>
        public string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(this.Fontname);
            stringBuilder.Append(';');
            stringBuilder.Append(this.Fontsize);
            stringBuilder.Append(';');
            stringBuilder.Append(this.Fontcolor.ToArgb());
            stringBuilder.Append(';');
            stringBuilder.Append(this.Edge);
            return stringBuilder.ToString();
        }
    }
}
