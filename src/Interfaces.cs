/*
 * Contracts the managers call: InputMgr calls ProcessInput, UpdateMgr calls Tick, and DisplayMgr
 * sets Sprite and Origin and draws from all four fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace XnaUberPong
{
    public interface IInputReceiver
    {
        void ProcessInput();
    }

    public interface ITickableObject
    {
        void Tick();
    }

    public interface IDrawableObject
    {
      Texture2D Sprite{get;set;}
      Vector2 Position{get;set;}
      float Rotation{get;set;}
      Vector2 Origin{get;set;}
    }
}
