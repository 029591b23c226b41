/*
 * Builds random character names and hobbies from comma-separated text assets, and picks a random
 * country sprite. Each word list is parsed on its first request, filtered, and cached in a private
 * list, so later calls reuse it. A full name joins a prefix from a fixed array, a first name and a
 * last name from GetLastName.
 */
using UnityEngine;
using System.Collections.Generic;

public class Names : MonoBehaviour
{
    public TextAsset femaleNamesAsset, maleNamesAsset, lastNamesAsset, hobbies;
    public Sprite[] countries;

    private List<string> femaleNames, maleNames, lastNames, hobbiesStrings;

    /// <summary>
    /// Filters whichever first-name lists are already loaded, dropping names longer than 10
    /// characters.
    /// </summary>
    private void RemoveOversize()
    {
        if (femaleNames != null)
            femaleNames.RemoveAll(x => x.Length > 10);
        if (maleNames != null)
            maleNames.RemoveAll(x => x.Length > 10);
    }



    public string GetFemaleName()
    {
        string[] initials = { "Vir", "Bet", "Sech", "Kar", "Rat" };
        if (femaleNames == null)
        {
            // Newlines are removed before splitting, so "Anna,\nMaria" becomes "Anna,Maria" and
            // yields two entries.
            femaleNames = new List<string>
        (femaleNamesAsset.text.Replace(System.Environment.NewLine, "")
        .Split(','));

            RemoveOversize();
        }
        return UtilsBeforeInit.Random(initials) + " " + UtilsBeforeInit.Random(femaleNames) + " " + GetLastName();
    }

    public string GetMaleName()
    {
        string[] initials = { "Lex", "Het", "Oct", "Kart", "Bef " };
        if (maleNames == null)
        {
            maleNames = new List<string>
        (maleNamesAsset.text.Replace(System.Environment.NewLine, "")
        .Split(','));
            RemoveOversize();
        }

        return UtilsBeforeInit.Random(initials) + " " + UtilsBeforeInit.Random(maleNames) + " " + GetLastName();

    }

    public string GetLastName()
    {
        if (lastNames == null)
        {
            lastNames = new List<string>
        (lastNamesAsset.text.Replace(System.Environment.NewLine, "")
        .Split(','));
            // Keeps last names of 2 to 6 characters, e.g. "Smith" (5) stays, "Johnson" (7) goes.
            lastNames.RemoveAll(x => x.Length > 6 || x.Length == 1);
        }

        return UtilsBeforeInit.Random(lastNames);
    }

    public string GetHobby()
    {
        if (hobbiesStrings == null)
        {
            hobbiesStrings = new List<string>
        (hobbies.text.Replace(System.Environment.NewLine, "")
        .Split(','));

            // Entries that begin with a dash are dropped; Trim below removes spaces left after
            // commas.
            hobbiesStrings.RemoveAll(x => x.StartsWith("-"));
        }

        return UtilsBeforeInit.Random(hobbiesStrings).Trim();
    }

    public Sprite GetCountries()
    {
        return UtilsBeforeInit.Random(countries);
    }
}
