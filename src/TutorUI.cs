/*
 * Shows tutorial pages with manual line wrapping and lets the player page back and forth up to the
 * furthest page reached. SetTutor records the page and raises availableID, then copies the
 * localized text one character at a time. Rich-text tags are parsed out, and each visible
 * character after an opening tag is wrapped in its own copy of that tag, so newlines can be
 * inserted between characters without breaking a tag. ResetTutor moves by a clamped offset, and
 * SetButtons colours each arrow red when a move in that direction is possible.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorUI : MonoBehaviour {

    public Text T;
    public int ID;
    int availableID;
    public Button leftB;
    public Button rightB;


    public void SetTutor(int iD)
    {
        // Wrap width is 40 characters for language 0 and 20 otherwise. Language 0 breaks only at a
        // space once the limit is reached; other languages break as soon as it is reached.
        int letterlimit = 40;
        if (AF.LanguageSetting != 0)
        {
            letterlimit = 20;
        }
        ID = iD;

        SetAvailable(iD);

        // Each page starts with string 216 on its own line.
        string textOutcome = AF.MC.GetString(216)+"\n";
        string Original = AF.Sys.ReadString("tutorial", AF.Language[AF.LanguageSetting], iD);
        char[] chars = Original.ToCharArray();

        int letter = 0;
        string openTag = null;
        string closeTag = null;

        bool isNameOfsth = false;
        bool isTagValue = false;
        bool isEndSign = false;
        bool Attached= false;

        for (int i = 0; i < chars.Length; i++)
        {
            // Reads chars[i + 1], so a '<' as the last character throws.
            if (chars[i] == '<' && chars[i + 1] != '/')
            {
                // An opening tag starts: openTag restarts as "<" and closeTag as "</".
                isNameOfsth = true;

                openTag = null;
                openTag += chars[i];

                closeTag = null;
                closeTag += chars[i];
                closeTag += "/";
            }

            else if (chars[i] == '<' && chars[i + 1] == '/'){
                // Closing tags in the source are not copied. Characters are skipped up to '>' and
                // wrapping of characters in the tag stops.
                isEndSign = true;
            }

            else if (isEndSign)
            {
                if (chars[i] == '>')
                {
                    isEndSign = false;
                    Attached = false;
                }
            }
            else if (isNameOfsth)
            {
                if (isTagValue)
                {
                    openTag += chars[i];
                    if (chars[i] == '>')
                    {
                        isNameOfsth = false;
                        isTagValue = false;
                        Attached = true;
                    }
                }
                else if (chars[i] == '=')
                {
                    // For "<color=red>", the name goes into both tags and '=' closes closeTag as
                    // "</color>". The value then goes only into openTag, giving "<color=red>".
                    openTag += chars[i];
                    closeTag += ">";

                    isTagValue = true;
                }
                else
                {
                    // For a plain tag such as "<b>", both tags collect the name, giving "<b>" and
                    // "</b>".
                    openTag += chars[i];
                    closeTag += chars[i];
                    if (chars[i] == '>')
                    {
                        isNameOfsth = false;
                        Attached = true;
                    }
                }
            }
            else
            {

                // '@' characters are dropped and not counted toward the wrap width.
                if (chars[i] == '@')
                {
                    continue;
                }
                if (Attached == true)
                {
                    // The final character gets two trailing spaces and is not counted.
                    if (i == chars.Length - 1)
                    {
                        textOutcome += openTag + chars[i] + closeTag + "  ";
                    }
                    else
                    {
                        textOutcome += openTag + chars[i] + closeTag;
                        letter++;
                        // In language 0 with limit 40, the counter keeps running past 40 until a
                        // space arrives, and the newline goes right after that space.
                        if (letter >= letterlimit)
                        {
                            if (AF.LanguageSetting == 0)
                            {
                                if (chars[i] == ' ')
                                {
                                    textOutcome += "\n";
                                    letter = 0;
                                }
                            }
                            else
                            {
                                textOutcome += "\n";
                                letter = 0;
                            }
                        }
                    }
                }
                else
                {
                    if (i == chars.Length-1)
                    {
                        textOutcome += chars[i]+ "  ";
                    }
                    else
                    {
                        textOutcome += chars[i];
                        letter++;
                        if (letter >= letterlimit)
                        {
                            if (AF.LanguageSetting == 0)
                            {
                                if (chars[i] == ' ')
                                {
                                    textOutcome += "\n";
                                    letter = 0;
                                }
                            }
                            else
                            {
                                textOutcome += "\n";
                                letter = 0;
                            }
                        }

                    }

                }
            }
        }
        T.text = textOutcome;
        SetButtons();

    }

    /// <summary>
    /// Keeps the highest page ever shown, so paging back never lowers the limit.
    /// </summary>
    public void SetAvailable(int id){
        if(availableID >= id)
        {
            return;
        }
        else
        {
            availableID = id;
        }

    }

    public void ResetTutor(int i)
    {
        // For example, at page 3 with availableID 5, an offset of +4 gives 7, which is clamped to
        // 5.
        int newID = ID + i;
        if (newID < 0)
        {
            newID = 0;

        }
        else if (newID > availableID)
        {
            newID = availableID;
        }
        SetTutor(newID);

    }

    void SetButtons()
    {
        // Right turns red only if a further page has been reached; left turns red on any page
        // after 0.
        if (availableID > ID)
        {
            rightB.image.color = Color.red;
        }
        else
        {
            rightB.image.color = Color.white;

        }

        if (ID > 0)
        {
            leftB.image.color = Color.red;
        }
        else
        {
            leftB.image.color = Color.white;

        }

        

    }

}
