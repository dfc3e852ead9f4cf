using System.Drawing;
using System.Drawing.Drawing2D;

namespace CoreWidgets
{
    /// <summary>
    /// Turns a picture into a pure black-and-white bitmap of a given size for the display. A pixel
    /// becomes black when its brightness falls below the method's threshold; invert swaps the two.
    /// </summary>
    public sealed class ImgTools
    {
        private ImgTools()
        {
        }

        /// <summary>
        /// Black where the brightness is below threshold.
        /// </summary>
        public static Bitmap LevelBased(Bitmap image, double threshold, Size size, bool invert)
        {
            float[,] light = Brightness(image, size);
            bool[,] black = new bool[size.Width, size.Height];
            for (int y = 0; y < size.Height; y++)
                for (int x = 0; x < size.Width; x++)
                    black[x, y] = light[x, y] < threshold;
            return ToBitmap(black, invert);
        }

        /// <summary>
        /// Floyd-Steinberg error diffusion: each pixel's error goes 7/16 right, 3/16 down-left,
        /// 5/16 down and 1/16 down-right.
        /// </summary>
        public static Bitmap Floyd(Bitmap image, Size size, bool invert, double threshold)
        {
            float[,] light = Brightness(image, size);
            bool[,] black = new bool[size.Width, size.Height];
            for (int y = 0; y < size.Height; y++)
                for (int x = 0; x < size.Width; x++)
                {
                    black[x, y] = light[x, y] < threshold;
                    float error = light[x, y] - (black[x, y] ? 0f : 1f);
                    Spread(light, x + 1, y, error * 7 / 16);
                    Spread(light, x - 1, y + 1, error * 3 / 16);
                    Spread(light, x, y + 1, error * 5 / 16);
                    Spread(light, x + 1, y + 1, error / 16);
                }
            return ToBitmap(black, invert);
        }

        public static Bitmap Bayer2x2(Bitmap image, Size size, bool invert)
        {
            return Ordered(image, size, invert, 2, 0.5);
        }

        public static Bitmap Bayer3x3(Bitmap image, Size size, bool invert)
        {
            return Ordered(image, size, invert, 3, 0.5);
        }

        public static Bitmap Bayer4x4(Bitmap image, Size size, bool invert)
        {
            return Ordered(image, size, invert, 4, 0.5);
        }

        /// <summary>
        /// A 16x16 ordered matrix; threshold moves every level of the matrix (0.5 leaves it as it is).
        /// </summary>
        public static Bitmap Ordered16x16(Bitmap image, Size size, bool invert, double threshold)
        {
            return Ordered(image, size, invert, 16, threshold);
        }

        private static Bitmap Ordered(Bitmap image, Size size, bool invert, int order, double threshold)
        {
            int[,] matrix = Matrix(order);
            float[,] light = Brightness(image, size);
            bool[,] black = new bool[size.Width, size.Height];
            for (int y = 0; y < size.Height; y++)
                for (int x = 0; x < size.Width; x++)
                {
                    double level = (matrix[x % order, y % order] + 0.5) / (order * order) + threshold - 0.5;
                    black[x, y] = light[x, y] < level;
                }
            return ToBitmap(black, invert);
        }

        /// <summary>
        /// The Bayer matrix of an order that is a power of two, built from the one of half its order,
        /// or the 3x3 one.
        /// </summary>
        private static int[,] Matrix(int order)
        {
            if (order == 1)
                return new int[1, 1];
            if (order == 3)
                return new int[,] { { 0, 7, 3 }, { 6, 5, 2 }, { 4, 1, 8 } };
            int half = order / 2;
            int[,] small = Matrix(half);
            int[,] matrix = new int[order, order];
            for (int y = 0; y < half; y++)
                for (int x = 0; x < half; x++)
                {
                    int v = 4 * small[x, y];
                    matrix[x, y] = v;
                    matrix[x + half, y] = v + 2;
                    matrix[x, y + half] = v + 3;
                    matrix[x + half, y + half] = v + 1;
                }
            return matrix;
        }

        private static void Spread(float[,] light, int x, int y, float error)
        {
            if (x >= 0 && y >= 0 && x < light.GetLength(0) && y < light.GetLength(1))
                light[x, y] += error;
        }

        /// <summary>
        /// The picture scaled to size, as the brightness of each pixel from 0 to 1.
        /// </summary>
        private static float[,] Brightness(Bitmap image, Size size)
        {
            float[,] light = new float[size.Width, size.Height];
            using (Bitmap scaled = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(scaled))
                {
                    g.Clear(Color.White);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, new Rectangle(Point.Empty, size));
                }
                for (int y = 0; y < size.Height; y++)
                    for (int x = 0; x < size.Width; x++)
                        light[x, y] = scaled.GetPixel(x, y).GetBrightness();
            }
            return light;
        }

        private static Bitmap ToBitmap(bool[,] black, bool invert)
        {
            Bitmap result = new Bitmap(black.GetLength(0), black.GetLength(1));
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                    result.SetPixel(x, y, black[x, y] != invert ? Color.Black : Color.White);
            return result;
        }
    }
}
