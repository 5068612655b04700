/*
 * Holds a fixed list of short strings, exposed as a settable, publicly readable list property.
 */
using System.Collections.Generic;

namespace Shared.Pages.TriviaPages
{
    class BadWords
    {
        public List<string> BadWordsAndPhrases { get; set; } = new List<string>{ 
                "Your moms taint", "weeniebutt", "poopoo", "Fock my osshole", "flappy poosey lips", "FLICK YOU", "Sucka da pipi" };

    }
}
