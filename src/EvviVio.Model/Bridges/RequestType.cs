/*
 * Two request kinds; Single is the default value, being zero.
 */
namespace EvviVio.Model.Bridges {
  public enum RequestType {
    Single,
    Matrix
  }
}
