/*
 * An empty user control that creates a component container, disposed along with the control, and
 * uses font-based auto scaling.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScaledControls
{
    public class ComponentHostPanel : UserControl
    {
        private IContainer components;

        public ComponentHostPanel()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

    }
}
