namespace EvviVio.Model.Gui {
  /// <summary>
  /// Model of the RGB colour reproduction (Red colour value, Green colour value, Blue colour value)
  /// </summary>
  public struct RgbColor {
    /// <summary>
    /// Original red colour value of a RGB colour
    /// </summary>
    public int RedValue;
    /// <summary>
    /// Original green colour value of a RGB colour
    /// </summary>
    public int GreenValue;
    /// <summary>
    /// Original blue colour value of a RGB colour
    /// </summary>
    public int BlueValue;
    /// <summary>
    /// Corrected red value of a RGB colour (to be appropriately reproduced on the screen)
    /// </summary>
    public float Red;
    /// <summary>
    /// Corrected green value of a RGB colour (to be appropriately reproduced on the screen)
    /// </summary>
    public float Green;
    /// <summary>
    /// Corrected blue value of a RGB colour (to be appropriately reproduced on the screen)
    /// </summary>
    public float Blue;
  }
}
