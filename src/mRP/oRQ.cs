using System;
using System.Collections.Generic;
using System.Text;

namespace mRP
{
    /// <summary>
    /// A tree of named nodes, printed one line per node, each level indented two spaces deeper.
    /// </summary>
    internal class oRQ
    {
        public Ymc BhB;

        public string Shk()
        {
            StringBuilder text = new StringBuilder();
            Append(text, BhB, 0);
            return text.ToString();
        }

        private static void Append(StringBuilder text, Ymc node, int level)
        {
            text.Append(' ', level * 2).Append(node.lKD).Append(Environment.NewLine);
            for (int index = 0; index < node.JKF.Count; index++)
            {
                Append(text, node.JKF[index], level + 1);
            }
        }

        internal class Ymc
        {
            public string lKD;
            public List<Ymc> JKF = new List<Ymc>();

            public void QNp(string text)
            {
                JKF.Add(new Ymc { lKD = text });
            }
        }
    }
}
