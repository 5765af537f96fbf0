using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lannera
{
    public class PanelWithoutBackgroundErase : System.Windows.Forms.Panel
    {
        public const int WM_ERASEBKGND = 0x0014;

        public PanelWithoutBackgroundErase() : base()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case PanelWithoutBackgroundErase.WM_ERASEBKGND:
                    m.Result = (System.IntPtr)1;
                    return;
            }

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
