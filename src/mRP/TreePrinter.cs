/*
 * Builds plain-text trees. Callers fill nodes from Root down, and Print walks them depth first,
 * writing each node before its children in list order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace mRP
{
    /// <summary>
    /// A tree of named nodes, printed one line per node, each level indented two spaces deeper.
    /// </summary>
    internal class TreePrinter
    {
        public Node Root;

        public string Print()
        {
            StringBuilder text = new StringBuilder();
            // Root must be set first; a null Root makes Append throw on node.Text.
            Append(text, Root, 0);
            return text.ToString();
        }

        private static void Append(StringBuilder text, Node node, int level)
        {
            // The indent is two spaces per level, so a node at level 2 gets four leading spaces.
            text.Append(' ', level * 2).Append(node.Text).Append(Environment.NewLine);
            for (int index = 0; index < node.Children.Count; index++)
            {
                Append(text, node.Children[index], level + 1);
            }
        }

        internal class Node
        {
            public string Text;
            public List<Node> Children = new List<Node>();

            public void AddLeaf(string text)
            {
                Children.Add(new Node { Text = text });
            }
        }
    }
}
