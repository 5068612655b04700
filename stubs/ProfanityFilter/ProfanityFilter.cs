// Stand-in for ProfanityFilter.ProfanityFilter (Profanity.Detector), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace ProfanityFilter
{
    /// <summary>
    /// Finds whole words of a small built-in list of common English profanities, ignoring case.
    /// </summary>
    public class ProfanityFilter
    {
        private static readonly HashSet<string> Words = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "arse", "arsehole", "arses",
            "ass", "asses", "asshole", "assholes",
            "bastard", "bastards",
            "bitch", "bitches", "bitching", "bitchy",
            "bollocks",
            "bullshit",
            "cock", "cocks", "cocksucker",
            "crap", "crappy",
            "cunt", "cunts",
            "damn", "damned", "dammit", "goddamn", "goddamned",
            "dick", "dicks", "dickhead",
            "douche", "douchebag",
            "fag", "faggot",
            "fuck", "fucked", "fucker", "fuckers", "fucking", "fucks", "motherfucker", "motherfucking",
            "jackass",
            "nigga", "nigger",
            "piss", "pissed",
            "prick", "pricks",
            "pussy",
            "retard", "retarded",
            "shit", "shits", "shitty", "shitting",
            "slut", "sluts",
            "twat",
            "wank", "wanker",
            "whore", "whores",
        };

        private static readonly Regex WordPattern = new Regex("[A-Za-z]+", RegexOptions.Compiled);

        /// <summary>
        /// The listed words found in the text as whole words, once each, in the order they first
        /// appear, in lower case (the project lower-cases the text before removing them). Empty for
        /// null or empty text.
        /// </summary>
        public ReadOnlyCollection<string> DetectAllProfanities(string sentence)
        {
            var found = new List<string>();
            if (string.IsNullOrEmpty(sentence))
            {
                return found.AsReadOnly();
            }

            foreach (Match match in WordPattern.Matches(sentence))
            {
                var word = match.Value.ToLowerInvariant();
                if (Words.Contains(word) && !found.Contains(word))
                {
                    found.Add(word);
                }
            }
            return found.AsReadOnly();
        }
    }
}
