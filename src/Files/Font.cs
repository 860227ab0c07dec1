/*
 * A class with no members beyond a constructor that does nothing.
 */
namespace PierwszaGra.Files
{
    class Font
    {
        public Font()
        {


        }
    }
}
