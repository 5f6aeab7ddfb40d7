using System;
using System.Text.RegularExpressions;

namespace CISCheck
{
    public static class GS1CodeParser
    {
        /// <summary>
        /// Regex.Matches throws ArgumentNullException on a null string, so s must not be null. A
        /// new result object is built on every call.
        /// </summary>
        public static AIParseResult Parse(string s)
        {
            AIParseResult result = new AIParseResult();

            // Pattern 1 is 01 with exactly 14 digits, then 21 with up to 13 characters, 91 with up
            // to 4 and 92 with up to 88. The character class is a subset of printable ASCII that
            // leaves out character 29, so separators must already be removed. Each field is
            // greedy, so the engine backtracks to the longest serial that is still followed by a
            // literal 91 and a complete remainder.
            var r = new Regex(@"^01(\d{14})21([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,13})91([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,4})92([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,88})$");

            // The ^ and $ anchors allow at most one match, so the loops below run once. $ also
            // matches before a single trailing newline, so such input is accepted and the newline
            // is left out of the rebuilt codes.
            MatchCollection matches = r.Matches(s);

            result.success = false;
            // Сбрасываем входящие значения

            result.rawCode = "";
            // AcModeCode is cleared only here. Later attempts append to it only inside a matched
            // branch that returns at once, so no partial text carries over.
            result.AcModeCode = "";

            if (matches.Count > 0)
            {
                result.success = true;
                result.rawCode = "";

                foreach (Match match in matches)
                {
                    // Group 0 is the whole match and falls through the switch. Groups 1 to 4 are
                    // the field values in pattern order.
                    for (int i = 0; i < match.Groups.Count; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                result.AIList.Add(new AIData { AI = "01", Name = "GTIN", Text = match.Groups[i].Value });
                                result.rawCode += "01" + match.Groups[i].Value;
                                result.AcModeCode += "01" + match.Groups[i].Value;
                                break;
                            case 2:
                                // The serial may be empty because its quantifier starts at 0. An
                                // empty Text is then stored, and 21 is followed directly by the
                                // separator.
                                result.AIList.Add(new AIData { AI = "21", Name = "Серийный номер", Text = match.Groups[i].Value });
                                // Example: 0104601234567890 21abc 91EE06 92xyz, without spaces,
                                // gives rawCode 0104601234567890 + 21abc + GS + 91EE06 + GS +
                                // 92xyz. Only the serial and the 91 value, which lie between the
                                // fixed GTIN and the final field, get a separator.
                                result.rawCode += "21" + match.Groups[i].Value + Convert.ToChar(29);
                                // This is the literal six characters backslash, u, 0, 0, 1, d, not
                                // the control character.
                                result.AcModeCode += "21" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 3:
                                result.AIList.Add(new AIData { AI = "91", Name = "Ключ проверки", Text = match.Groups[i].Value });
                                result.rawCode += "91" + match.Groups[i].Value + Convert.ToChar(29);
                                result.AcModeCode += "91" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 4:
                                result.AIList.Add(new AIData { AI = "92", Name = "Код проверки", Text = match.Groups[i].Value });
                                result.rawCode += "92" + match.Groups[i].Value;
                                result.AcModeCode += "92" + match.Groups[i].Value;
                                break;
                        }
                    }
                }

                return result;
            }

            // Pattern 2 ends with 93 (up to 4 characters) and a 3103 block of exactly six digits.
            result.success = false;

            //б) КМ является вторичной упаковкой или транспортного уровня:

            //фиксированная длина: не более 31 знака, в формате: «01» (14 цифр) + «21» (до 13 знаков с обязательным использованием Fn1) + «93» (4 знака, по-умолчанию «0000») + «3103»
            //(6 цифр с весом короба) + (для транспортного уровня) + «8005» (6 цифр, фиксированный код даты в формате YYMMDD, используется для транспортного уровня);

            r = new Regex(@"^01(\d{14})21([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,13})93([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,4})3103(\d{6})$");

            matches = r.Matches(s);

            // AIList is not reset here. Failed attempts add no entries to it, because entries are
            // added only inside a matched branch, which then returns.
            result.rawCode = "";

            if (matches.Count > 0)
            {
                result.success = true;
                foreach (Match match in matches)
                {
                    for (int i = 0; i < match.Groups.Count; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                result.AIList.Add(new AIData { AI = "01", Name = "GTIN", Text = match.Groups[i].Value });
                                result.rawCode += "01" + match.Groups[i].Value;
                                result.AcModeCode += "01" + match.Groups[i].Value;
                                break;
                            case 2:
                                result.AIList.Add(new AIData { AI = "21", Name = "Серийный номер", Text = match.Groups[i].Value });
                                result.rawCode += "21" + match.Groups[i].Value + Convert.ToChar(29);
                                result.AcModeCode += "21" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 3:
                                // Here the 93 value sits between the serial and the weight, so it
                                // gets a trailing separator, unlike in pattern 4.
                                result.AIList.Add(new AIData { AI = "93", Name = "Ключ проверки", Text = match.Groups[i].Value });
                                result.rawCode += "93" + match.Groups[i].Value + Convert.ToChar(29);
                                result.AcModeCode += "93" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 4:
                                // The weight is fixed at six digits and comes last, so no
                                // separator follows it.
                                result.AIList.Add(new AIData { AI = "3103", Name = "Вес", Text = match.Groups[i].Value });
                                result.rawCode += "3103" + match.Groups[i].Value;
                                result.AcModeCode += "3103" + match.Groups[i].Value;
                                break;
                        }
                    }
                }

