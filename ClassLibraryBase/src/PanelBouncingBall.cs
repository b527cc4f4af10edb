/*
 * A toolbox Panel whose only addition is an empty component container. The constructor creates the
 * container and Dispose releases it with the panel; otherwise it behaves as a plain Panel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class PanelBouncingBall : Panel
    {
        private IContainer components = null;
        public PanelBouncingBall()
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
