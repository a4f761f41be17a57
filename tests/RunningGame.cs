using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Xunit;

namespace XnaUberPong.Tests
{
    /// <summary>
    /// Runs one UberPongGame at a time, each made and run on the same thread, since MonoGame ties
    /// itself to the first thread that made a Game; keys are pressed with xdotool.
    /// </summary>
    public sealed class RunningGame : IDisposable
    {
        private static readonly BlockingCollection<Action> Jobs = new BlockingCollection<Action>();

        static RunningGame()
        {
            new Thread(() => { foreach (Action job in Jobs.GetConsumingEnumerable()) job(); }) { IsBackground = true }.Start();
        }

        public UberPongGame Game { get; }
        public Task Ran { get; }

        public RunningGame()
        {
            var made = new TaskCompletionSource<UberPongGame>();
            var ran = new TaskCompletionSource();
            Jobs.Add(() =>
            {
                try
                {
                    // Not disposed: MonoGame's SDL and OpenGL crash when a game is made after one
                    // was disposed in the same process.
                    UberPongGame game = new UberPongGame();
                    made.SetResult(game);
                    game.Run();
                    ran.SetResult();
                }
                catch (Exception e)
                {
                    made.TrySetException(e);
                    ran.TrySetException(e);
                }
            });
            Game = made.Task.Result;
            Ran = ran.Task;
            Assert.True(SpinWait.SpinUntil(() => Game.Players[0].Position != Vector2.Zero, 10000), "the game ran no frame");
            Thread.Sleep(200);
        }

        public static void KeyDown(string key) { Xdotool("keydown " + key); Thread.Sleep(300); }

        public static void KeyUp(string key) { Xdotool("keyup " + key); Thread.Sleep(100); }

        public static void Hold(string key) { KeyDown(key); KeyUp(key); }

        private static void Xdotool(string arguments)
        {
            using (Process xdotool = Process.Start("xdotool", arguments))
                xdotool.WaitForExit();
        }

        public void Dispose()
        {
            if (!Ran.IsCompleted)
                Hold("Escape");
            if (!Ran.Wait(5000))
                Game.Exit();
            Ran.Wait(5000);
        }
    }
}
