/*
 * Entry point: creates a Gra and hands control to its Run method.
 */
namespace PierwszaGra
{
    class Program
    {

        private static void Main(string[] args)
        {
            Gra _game = new Gra();
            _game.Run();
        }

    }
}
