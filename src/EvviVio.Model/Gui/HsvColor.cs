namespace EvviVio.Model.Gui {
  /// <summary>
  /// Model of the HSV colour reproduction (Hue color value, Saturation color value, Brightness color value)
  /// </summary>
  public struct HsvColor {
    /// <summary>
    /// Original hue value of a HSV colour
    /// </summary>
    public int HueValue;
    /// <summary>
    /// Original saturation value of a HSV colour
    /// </summary>
    public int SaturationValue;
    /// <summary>
    /// Original brightness value of a HSV colour
    /// </summary>
    public int BrightnessValue;
    /// <summary>
    /// Corrected hue value of a HSV colour (to be appropriately reproduced on the screen)
    /// </summary>
    public float Hue;
    /// <summary>
    /// Corrected saturation value of a HSV colour (to be appropriately reproduced on the screen)
    /// </summary>
    public float Saturation;
    /// <summary>
    /// Corrected brightness value of a HSV colour (to be appropriately reproduced on the screen)
    /// </summary>
    public float Brightness;
  }
}
