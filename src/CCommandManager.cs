/*
 * Keeps a registry of console commands and their handlers, and provides dispatch, status lookup
 * and wraparound name completion. Each name is stored with a trailing space in two places: as a
 * key in a sorted list that holds the handler, and as a path in a character trie. The completion
 * methods walk that trie when the typed text isn't a whole key. A name must be registered before
 * it can be executed, checked or completed. A null handler keeps the name registered but disabled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
    public class CCommandManager
    {
        // type
        [Flags]
        public enum CommandFlags : UInt32
        {
            // не найдена
            NOT_EXIST = 0,
            EXIST = 1 << 0,

            // найдена, но команда отключена
            DISABLED = 1 << 1,
            ENABLED = 1 << 2,
        };
        public delegate void CommandHandlerCallback(String args);

        // data
        private StringTrieNode root;
        /// <summary>
        /// Maps each name plus trailing space to its handler, sorted by the default string
        /// comparer, so neighbouring indexes give the next and previous command.
        /// </summary>
        private SortedList<String, CommandHandlerCallback> storage;

        #region [ TRIE ]
        private class StringTrieNode
        {
            internal Char value;
            internal SortedList<Char, StringTrieNode> kids;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal StringTrieNode(Char c)
            {
                value = c;
                kids = null;
            }
        };
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CCommandManager()
        {
            root = new StringTrieNode(' ');
            storage = new SortedList<String, CommandHandlerCallback>(512);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute(String command, String args)
        {
            CommandHandlerCallback handler;
            // The key needs the same trailing space RegisterCommand appended. A name never
            // registered makes the indexer throw KeyNotFoundException, while a registered null
            // handler takes the disabled branch.
            handler = storage[(command + ' ')];

            if (handler != null)
                handler.Invoke(args);
            else
                Root.Console.OnDisabledCommand();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterCommand(String command, CommandHandlerCallback pfnHandler)
        {
            // The space ends every key. As long as names contain no space, each key then ends at
            // its own trie leaf, so "cm" and "cmd" get separate paths "cm " and "cmd ".
            command += ' ';

            if (!storage.ContainsKey(command))
            {
                storage.Add(command, pfnHandler);
                // Only a new name enters the trie. Registering a name again just replaces its
                // handler.
                Internal_Add(root, ref command, command.Length, 0);
            }
            else
                storage[command] = pfnHandler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommandFlags GetExist(String command)
        {
            CommandFlags result = CommandFlags.NOT_EXIST;

            // Yields NOT_EXIST alone, or EXIST together with ENABLED for a handler or DISABLED for
            // a null one.
            Int32 i = storage.IndexOfKey(command + ' ');

            if (i >= 0)
            {
                result = CommandFlags.EXIST;

                if (storage.Values[i] != null)
                    result |= CommandFlags.ENABLED;
                else
                    result |= CommandFlags.DISABLED;
            }
            else
                result = CommandFlags.NOT_EXIST;

            return (result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetNextNearest(String value)
        {
            String result = "";
            var i = storage.IndexOfKey(value + ' ');
            // An exact match steps to the next key, wrapping from the last to the first. With keys
            // "a ", "b ", "c ", the next of "c" is "a ".
            if (i == (storage.Count - 1))
            {
                result = storage.Keys[0];
            }
            else if(i > -1)
            {
                result = storage.Keys[i + 1];
            }
            else
            {
                // Text that isn't a whole name is completed through the trie. With only "cmd "
                // registered, "cm" yields "cmd ", returned as "cmd" once the space below is
                // stripped.
                Internal_GetNextNearest(root, ref value, value.Length, 0, ref result);
            }
            var len = result.Length;
            if (result[len - 1] == ' ')
            {
                result = result.Remove(len - 1);
            }
            return (result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetPrevNearest(String value)
        {
            String result = "";
            var i = storage.IndexOfKey(value + ' ');
            if(i == 0)
            {
                result = storage.Keys[storage.Count - 1];
            }
            else if(i > 0)
            {
                result = storage.Keys[i - 1];
            }
            else
            {
                Internal_GetPrevNearest(root, ref value, value.Length, 0, ref result);
            }
            var len = result.Length;
            if(result[len - 1] == ' ')
            {
                result = result.Remove(len - 1);
            }
            return (result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Internal_GetNextNearest(StringTrieNode node, ref String chars, Int32 length, Int32 index, ref String result)
        {
            Char c;
            // Every typed character matched. The text counts as found only if it is a whole key,
            // which happens when it already ends with the space.
            if (index == length)
            {
                if (storage.ContainsKey(chars))
                {
                    result = chars;
                    return;
                }
            }
            else
            {
                c = chars[index];
                // Follows the trie one character per call while the text matches. The first
                // mismatch, or the end of the text, falls through to the descent below with the
                // node reached so far.
                if (!(node.kids is null) && node.kids.ContainsKey(c))
                {
                    Internal_GetNextNearest(node.kids[c], ref chars, length, index + 1, ref result);
                    return;
                }
            }
            // Prefix matched so far, without the character that had no matching child.
            String prefix = chars.Substring(0, index);
            // Takes the smallest child at each level, so the result is the first key in sorted
            // order under the matched prefix. If nothing matched, the prefix is empty and the
            // smallest key overall is taken.
            while (!(node.kids is null))
            {
                prefix += node.kids.Keys[0];
                node = node.kids.Values[0];
                if (storage.ContainsKey(prefix))
                {
                    result = prefix;
                    return;
                }
            }
            // The prefix is a whole key with arguments after it: takes the key after it in sorted
            // order.
            var i = storage.IndexOfKey(prefix);
            // Reached only when the matched node was already a leaf, because any descent stops at
            // a key and every leaf ends a registered key, so i is that key's index. For "cmd arg"
            // it is the index of "cmd ".
            result = storage.Keys[i == storage.Count - 1 ? 0 : i + 1];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Internal_GetPrevNearest(StringTrieNode node, ref String chars, Int32 length, Int32 index, ref String result)
        {
            Char c;
            if (index == length)
            {
                if (storage.ContainsKey(chars))
                {
                    result = chars;
                    return;
                }
            }
            else
            {
                c = chars[index];
                if (!(node.kids is null) && node.kids.ContainsKey(c))
                {
                    Internal_GetPrevNearest(node.kids[c], ref chars, length, index + 1, ref result);
                    return;
                }
            }
            String prefix = chars.Substring(0, index);
            // Same descent as Internal_GetNextNearest, so a partial name also completes to the
            // first key under its prefix. Only the fallback after a whole key steps backward
            // instead.
            while (!(node.kids is null))
            {
                prefix += node.kids.Keys[0];
                node = node.kids.Values[0];
                if (storage.ContainsKey(prefix))
                {
                    result = prefix;
                    return;
                }
            }
            var i = storage.IndexOfKey(prefix);
            result = storage.Keys[i == 0 ? storage.Count - 1 : i - 1];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Internal_Add(StringTrieNode node, ref String chars, Int32 length, Int32 index)
        {
            if (length == index)
                return;

            char c = chars[index++];
            StringTrieNode childNode;

            if (!(node.kids is null))
            {
                if (node.kids.ContainsKey(c))
                    childNode = node.kids[c];
                else
                {
                    childNode = new StringTrieNode(c);
                    node.kids.Add(c, childNode);
                }
            }
            else
            {
                node.kids = new SortedList<Char, StringTrieNode>();

                childNode = new StringTrieNode(c);
                node.kids.Add(c, childNode);
            }

            Internal_Add(childNode, ref chars, length, index);
        }
    }
}
