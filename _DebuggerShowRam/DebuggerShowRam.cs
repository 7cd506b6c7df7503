/*
 * Module RAM view: while it is shown, the main timer asks the section module for Resu.Count bytes
 * from address Resu.Add and hands each answer to AddInfo, which lists it as address and data.
 */
using System;
using System.Windows.Forms;

namespace _DebuggerShowRam
{
    public class DebuggerShowRam : Form
    {
        /// <summary>
        /// The memory to read: start address and number of bytes.
        /// </summary>
        public static class Resu
        {
            public static int Add = 0;
            public static int Count = 16;
        }

        private ListBox listInfo;

        public DebuggerShowRam()
        {
            this.listInfo = new ListBox();
            this.listInfo.Dock = DockStyle.Fill;
            this.Controls.Add(this.listInfo);
            this.ClientSize = new System.Drawing.Size(400, 300);
        }

        /// <summary>
        /// Lists one answer of the module (address and data, in hex); toEnd keeps the last line in view.
        /// </summary>
        public void AddInfo(string addH, string dataH, bool toEnd)
        {
            this.listInfo.Items.Add(addH + " : " + dataH);
            if (toEnd)
            {
                this.listInfo.TopIndex = this.listInfo.Items.Count - 1;
            }
        }
    }
}
