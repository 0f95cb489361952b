using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace reTension
{
    /// <summary>
    /// One card: its model, where it sits and how it is turned, and what is on its sides. The
    /// face-down side is the round's card back (or NormalTexture for the menu cards), the edge is
    /// the skin named by CurrentTexture, and the face is a picture or rendered text.
    /// </summary>
    public class Card
    {
        /// <summary>
        /// The picture names of the classic pairs: question i matches answer i, a capital letter
        /// and its small letter.
        /// </summary>
        public static string[] ClassicQuestions = Enumerable.Range(0, 26).Select(i => "Classic\\Capital" + (char)('A' + i)).ToArray();
        public static string[] ClassicAnswers = Enumerable.Range(0, 26).Select(i => "Classic\\Small" + (char)('A' + i)).ToArray();

        /// <summary>
        /// Two cards of a pair share a TextIndex; -1 matches nothing.
        /// </summary>
        public int TextIndex;
        public bool isQuestion;
        public string Text;
        public string Name;
        public Model cardModel;
        public bool HideCard = false;
        public bool ShowThisCard = false;
        public bool FlippedOver = false;
        public bool isMatched = false;
        public bool isWild = false;
        public int ZForCard = 0;
        /// <summary>
        /// Turn about the vertical axis: 0 is face down, 3.2 face up.
        /// </summary>
        public float ShowCardRotation = 0;
        public float modelRotation = 0;
        public Vector3 modelPosition;
        public string CurrentTexture = "cardSkin";
        public Texture2D NormalTexture;
        public Texture2D FaceTexture;
        private float scale = 1;

        /// <summary>
        /// Loads the model and keeps it in cardModel. Its Tag becomes the bounding sphere of its
        /// meshes, scaled by scale, which the layout code reads.
        /// </summary>
        public Model Load(string asset, float scale)
        {
            cardModel = GameMain.Main.Content.Load<Model>(asset);
            this.scale = scale;
            BoundingSphere sphere = new BoundingSphere();
            for (int i = 0; i < cardModel.Meshes.Count; i++)
            {
                sphere = i == 0 ? cardModel.Meshes[i].BoundingSphere : BoundingSphere.CreateMerged(sphere, cardModel.Meshes[i].BoundingSphere);
            }
            cardModel.Tag = new BoundingSphere(sphere.Center * scale, sphere.Radius * scale);
            return cardModel;
        }

        /// <summary>
        /// Loads the picture on the card's face.
        /// </summary>
        public void SetBack(string name)
        {
            FaceTexture = GameMain.Main.Content.Load<Texture2D>(name);
        }

        public void Draw()
        {
            if (cardModel == null)
            {
                return;
            }
            Matrix world = Matrix.CreateScale(scale) *
                Matrix.CreateRotationY(ShowCardRotation) *
                Matrix.CreateRotationZ(modelRotation) *
                Matrix.CreateTranslation(modelPosition);
            Texture2D skin = GameMain.Main.Content.Load<Texture2D>("Models\\fbx\\" + CurrentTexture);
            Texture2D back = NormalTexture ?? ActiveGame.CurrentBack;
            foreach (ModelMesh mesh in cardModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.TextureEnabled = true;
                    effect.Texture = mesh.Name == "Face" ? FaceTexture : mesh.Name == "Skin" ? skin : back;
                    effect.World = world;
                    effect.View = Camera.View;
                    effect.Projection = Camera.Projection;
                }
                mesh.Draw();
            }
        }

    }//ENDClass
}//ENDNamespace
