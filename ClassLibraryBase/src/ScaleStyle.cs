/*
 * Chooses how a scale is adjusted: by zooming or with a slider.
 */
namespace ClassLibraryBase
{
    public enum ScaleStyle
    {
        EnableZooming,
        UseSlider,
    }
}
