using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// The X axis scale style chosen in the chart's style panel.
    /// </summary>
    public class ScaleStyleArgs : EventArgs
    {
        public ScaleStyle ScaleStyleAxisX { get; private set; }

        public ScaleStyleArgs(ScaleStyle ScaleStyleAxisX)
        {
            this.ScaleStyleAxisX = ScaleStyleAxisX;
        }
    }
}
