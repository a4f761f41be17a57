/*
 * xUnit tests that drive a live UberPongGame through RunningGame, which starts the game on a
 * shared game thread and presses real keys with xdotool. Each game test holds its RunningGame in a
 * using block, so Dispose ends that run before the next one starts. Rotations and positions are
 * read from the test thread while the game keeps updating them. The last test touches only
 * Singleton and starts no game.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace XnaUberPong.Tests
{
    public class GameTests
    {
        [Fact]
        public void StartPutsTheBatsOnOppositeSidesOfTheCentredArena()
        {
            using (var run = new RunningGame())
            {
                Viewport viewport = run.Game.GraphicsDevice.Viewport;
                var centre = new Vector2(viewport.Width / 2, viewport.Height / 2);
                // With an 800x480 viewport, the centre is (400,240) and the radius is 240-20=220,
                // so player 0 should be at (620,240) and player 1 at x=180.
                float radius = Math.Min(viewport.Width / 2, viewport.Height / 2) - 20;
                Texture2D sprite = run.Game.Content.Load<Texture2D>("Sprites\\enemy");
                Player[] players = run.Game.Players.ToArray();

                Assert.Equal(new[] { 0f, (float)Math.PI }, players.Select(p => p.Rotation));
                Assert.Equal(centre + new Vector2(radius, 0), players[0].Position);
                // Player 1 is compared to three decimal places rather than exactly.
                Assert.Equal(centre.X - radius, players[1].Position.X, 3);
                Assert.Equal(centre.Y, players[1].Position.Y, 3);
                foreach (Player player in players)
                {
                    Assert.Same(sprite, player.Sprite);
                    Assert.Equal(new Vector2(sprite.Width / 2, sprite.Height / 2), player.Origin);
                }
            }
        }

        [Theory]
        [InlineData(0, "Right", "Left")]
        [InlineData(1, "d", "a")]
        public void EachPlayerTurnsItsOwnBatWithItsTwoKeys(int index, string clockwise, string counterClockwise)
        {
            using (var run = new RunningGame())
            {
                // 1 - index picks the other bat for index 0 or 1.
                Player player = run.Game.Players[index], other = run.Game.Players[1 - index];
                float start = player.Rotation, otherStart = other.Rotation;

                RunningGame.Hold(clockwise);
                float turned = player.Rotation;
                Assert.True(turned > start, "clockwise grows the angle");

                RunningGame.Hold(counterClockwise);
                float back = player.Rotation;
                Assert.True(back < turned, "counter-clockwise shrinks the angle");

                // After a pause with no key held, the rotation must not have moved, and the other
                // bat must not have turned at all.
                Thread.Sleep(300);
                Assert.Equal(back, player.Rotation);
                Assert.Equal(otherStart, other.Rotation);
            }
        }

        [Fact]
        public void BothKeysHeldKeepTheLastDirection()
        {
            using (var run = new RunningGame())
            {
                Player player = run.Game.Players[0];
                RunningGame.KeyDown("Right");
                float turned = player.Rotation;
                RunningGame.KeyDown("Left");
                float afterBoth = player.Rotation;
                RunningGame.KeyUp("Left");
                RunningGame.KeyUp("Right");

                // Right stays held while Left is pressed, so a growing angle means Right still
                // wins.
                Assert.True(afterBoth > turned, "both keys held: still clockwise");
            }
        }

        [Fact]
        public async Task EscapeEndsTheRun()
        {
            using (var run = new RunningGame())
            {
                RunningGame.Hold("Escape");
                // WhenAny returns Ran only if the game exits within 5 seconds; otherwise it
                // returns the delay task and Assert.Same fails.
                Assert.Same(run.Ran, await Task.WhenAny(run.Ran, Task.Delay(5000)));
            }
        }

        [Fact]
        public void SingletonHandsOutOneInstanceToEveryThread()
        {
            // The barrier releases all 16 calls together so they race on Instance; LongRunning
            // gives each call its own thread, so all 16 can block at the barrier at once.
            var start = new Barrier(16);
            Task<Singleton>[] calls = Enumerable.Range(0, 16)
                .Select(_ => Task.Factory.StartNew(() => { start.SignalAndWait(); return Singleton.Instance; }, TaskCreationOptions.LongRunning))
                .ToArray();

            // Distinct leaves a single element only if all 16 results are equal.
            Assert.Single(calls.Select(call => call.Result).Distinct());
        }
    }
}
