/*
 * Adds no members, so it sends only the data members declared in Base.
 */
using System.Runtime.Serialization;

namespace BrideDex.Aura.Request {
  [DataContract]
  public class Single : Base {
  }
}
