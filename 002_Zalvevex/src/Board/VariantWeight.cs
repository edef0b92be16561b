/*
 * A Unity component that holds a float weight, which starts at 1.
 */
using UnityEngine;

namespace Zalvevex.Board {
  public class VariantWeight : MonoBehaviour {
    public float weight = 1;
  }
}
