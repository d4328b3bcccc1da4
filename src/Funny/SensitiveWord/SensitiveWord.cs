/*
 * Detects and masks listed words in text using a character trie. setWorlds parses a
 * comma-separated list on a new thread into a fresh TreeNode tree and publishes it through the
 * parserFinished event. find, replace and exist block in WaitReady until that has happened, then
 * scan the input against the tree. A node's isLeaf flag marks the end of a listed word, and parent
 * links let getWord rebuild the word. find returns the first listed word that ends during its
 * left-to-right scan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using System.Text.RegularExpressions;

namespace Funny.SensitiveWord
{
    [SLua.CustomLuaClass]
    public class SensitiveWord
    {
        TreeNode treeRoot;
        /// <summary>
        /// Volatile so the spinning WaitReady sees the write made on the parser thread.
        /// finishDelegate sets it after treeRoot, so a reader that sees true also sees the tree.
        /// </summary>
        private volatile bool isReady;

        public SensitiveWord()
        {
        }

        /// <summary>
        /// The comma-separated list is parsed asynchronously. A null list is logged and parsed as
        /// an empty one.
        /// </summary>
        public void setWorlds(string _words)
        {
            if (_words == null)
            {
                Debug.LogError("_words is null");
                _words = string.Empty;
            }

            parserFinished = new ParserFinishDelegate(finishDelegate);
            // IsBackground false keeps the process alive until parsing finishes. Each call starts
            // its own thread, and whichever finishes last sets treeRoot.
            new Thread(new ParameterizedThreadStart(parser)) { IsBackground = false }.Start(_words);
        }

        void finishDelegate(TreeNode node)
        {
            Debug.Log("finishDelegate");
            // Runs on the parser thread, not on the thread that called setWorlds.
            treeRoot = node;
            isReady = true;
        }

        //解析字符

        void parser(object _words)
        {
            string str = (string)_words;
            // Splitting on a literal comma keeps empty and untrimmed entries: "a,,b" yields "a",
            // "", "b", and "a, b" yields " b". An empty entry only sets the root's isLeaf, which
            // find never reads.
            string[] words = Regex.Split(str, ",");
            int i = words.Length;
            List<string> uniqueWords = new List<string>();
            for (int j = 0; j < i; j++)
            {
                string word = words[j];
                // Keeps the first occurrence of each word, in order.
                if (!uniqueWords.Contains(word))
                {
                    uniqueWords.Add(word);
                }
            }

            TreeNode node = this.register(uniqueWords.ToArray());
            parserFinished.Invoke(node);
        }
        TreeNode register(string[] words)
        {
            TreeNode newTreeRoot = new TreeNode();
            for (int i = words.Length, j = 0; j < i; j++)
            {
                string word = words[j];
                int len = word.Length;
                TreeNode node = newTreeRoot;
                for (int l = 0; l < len; l++)
                {
                    // New nodes start as leaves, so each node passed through on the way down
                    // becomes an inner node.
                    node.isLeaf = false;
                    string character = word.Substring(l, 1);
                    TreeNode child = node.getChild(character);
                    if (child != null)
                    {
                        node = child;
                        // A shorter listed word already ends here, so the rest of this word is not
                        // stored. With "ab" then "abc", only "ab" is kept, and "abc" in text is
                        // caught as "ab".
                        if (node.isLeaf)
                            break;
                    }
                    else
                        node = node.setChild(character);
                }
                // Marks the word's last node as an ending even if children hang below it. With
                // "abc" then "ab", b becomes a leaf and c is never reached by find.
                if (!node.isLeaf)
                    node.isLeaf = true;
            }
            return newTreeRoot;
        }

        internal delegate void ParserFinishDelegate(TreeNode node);

        internal event ParserFinishDelegate parserFinished;

        public string find(string source)
        {
            WaitReady();
            List<TreeNode> result = new List<TreeNode>();
            // result holds trie nodes for partial matches still alive at the current character.
            // For the word "ab" and source "xab": x starts nothing, a starts a candidate, and b
            // extends it to a leaf, so "ab" is returned.
            for (int i = source.Length, l = 0; l < i; l++)
            {
                string character = source.Substring(l, 1);
                // Counting from the size at loop start handles each old candidate once. It is
                // taken from the front and re-added at the back only if it extends, so nodes added
                // in this pass are not advanced twice.
                for (int j = result.Count; j > 0; j--)
                {
                    TreeNode candidate = result[0];
                    result.RemoveAt(0);
                    TreeNode next = candidate.getChild(character);
                    if (next != null)
                    {
                        if (next.isLeaf)
                            return next.getWord();
                        else
                            result.Add(next);
                    }
                }
                // A new match may begin at every character; it is tried after the old candidates
                // are advanced.
                TreeNode start = treeRoot.getChild(character);
                if (start != null)
                {
                    if (start.isLeaf)
                        return start.getWord();
                    else
                        result.Add(start);
                }
            }
            return string.Empty;
        }

        void WaitReady()
        {
            // Busy-waits, logging on each pass, until the parser thread finishes. setWorlds must
            // have been called first, or this loop never exits.
            while(!isReady)
            {
                Debug.Log("waiting ready data");
            }
        }

        string getReplace(string word)
        {
            int l = word.Length;
            string replaceStr = string.Empty;
            for (int i = 0; i < l; i++)
                replaceStr += "*";
            return replaceStr;
        }
        /// <summary>
        /// 替换有发现的敏感词
        /// </summary>
        /// <param name="source">待检测字符串</param>
        /// <returns></returns>
        public string replace(string source)
        {
            WaitReady();
            string result = string.Empty;
            // Each pass masks every occurrence of one found word with asterisks of the same
            // length; "xaby" with "ab" becomes "x**y". The loop ends when find returns empty.
            while ((result = find(source)) != string.Empty)
            {
                string replaceStr = getReplace(result);
                source = source.Replace(result, replaceStr);
            }
            return source;
        }

        /// <summary>
        /// 判断是否有敏感词
        /// </summary>
        /// <param name="source">待检测字符串</param>
        /// <returns></returns>
        public bool exist(string source)
        {
            WaitReady();
            string result = this.find(source);
            if (result != string.Empty)
                return true;
            else
                return false;
        }
    }

    public class TreeNode
    {
        /// <summary>
        /// Children are keyed by one-character strings. key is this node's character, and parent is
        /// null only at the root, whose key is empty, so getWord stops there.
        /// </summary>
        public Dictionary<string, TreeNode> data;
        public bool isLeaf;
        public TreeNode parent;
        public string key;

        public TreeNode()
        {
            this.data = new Dictionary<string, TreeNode>();
            // Every new node is a leaf until register descends through it.
            this.isLeaf = true;
            this.key = string.Empty;
        }

        public TreeNode getChild(string name)
        {
            if (this.data.ContainsKey(name))
                return this.data[name];
            else
                return null;
        }

        public TreeNode setChild(string _key)
        {
            TreeNode node = new TreeNode();
            node.key = _key;
            node.parent = this;
            this.data[_key] = node;
            return node;
        }

        public string getWord()
        {
            string word = this.key;
            TreeNode node = this.parent;
            // Walks up to the root prepending each key; a node c under a→b returns "abc".
            while (node != null)
            {
                word = node.key + word;
                node = node.parent;
            }
            return word;
        }

        public void showChild()
        {
            string children = String.Empty;
            foreach (KeyValuePair<String, TreeNode> entry in this.data)
            {
                children = children + "\n" + entry.Value.getWord();
            }
            Debug.Log("showChild " + children);
        }

    }
}
