namespace XnaUberPong
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Disposing the game releases its graphics device and content when Run returns.
            using (UberPongGame game = new UberPongGame())
            {
                game.Run();
            }
        }
    }
}
