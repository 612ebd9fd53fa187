/*
 * Formats digits typed into a TextMesh Pro input field as a phone number like (555) 555-5555,
 * adding the brackets, space and dash itself and moving the caret past them.
 */
using UnityEngine;

namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            // A non-digit is rejected by returning the null character, leaving text and pos
            // untouched.
            if (ch < '0' || ch > '9') return (char)0;

            int length = text.Length;
            // Only the pass where i equals the current length appends; the other passes just
            // reassign pos, so the caret ends at that case's value, or at 14 once text has 14 or
            // more characters.
            for (int i = 0; i < length + 1; i++)
                switch (i)
                {
                    case 0:
                        // Empty text with 5 gives "(5" and a caret at 2.
                        if (i == length) text = "(" + ch;
                        pos = 2;
                        continue;
                    case 1:
                        if (i == length) text += ch;
                        pos = 2;
                        continue;
                    case 2:
                        if (i == length) text += ch;
                        pos = 3;
                        continue;
                    case 3:
                        // ch + ") " builds a string, so "(55" plus 5 gives "(555) " with the caret
                        // at 6.
                        if (i == length) text += ch + ") ";
                        pos = 6;
                        continue;
                    case 4:
                        // Typing in order from empty skips lengths 1, 4, 5 and 9; when text has
                        // one of those lengths, cases 4, 5 and 9 add the missing bracket, space or
                        // dash before the digit.
                        if (i == length) text += ") " + ch;
                        pos = 7;
                        continue;
                    case 5:
                        if (i == length) text += " " + ch;
                        pos = 7;
                        continue;
                    case 6:
                        if (i == length) text += ch;
                        pos = 7;
                        continue;
                    case 7:
                        if (i == length) text += ch;
                        pos = 8;
                        continue;
                    case 8:
                        // "(555) 55" plus 5 gives "(555) 555-", caret at 10.
                        if (i == length) text += ch + "-";
                        pos = 10;
                        continue;
                    case 9:
                        if (i == length) text += "-" + ch;
                        pos = 11;
                        continue;
                    case 10:
                        if (i == length) text += ch;
                        pos = 11;
                        continue;
                    case 11:
                        if (i == length) text += ch;
                        pos = 12;
                        continue;
                    case 12:
                        if (i == length) text += ch;
                        pos = 13;
                        continue;
                    case 13:
                        if (i == length) text += ch;
                        pos = 14;
                        continue;
                }
            return ch;
        }
    }
}
