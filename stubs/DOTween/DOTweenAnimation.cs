// Stand-in for DOTween Pro's DOTweenAnimation component (DG.Tweening; not served by a registry here): the game
// only names it as a field type.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour { }
}
