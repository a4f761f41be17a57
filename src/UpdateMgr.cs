/*
 * Calls Tick on every registered object once per game update, in registration order. Objects
 * register through RegisterTickableObject, reached via the static Instance that the constructor
 * sets.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace XnaUberPong
{
    public class UpdateMgr : GameComponent
    {
        private static UpdateMgr _instance;

        public static UpdateMgr Instance { get { return _instance; } }

        private List<ITickableObject> mTickableObjects = new List<ITickableObject>();

        public UpdateMgr(Game game) : base(game)
        {
            _instance = this;
        }

        public override void Initialize()
        {
        }

        public void RegisterTickableObject(ITickableObject obj)
        {
            mTickableObjects.Add(obj);
        }

        public override void Update(GameTime gameTime)
        {
            // No timing is passed, so each Tick advances by a fixed step per update regardless of
            // elapsed time.
            mTickableObjects.ForEach(obj => obj.Tick());
        }
    }
}
