using System;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// A small alert box that the main window places in its bottom-right corner. It closes on OK
    /// or by itself after a while.
    /// </summary>
    public partial class Alerter : Form
    {
        public Alerter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the text shown.
        /// </summary>
        public void Message(string msg)
        {
            labelMessage.Text = msg;
        }

        private void Alerter_Shown(object sender, EventArgs e)
        {
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
