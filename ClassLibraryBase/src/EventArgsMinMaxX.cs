/*
 * Event arguments carrying a minimum and maximum X value, both set by the constructor.
 */
using System;

namespace ClassLibraryBase
{
    public class EventArgsMinMaxX : EventArgs
    {
        public double MinX;
        public double MaxX;

        public EventArgsMinMaxX(double MinX, double MaxX)
        {
            this.MinX = MinX;
            this.MaxX = MaxX;
        }
    }
}
