using Microsoft.Xna.Framework;

namespace reTension
{
    /// <summary>
    /// The view: the camera sits at targetPosition and looks straight down the Z axis at the cards,
    /// which lie at Z 0 and rise toward it. X, Y and Z are set first and then copied into
    /// targetPosition.
    /// </summary>
    class Camera
    {
        public static float X = 0;
        public static float Y = 0;
        public static float Z = 0;
        public static Vector3 targetPosition = new Vector3(0, 0, 0);

        public static Matrix View
        {
            get { return Matrix.CreateLookAt(targetPosition, targetPosition + Vector3.Forward, Vector3.Up); }
        }

        public static Matrix Projection
        {
            get
            {
                return Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                    (float)GameMain.WinWidth / GameMain.WinHeight, 1f, 100000f);
            }
        }

    }//ENDClass
}//ENDNamespace
