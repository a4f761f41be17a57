/*
 * A bat controlled by two keys that orbits the arena centre. ProcessInput, run by InputMgr, turns
 * the key pair into a desired direction, and Tick, run by UpdateMgr, steps the angle and places
 * the bat on the arena circle. The IDrawableObject properties forward to a private Bat record that
 * DisplayMgr fills and draws. Tick needs DisplayMgr's Arena, which exists only after
 * DisplayMgr.LoadContent.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XnaUberPong
{
    public enum DesiredMoveFlagTypes
    {
        MOVEFLAG_CW,
        MOVEFLAG_CCW,
        MOVEFLAG_NONE,
    };

    public class Player : IInputReceiver, ITickableObject, IDrawableObject
    {
        private DesiredMoveFlagTypes mDesiredMoveFlag = new DesiredMoveFlagTypes();
        private Keys mCWKey;
        private Keys mCCWKey;

        public DesiredMoveFlagTypes DesiredMoveFlag
        {
            get { return mDesiredMoveFlag; }
            set { mDesiredMoveFlag = value; }
        }

        public Keys CWKey
        {
            get { return mCWKey; }
            set { mCWKey = value; }
        }

        public Keys CCWKey
        {
            get { return mCCWKey; }
            set { mCCWKey = value; }
        }

        public Player(Keys _CWKey, Keys _CCWKey)
        {
            CWKey = _CWKey;
            CCWKey = _CCWKey;
        }

        public void ProcessInput()
        {
          // Holding both keys matches none of the three tests, so the previous direction stays in
          // effect.
          if (InputMgr.Instance.CurrKeyboardState.IsKeyDown(CWKey) && InputMgr.Instance.CurrKeyboardState.IsKeyUp(CCWKey))
            DesiredMoveFlag = DesiredMoveFlagTypes.MOVEFLAG_CW;

          if (InputMgr.Instance.CurrKeyboardState.IsKeyDown(CCWKey) && InputMgr.Instance.CurrKeyboardState.IsKeyUp(CWKey))
            DesiredMoveFlag = DesiredMoveFlagTypes.MOVEFLAG_CCW;

          if (InputMgr.Instance.CurrKeyboardState.IsKeyUp(CCWKey) && InputMgr.Instance.CurrKeyboardState.IsKeyUp(CWKey))
            DesiredMoveFlag = DesiredMoveFlagTypes.MOVEFLAG_NONE;
        
        }

        /// <summary>
        /// Holds the draw state; the four properties below read and write its fields directly.
        /// </summary>
        private class Bat
        {
            public Texture2D mSprite;
            public Vector2 mPosition;
            public float mRotation;
            public Vector2 mOrigin;
        }

        private Bat mBat = new Bat();

        public Texture2D Sprite
        {
            get { return mBat.mSprite; }
            set { mBat.mSprite = value; }
        }

        public Vector2 Position
        {
            get { return mBat.mPosition; }
            set { mBat.mPosition = value; }
        }

        public float Rotation
        {
            get { return mBat.mRotation; }
            set { mBat.mRotation = value; }
        }

        public Vector2 Origin
        {
            get { return mBat.mOrigin; }
            set { mBat.mOrigin = value; }
        }
        
        /// <summary>
        /// Each tick moves 0.1 radians, about 63 ticks per full circle, and Rotation is not wrapped
        /// to 0..2π. MOVEFLAG_NONE matches no case, yet the position is still recomputed.
        /// </summary>
        public void Tick()
        {
          switch (DesiredMoveFlag)
          {
            case DesiredMoveFlagTypes.MOVEFLAG_CW:
              Rotation += .1f;
              break;
            case DesiredMoveFlagTypes.MOVEFLAG_CCW:
              Rotation += -0.1f;
              break;
          }
          // Rotation is both the orbit angle and the sprite's facing; e.g. Rotation π with centre
          // (400,240) and radius 220 places the bat at (180,240).
          Position = DisplayMgr.RadiansToPosition(Rotation, DisplayMgr.Instance.Arena.Center, DisplayMgr.Instance.Arena.Radius);
        }

        private static Vector2 RadiansToPosition(float angle, Vector2 origin, float radius)
        {
          return new Vector2((float)(origin.X + Math.Cos(angle) * (radius)), (float)(origin.Y + Math.Sin(angle) * (radius)));
        }
    }
}
