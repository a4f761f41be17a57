/*
 * Draws every registered object as a sprite each frame and sizes a circular arena from the
 * viewport. LoadContent gives each registered object the same texture with a centred origin and
 * builds the Arena. Draw renders objects in registration order, and RadiansToPosition turns an
 * angle around a centre into a screen point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace XnaUberPong
{
    /// <summary>
    /// Circle that orbiting objects are placed on; DisplayMgr.LoadContent creates it, so Arena is
    /// null until then.
    /// </summary>
    class Arena
    {
        private Vector2 mCenter;
        private float mRadius;

        public Vector2 Center { get { return mCenter; } set { mCenter = value; } }
        public float Radius { get { return mRadius; } set { mRadius = value; } }

        public Arena(Vector2 center, float radius)
        {
            Center = center;
            Radius = radius;
        }
    }

    public sealed class DisplayMgr : DrawableGameComponent
    {
        private static SpriteBatch mSpriteBatch;

        public static SpriteBatch SpriteBatch { set { mSpriteBatch = value; } get { return mSpriteBatch; } }

        private Arena mArena;
        
        internal Arena Arena
        {
            get
            {
                return mArena;
            }

            set
            {
                mArena = value;
            }
        }

        private static DisplayMgr _instance;
        public static DisplayMgr Instance { get { return _instance; } }

        private List<IDrawableObject> mDrawableObjects = new List<IDrawableObject>();

        private static GraphicsDeviceManager _graphics;

        public DisplayMgr(Game game)
            : base(game)
        {
            _instance = this;
            _graphics = new GraphicsDeviceManager(game);
        }

        public static GraphicsDeviceManager Graphics
        {
            get { return _graphics; }
        }

        public override void Initialize()
        {
            LoadContent();
        }

        public void RegisterDrawableObject(IDrawableObject obj)
        {
            mDrawableObjects.Add(obj);
        }

        protected override void LoadContent()
        {
            mSpriteBatch = new SpriteBatch(Graphics.GraphicsDevice);

            // Only objects registered before this runs get a sprite and origin; UberPongGame
            // registers its players before base.Initialize, ahead of this call.
            foreach (IDrawableObject drawable in mDrawableObjects)
            {
                drawable.Sprite = Game.Content.Load<Texture2D>("Sprites\\enemy");
                // Centre of the texture, so the rotation passed in Draw turns the sprite about its
                // middle; integer division means a 33x33 texture gives (16,16).
                drawable.Origin = new Vector2(drawable.Sprite.Width / 2, drawable.Sprite.Height / 2);
            }

            // Example: an 800x480 viewport gives centre (400,240) and radius min(400,240) - 20 =
            // 220, leaving a 20 pixel margin to the nearer edge.
            Arena = new Arena(new Vector2(Graphics.GraphicsDevice.Viewport.Width / 2, Graphics.GraphicsDevice.Viewport.Height / 2), Math.Min(Graphics.GraphicsDevice.Viewport.Width / 2, Graphics.GraphicsDevice.Viewport.Height / 2) - 20);

            base.LoadContent();
        }

        public override void Draw(GameTime gameTime)
        {
            Graphics.GraphicsDevice.Clear(Color.CornflowerBlue);

            mSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            for (int i = 0; i < mDrawableObjects.Count; i++)
                SpriteBatch.Draw(mDrawableObjects[i].Sprite, mDrawableObjects[i].Position, null, Color.White, mDrawableObjects[i].Rotation, mDrawableObjects[i].Origin, 1, SpriteEffects.None, 0);
            
            mSpriteBatch.End();
        }

        // Object at radius 'radius' and angle 'angle' relative to object at 'origin'
        public static Vector2 RadiansToPosition(float angle, Vector2 origin, float radius)
        {
            // Angle 0 lies to the right of origin; since screen Y grows downward, a larger angle
            // moves clockwise on screen, e.g. π/2 with radius 220 gives origin + (0,220).
            return new Vector2((float)(origin.X + Math.Cos(angle) * (radius)), (float)(origin.Y + Math.Sin(angle) * (radius)));
        }
    }
}
