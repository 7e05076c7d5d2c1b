/*
 * Reads a photometric file and draws a square greyscale preview of its light spread. Calculator
 * takes the numbers after the TILT line into vertical angles and intensities. For each pixel it
 * finds the angle from the light with angle2 and the distance with distance, interpolates the
 * intensity at that angle and divides it by the distance. The right half is computed and mirrored
 * onto the left, into a pinned int buffer the bitmap draws from.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Windows.Forms;

namespace Main_Dialog.Classess
{
    class web_preview
    {
        /// <summary>
        /// Vertical angles and their intensities from the last parsed file; both are set to null
        /// when the count cannot be parsed.
        /// </summary>
        double[] vert;
        double[] intensiti;

        /// <summary>
        /// The pixel buffer is pinned so the Bitmap can use it directly. The handle stays allocated
        /// until the next call, so the returned Bitmap must be done with by then.
        /// </summary>
        protected GCHandle BitsHandle { get; private set; }


        /// <summary>
        /// Angle in degrees between the ray from (start1,start2) to (end1,end2) and the ray from
        /// (start1,start2) to (width/2,width). Calculator passes start1 = width/2, so the reference
        /// points straight down the image. Example: width 200, source (100,100) and pixel (150,100)
        /// give a cosine of 0, so 90 degrees.
        /// </summary>
        private double angle2(int start1, int start2, int end1, int end2, int distan, int width)
        {
            double dx1 = end1 - start1;
            double dx2 = end2 - start2;
            double dx3 = distan * distan;

            double lenght = Math.Pow(dx1 * dx1 + dx2 * dx2 + dx3, 0.5);
            double dx32 = width / 2 - start1;
            double dx33 = width - start2;
            double lenght2 = Math.Pow(dx32 * dx32 + dx33 * dx33, 0.5);

            return Math.Acos(dx1 / lenght * dx32 / lenght2 + dx2 / lenght * dx33 / lenght2) * 180 / Math.PI;
        }
        private double distance(int start1, int start2, int end1, int end2)
        {
            return Math.Pow((start1 - end1) * (start1 - end1) + (start2 - end2) * (start2 - end2), 0.5);
        }
        public Bitmap Calculator(string Input_Ies_Path, int widht)
        {
            bool next = false;
            string buffer = "";
            using (StreamReader reader = new StreamReader(Input_Ies_Path))
            {

                bool at_end = false;

                string txt = "";
                bool start_hold = false;

                // Lines after the first line containing "TILT" are joined with spaces into buffer.
                // at_end is read before ReadLine, so one extra empty line can be appended at the end,
                // which the null check turns into "".
                while (!at_end)
                {

                    at_end = reader.EndOfStream;

                    txt = reader.ReadLine() ?? "";

                    txt = txt.ToUpper(new CultureInfo("en-US"));
                    if (start_hold)
                    {
                        buffer = buffer + txt + " ";
                    }

                    if (txt.Contains("TILT"))
                    {
                        start_hold = true;
                    }
                }
                reader.Close();
            }
            // Collapses runs of spaces so Split yields one token per number.
            for (int i = 0; i < buffer.Length; buffer = buffer.Replace("  ", " "), i++) ;
            string[] result = buffer.Split(new char[] { ' ' });
            bool error = false;
            int number_of_vert = 0;


            try
            {

                // Token 3 is the vertical angle count and token 4 the horizontal count; vertical
                // angles start at token 13, and intensities are read from just after both angle
                // lists.
                number_of_vert = short.Parse(result[3]);

            }
            catch
            {
                error = true;
                vert = null;
                intensiti = null;
            }
            if (!error)
            {
                int number_of_int = short.Parse(result[4]);

                vert = new double[number_of_vert];
                intensiti = new double[number_of_vert];
                for (int i = 0; i < vert.Length; i++)
                {
                    vert[i] = System.Convert.ToDouble(result[13 + i], CultureInfo.InvariantCulture);
                    intensiti[i] = System.Convert.ToDouble(result[number_of_vert + number_of_int + 13 + i], CultureInfo.InvariantCulture);
                }
                // Angles running from 0 to 180 place the light at the image centre; any other
                // range places it on the top edge.
                if (vert[vert.Length - 1] == 180 & vert[0] == 0)
                {
                    next = true;
                }
                else
                {
                    next = false;
                }
            }
            double max_w = 0;
            for (int i = 0; i < intensiti.Length; i++)
            {
                if (intensiti[i] > max_w)
                {
                    max_w = intensiti[i];
                }

            }

            int[] bits = new int[widht * widht];
            if (BitsHandle.IsAllocated) BitsHandle.Free();
            BitsHandle = GCHandle.Alloc(bits, GCHandleType.Pinned);
            Bitmap destinationBit = new Bitmap(widht, widht, widht * 4, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, BitsHandle.AddrOfPinnedObject());

            double in_a = 0;
            double in_b = 0;

            double ou_a = 0;
            double ou_b = 0;

            int curr_w = 0;

            int start_line = 0;

            if (next)
            {
                start_line = widht / 2;
            }

            int distan = 0;

            // Only columns from the centre rightwards are computed; each value is also written to
            // the mirrored column, e.g. column 150 to 49 when widht is 200.
            for (int i = widht / 2; i < widht; i++)
            {

                for (int j = 0; j < widht; j++)
                {

                    double w = angle2(widht / 2, start_line, i, j, distan, widht);

                    in_a = 0;
                    in_b = 0;
                    ou_a = 0;
                    ou_b = 0;

                    int length = vert.Length - 1;
                    for (int k = 0; k < length; k++)
                    {

                        if (w >= vert[k] & w <= vert[k + 1])
                        {
                            in_a = vert[k];
                            in_b = intensiti[k];
                            ou_a = vert[k + 1];
                            ou_b = intensiti[k + 1];
                            break;
                        }
                    }
                    // Linear interpolation between the bracketing angles: angles 0 and 10 with
                    // intensities 100 and 50 give 80 at 4 degrees. An angle outside every interval
                    // leaves in_a equal to ou_a, so the pixel gets 0.
                    if (Math.Abs(in_a - ou_a) > 0)
                    {
                        w = (Math.Abs(w - in_a) * ou_b + Math.Abs(w - ou_a) * in_b) / Math.Abs(ou_a - in_a);
                    }
                    else
                    {
                        w = 0;
                    }
                    double d = distance(widht / 2, start_line, i, j);

                    // Brightness falls with distance: with widht 200, an intensity equal to max_w
                    // at distance 100 gives 255 × 200 / 300 = 170.
                    curr_w = (int)(w * 255 * widht / (max_w * d * 3));
                    if (curr_w > 255)
                    {
                        curr_w = 255;
                    }
                    if (curr_w < 0)
                    {
                        curr_w = 0;
                    }
                    // bits is row-major with one int per pixel, i the column and j the row,
                    // matching the stride of widht × 4 bytes.
                    int curr = i + j * widht;
                    if (curr < bits.Length)
                    {
                        Color ss = System.Drawing.Color.FromArgb(255, curr_w, curr_w, curr_w);
                        int ss_number = ss.ToArgb();
                        bits[curr] = ss_number;
                        curr = widht - 1 - i + j * widht;
                        bits[curr] = ss_number;
                    }
                }
            }





            return destinationBit;
        }
    }
}
