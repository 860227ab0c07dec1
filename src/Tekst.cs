/*
 * Multi-line text block. ChangeTekst cuts a string into rows of length/11 characters, adding a
 * hyphen where a row breaks inside a word. It then creates one SFML Text per row, 17 px apart,
 * starting at the constructor's position. The scale from ChangeScale applies only to rows created
 * after it is set. SetActive and SetUnActive recolor every row.
 */
using System;
using System.Collections.Generic;
using SFML.Graphics;
using SFML.System;

namespace PierwszaGra
{
    public class Tekst : Help
    {
        Text[] Description;
        Font Almendra = new Font("./font/Almendra.otf");
        string[] text;
        public int RowCount;
        private float Scale = 0.7f;
        public Tekst(float positionX, float positionY)
        {
            position.X = positionX;
            position.Y = positionY;
            Initialize();
        }
        public void ChangeTekst(string tekst, int length)
        {
            // The row width is length/11, so length must be at least 11 or the division by zero
            // throws. Example: 100 characters with length 400 give width 36 and 100/36 + 1 = 3
            // rows, covering 0–35, 36–71 and 72–99. When the text length is an exact multiple of
            // the width, the last row is empty.
            RowCount = tekst.Length / (length/11)+1;
            Description = new Text[RowCount];
            text = new string[RowCount];
            Initialize();
            for (int c = 0; c < RowCount; c++)
            {
                if ( c < RowCount-1)
                {
                    // Every row except the last is exactly one width long.
                    text[c] = tekst.Substring(c * (length/11), length/11);
                    // A row ending in a space loses that space. Otherwise a hyphen is added, which
                    // makes the row one character longer than the width.
                    if (text[c].EndsWith(" ")) text[c] = text[c].Remove(length / 11 - 1);
                    else text[c] += "-";
                }
                else
                {
                    // The last row takes whatever is left, which can be empty.
                    text[c] = tekst.Substring(c * (length/11));
                }
                // When a row starts with a space, or the last row is empty, the word actually
                // ended at the row break. The previous row's hyphen, if it got one, is then
                // removed.
                if (c > 0 && (text[c] == "" || text[c].StartsWith(" ")) && text[c - 1].Length > length / 11)
                {
                    // A Length greater than the width means a hyphen was added, and Remove(width)
                    // cuts it off.
                    text[c - 1] = text[c - 1].Remove(length / 11);
                    Description[c - 1].DisplayedString = text[c - 1];
                }
                Description[c].DisplayedString = text[c];
            }
        }
        /// <summary>
        /// Does nothing until ChangeTekst has set RowCount and allocated Description. In the
        /// constructor, RowCount is still 0.
        /// </summary>
        public void Initialize()
        {
            for (int c = 0; c < RowCount; c++)
            {
                Description[c] = new Text();
                // The Text's default character size is multiplied by Scale and truncated to a
                // whole number.
                Description[c].CharacterSize = (uint)(Description[c].CharacterSize*Scale);
                // Rows are stacked 17 px apart whatever the scale.
                Description[c].Position = new Vector2f(position.X, position.Y  + 17*c);
                Description[c].Font = Almendra;
            }
        }
        public void ChangeScale(float scale)
        {
            Scale = scale;
        }
        public void Show(Gameloop game)
        {
            for (int c = 0; c < RowCount; c++)
            {
                game.Window.Draw(Description[c]);
            }
        }
        public void SetActive()
        {
            for (int c = 0; c < RowCount; c++)
            {
                Description[c].Color = Color.Yellow;
            }
        }
        public void SetUnActive()
        {
            for (int c = 0; c < RowCount; c++)
            {
                Description[c].Color = Color.White;
            }
        }
    }
}
