/*
 * Loads an INI-style text file into memory once, at construction, and then answers typed lookups
 * by scanning the stored lines. The constructor reads the lines and, only if the read reports
 * success, records each section header's line number before setting the initialized flag. Every
 * public reader checks that flag first. GetInteger and GetBoolean call GetString and then convert
 * its text, reporting problems as IniErrorInfo codes instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace xrServerManager
{
  public class CInifile
    {
        /// <summary>
        /// Status codes returned by the getters. Only ERROR_SUCCESS means the out value came from
        /// the file; on any other code it holds a default ("", 0 or false).
        /// </summary>
        public enum IniErrorInfo
        {
            // Основные
            ERROR_SUCCESS =             0,
            ERROR_STRTOINT =            1,
            ERROR_STRTOBOOL =           2,
            ERROR_NULL_VALUE =          3,
            ERROR_KEY_NOT_FOUND =       4,
            ERROR_NOT_INITIALIZED =     5,

            ERROR_SECTION_NOT_FOUND =   6,
        }

        /// <summary>
        /// Raw lines of the file, searched again on every lookup; bufLen stays -1 until a
        /// successful read.
        /// </summary>
        private string[] buffer;
        private int bufLen;
        /// <summary>
        /// Maps a section name to the line index of its header, which is where GetString starts
        /// scanning.
        /// </summary>
        private SortedList<string, int> sections;
        private bool _initialized;
        public bool Initialized
        {
            get
            {
                return _initialized; 
            }
        }

  public CInifile(string filename, Encoding encoding)
        {

            // init vars
            bufLen   = -1;
            sections = new SortedList<string, int>(32);

            // If the read fails, the method returns before _initialized is set, so every getter
            // afterwards returns ERROR_NOT_INITIALIZED and GetSectionsCount returns -1.
            if (!FS.FS_File.ReadAllLines(filename, encoding, out buffer))
            {
                return;
            }

            bufLen = buffer.Length;

            GetSections();

            _initialized = true;
        }

        // Внешние функции
        public IniErrorInfo GetString(string section, string key, out string s_value)
        {
            if(!_initialized)
            {
                s_value = "";
                return IniErrorInfo.ERROR_NOT_INITIALIZED;
            }

            if (!sections.ContainsKey(section))
            {
                s_value = "";
                return IniErrorInfo.ERROR_SECTION_NOT_FOUND;
            }

            IniErrorInfo error    = IniErrorInfo.ERROR_SUCCESS;
            string       str_line = "";

            int comment_pos = -1;
            int eq_pos = -1;
            bool found    = false;
            int line;
            // search key
            for (line = sections[section]; line < bufLen; line++)
            {
                str_line = buffer[line].Trim();

                // 1. Strip comment
                comment_pos = str_line.IndexOf(';');
                // A ';' at position 0 blanks the whole line. Anywhere later it cuts off the rest
                // of the line, so "name=a;b" yields the value "a".
                if (comment_pos == 0)
                    str_line = "";
                else if (comment_pos > 0)
                    str_line = str_line.Substring(0, comment_pos).Trim();

                // The section ends where the next section's header begins.
                if (line > sections[section] && str_line.StartsWith("["))
                    break;

                // This prefix test is only a quick filter; the exact-name check follows.
                if (str_line.StartsWith(key))
                {
                    eq_pos = str_line.IndexOf('=');
                    // The whole name before '=' must be the key, so key "port" doesn't match
                    // "port_max=5". Index 0 means the line starts with '=' and has no name; such
                    // lines are treated as non-matching and the scan goes on.
                    if (eq_pos > 0 && str_line.Substring(0, eq_pos).Trim() == key)
                    {
                        str_line = str_line.Substring(eq_pos + 1).Trim();

                        found = true;

                        break;
                    }
                    else
                        str_line = "";
                }
                else
                    str_line = "";
            }

            // A key with nothing after '=' (for example "port=") counts as found but reports
            // ERROR_NULL_VALUE, with an empty s_value.
            if (!found)
                error = IniErrorInfo.ERROR_KEY_NOT_FOUND;
            else if (str_line == "")
                error = IniErrorInfo.ERROR_NULL_VALUE;

            s_value = str_line;

            return error;
        }

        public IniErrorInfo GetInteger(string section, string key, out int i_value)
        {
            if (!_initialized)
            {
                i_value = 0;
                return IniErrorInfo.ERROR_NOT_INITIALIZED;
            }

            IniErrorInfo error  = IniErrorInfo.ERROR_SUCCESS;
            string       str_value = "";
            int          value = 0;

            error = GetString(section, key, out str_value);
            if (error == IniErrorInfo.ERROR_SUCCESS)
            {
                try
                {
                    // Convert.ToInt32 throws on text such as "12a" or on a number outside the
                    // Int32 range such as "3000000000". Both cases become ERROR_STRTOINT with
                    // i_value 0.
                    value = Convert.ToInt32(str_value);
                }
                catch
                {
                    error = IniErrorInfo.ERROR_STRTOINT;
                }
            }

            i_value = value;

            return error;
        }

        public IniErrorInfo GetBoolean(string section, string key, out bool b_value)
        {
            if (!_initialized)
            {
                b_value = false;
                return IniErrorInfo.ERROR_NOT_INITIALIZED;
            }

            IniErrorInfo error = IniErrorInfo.ERROR_SUCCESS;
            string str_value = "";
            bool value = false;

            error = GetString(section, key, out str_value);
            // This runs even when GetString failed; s_value is "" in that case, so lowercasing it
            // is harmless.
            str_value = str_value.ToLower();

            if (error == IniErrorInfo.ERROR_SUCCESS)
            {
                // Matching is case-insensitive because of the lowercasing above: "On", "TRUE" and
                // "1" give true, and "Off", "FALSE" and "0" give false. Any other word gives
                // ERROR_STRTOBOOL.
                if (str_value == "on" | str_value == "true" | str_value == "1")
                {
                    value = true;
                }
                else if (str_value == "off" | str_value == "false" | str_value == "0")
                {
                    value = false;
                }
                else
                {
                    error = IniErrorInfo.ERROR_STRTOBOOL;
                }
            }

            // exit
            b_value = value;

            return error;
        }

        public bool ContainsSection(string section)
        {
            if (!_initialized)
            {
                return false;
            }

            return sections.ContainsKey(section);
        }

        /// <summary>
        /// Counts section names that start with filter; a null or empty filter counts them all.
        /// </summary>
        public int GetSectionsCount(string filter)
        {
            if (!_initialized)
            {
                return -1;
            }

            int count = 0;
            int sections_count = sections.Count;

            if (filter == "" || filter == null)
            {
                count = sections_count;
            }
            else
            {
                for (int i = 0; i < sections_count; i++)
                {
                    if (sections.Keys[i].StartsWith(filter))
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        // Внутренние функции
        private void GetSections()
        {
            int len      = -1;
            int start    = -1;
            int finish   = -1;

            for (int line = 0; line < bufLen; line++)
            {
                len = buffer[line].Length;

                // Lines shorter than 3 characters, or starting with ';', cannot be headers. Any
                // other line counts as one if a '[' comes before a ']' on it, even when it is not
                // at the start of the line.
                if (len >= 3 && buffer[line][0] != ';')
                {
                    start  = buffer[line].IndexOf('[');
                    finish = buffer[line].IndexOf(']');

                    // At least one character must sit between the brackets. For "[a]", start is 0
                    // and finish is 2, which gives the name "a"; "[]" gives a difference of 1 and
                    // is skipped.
                    if (finish - start >= 2 && start < finish && start >= 0 && finish >= 0)
                    {
                        string value = buffer[line].Substring(start + 1, finish - start - 1);

                        // For a duplicate header, only the first line index is kept. GetString
                        // stops at the next header line, so keys under later sections with the
                        // same name are never found.
                        if (!sections.ContainsKey(value))
                        {
                            sections.Add(value, line);
                        }
                    }
                }
            }
        }
    }
}
