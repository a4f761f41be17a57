/*
 * Samples the keyboard once per update and lets each registered receiver read the new state, while
 * the previous frame's state is still held in PrevKeyboardState; Escape exits the game. Players
 * reach it through the static Instance.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XnaUberPong
{
    public class InputMgr : GameComponent
    {
        private KeyboardState mCurrKeyboardState;
        private KeyboardState mPrevKeyboardState = Keyboard.GetState();

        public KeyboardState CurrKeyboardState
        {
            get { return mCurrKeyboardState; }
        }

        public KeyboardState PrevKeyboardState
        {
            get { return mPrevKeyboardState; }
        }


        private static InputMgr _instance;
        private List<IInputReceiver> mInputReceivers = new List<IInputReceiver>();

        public static InputMgr Instance { get { return _instance; } }

        public InputMgr(Game game) : base(game)
        {
            _instance = this;
        }

        public override void Initialize()
        {
        }

        public void RegisterInputReceiver(IInputReceiver obj)
        {
            mInputReceivers.Add(obj);
        }

        public override void Update(GameTime gameTime)
        {
            mCurrKeyboardState = Keyboard.GetState();

            mInputReceivers.ForEach(obj => obj.ProcessInput());
                
            if (mCurrKeyboardState.IsKeyDown(Keys.Escape))
                Game.Exit();

            // Kept last so the receivers above can compare current against previous state to
            // detect presses; moving it earlier would make both equal.
            mPrevKeyboardState = mCurrKeyboardState;
        }
    }
}