                return result;
            }

            result.success = false;

            // Pattern 3 puts 8005 with six digits before a final 93. It must run before pattern 4:
            // with a serial of three characters or fewer, the ten-character 8005 block fits inside
            // pattern 4's 13-character serial and would be read as part of it.
            r = new Regex(@"^01(\d{14})21([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,13})8005(\d{6})93([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,4})$");

            matches = r.Matches(s);

            result.rawCode = "";

            if (matches.Count > 0)
            {
                result.success = true;
                foreach (Match match in matches)
                {
                    for (int i = 0; i < match.Groups.Count; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                result.AIList.Add(new AIData { AI = "01", Name = "GTIN", Text = match.Groups[i].Value });
                                result.rawCode += "01" + match.Groups[i].Value;
                                result.AcModeCode += "01" + match.Groups[i].Value;
                                break;
                            case 2:
                                result.AIList.Add(new AIData { AI = "21", Name = "Серийный номер", Text = match.Groups[i].Value });
                                result.rawCode += "21" + match.Groups[i].Value + Convert.ToChar(29);
                                result.AcModeCode += "21" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 3:
                                // The six digits after 8005 get a separator because 93 follows
                                // them.
                                result.AIList.Add(new AIData { AI = "8005", Name = "Максимальная розничная цена", Text = match.Groups[i].Value });
                                result.rawCode += "8005" + match.Groups[i].Value + Convert.ToChar(29);
                                result.AcModeCode += "8005" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 4:
                                result.AIList.Add(new AIData { AI = "93", Name = "Ключ проверки", Text = match.Groups[i].Value });
                                result.rawCode += "93" + match.Groups[i].Value;
                                result.AcModeCode += "93" + match.Groups[i].Value;
                                break;
                        }
                    }
                }

                return result;
            }

            result.success = false;

            // Pattern 4 has a final 93 after the serial. It precedes pattern 5, whose serial would
            // otherwise absorb a short 93 tail: serial abc with 93 value XY gives abc93XY, only 7
            // characters, which fits pattern 5's serial.
            r = new Regex(@"^01(\d{14})21([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,13})93([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,4})$");

            matches = r.Matches(s);

            result.rawCode = "";

            if (matches.Count > 0)
            {
                result.success = true;
                foreach (Match match in matches)
                {
                    for (int i = 0; i < match.Groups.Count; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                result.AIList.Add(new AIData { AI = "01", Name = "GTIN", Text = match.Groups[i].Value });
                                result.rawCode += "01" + match.Groups[i].Value;
                                result.AcModeCode += "01" + match.Groups[i].Value;
                                break;
                            case 2:
                                result.AIList.Add(new AIData { AI = "21", Name = "Серийный номер", Text = match.Groups[i].Value });
                                result.rawCode += "21" + match.Groups[i].Value + Convert.ToChar(29);
                                result.AcModeCode += "21" + match.Groups[i].Value + "\\u001d";
                                break;
                            case 3:
                                result.AIList.Add(new AIData { AI = "93", Name = "Ключ проверки", Text = match.Groups[i].Value });
                                // 93 is last here, so no separator follows it.
                                result.rawCode += "93" + match.Groups[i].Value;
                                result.AcModeCode += "93" + match.Groups[i].Value;
                                break;
                        }
                    }
                }

                return result;
            }

            result.success = false;


            // Pattern 5, the loosest, has only GTIN and serial, so it is tried last.
            r = new Regex(@"^01(\d{14})21([\x21-\x22\x25-\x2F\x30-\x39\x3A-\x3F\x41-\x5A\x5F\x61-\x7A]{0,13})$");

            matches = r.Matches(s);

            result.rawCode = "";

            if (matches.Count > 0)
            {
                result.success = true;
                foreach (Match match in matches)
                {
                    for (int i = 0; i < match.Groups.Count; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                result.AIList.Add(new AIData { AI = "01", Name = "GTIN", Text = match.Groups[i].Value });
                                result.rawCode += "01" + match.Groups[i].Value;
                                result.AcModeCode += "01" + match.Groups[i].Value;
                                break;
                            case 2:
                                result.AIList.Add(new AIData { AI = "21", Name = "Серийный номер", Text = match.Groups[i].Value });
                                // The serial is last here, so neither string gets a separator.
                                result.rawCode += "21" + match.Groups[i].Value;
                                result.AcModeCode += "21" + match.Groups[i].Value;
                                break;
                        }
                    }
                }

                return result;
            }

            result.success = false;

            // This is reached only when all five patterns fail, so the input is returned unchanged
            // in both code strings.
            if (!result.success)
            {
                result.rawCode = s;
                result.AcModeCode = s;
            }


            return result;
        }
    }
}
