/*
 * Key with two actions: a press released before TimerSetMs raises Event1Sec, a press held longer
 * raises Event3Sec. Like the other keys of the screen, it times the press with TimerCurrent, the
 * tick count the application's timer hands it.
 */
using System;
using System.Windows.Forms;

namespace _Tecla3Seg
{
    public class Tecla3Seg : _TeclaFPSimple.TeclaFPSimple
    {
        private bool pressed;
        private int inicio;
        private int actual;
        private double timerSetMs = 2400;

        public event EventHandler Event1Sec;
        public event EventHandler Event3Sec;

        public Tecla3Seg()
        {
            this.MouseDown += new MouseEventHandler(this.Tecla3Seg_MouseDown);
            this.MouseUp += new MouseEventHandler(this.Tecla3Seg_MouseUp);
        }

        /// <summary>
        /// Milliseconds the key must be held for Event3Sec.
        /// </summary>
        public double TimerSetMs
        {
            get { return timerSetMs; }
            set { timerSetMs = value; }
        }

        /// <summary>
        /// Current tick count, set by the application's timer; raises Event3Sec once the press has
        /// lasted TimerSetMs.
        /// </summary>
        public int TimerCurrent
        {
            set
            {
                actual = value;
                if (pressed && (actual - inicio) > timerSetMs)
                {
                    pressed = false;
                    if (Event3Sec != null)
                        Event3Sec(this, EventArgs.Empty);
                }
            }
        }

        private void Tecla3Seg_MouseDown(object sender, MouseEventArgs e)
        {
            inicio = actual;
            pressed = true;
        }

        private void Tecla3Seg_MouseUp(object sender, MouseEventArgs e)
        {
            if (pressed)
            {
                pressed = false;
                if (Event1Sec != null)
                    Event1Sec(this, EventArgs.Empty);
            }
        }
    }
}
