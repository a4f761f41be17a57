using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XnaUberPong
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class UberPongGame : Game
    {
        private InputMgr inputMgr;
        private UpdateMgr updateMgr;
        private DisplayMgr displayMgr;

        public List<Player> Players { get; set; } 

        public UberPongGame()
            : base()
        {
            Content.RootDirectory = "Content";

            // Each manager stores itself as the static Instance when constructed, so they must be
            // created before Initialize uses InputMgr.Instance, UpdateMgr.Instance and
            // DisplayMgr.Instance.
            this.inputMgr = new InputMgr(this);
            this.updateMgr = new UpdateMgr(this);
            this.displayMgr = new DisplayMgr(this);
            // Components are updated in the order added, so input is read before players tick and
            // move.
            Components.Add(inputMgr);
            Components.Add(updateMgr);
            Components.Add(displayMgr);


            this.Players = new List<Player>();
            // Each player is built with its clockwise key first and its counter-clockwise key
            // second.
            this.Players.Add(new Player(Keys.Right, Keys.Left));
            this.Players.Add(new Player(Keys.D, Keys.A));
        }
        
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Players must be registered with the display manager before base.Initialize, because
            // DisplayMgr.Initialize loads each registered player's sprite.
            foreach (IInputReceiver inputReceiver in Players)
                InputMgr.Instance.RegisterInputReceiver(inputReceiver);
            foreach (ITickableObject tickable in Players)
                UpdateMgr.Instance.RegisterTickableObject(tickable);
            foreach (IDrawableObject drawable in Players)
                DisplayMgr.Instance.RegisterDrawableObject(drawable);

            // This spreads players evenly around the circle. With two players the angles are 0 and
            // pi, so they start on opposite sides of the arena.
            for (int i = 0; i < Players.Count; i++)
            {
                Players[i].Rotation = i * ((float)Math.PI * 2 / Players.Count);
            }

            // base.Initialize initializes the components, and DisplayMgr.Initialize loads its
            // content, which builds the Arena that Player.Tick reads.
            base.Initialize();
            // This call runs LoadContent directly from Initialize.
            LoadContent();
            
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            base.LoadContent();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
