using Microsoft.Xna.Framework;

namespace reTension
{
    class Helper3D
    {
        /// <summary>
        /// Where a point in the world appears on a screen of width by height pixels, as seen by the
        /// Camera.
        /// </summary>
        public static Point Convert3D2Point(int width, int height, Vector3 point)
        {
            Vector4 clip = Vector4.Transform(point, Camera.View * Camera.Projection);
            return new Point((int)((clip.X / clip.W + 1) * width / 2), (int)((1 - clip.Y / clip.W) * height / 2));
        }

    }//ENDClass
}//ENDNamespace
