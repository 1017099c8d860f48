/*
 * Exposes one static alpha value, shared process-wide rather than held per camera object.
 */
using UnityEngine;

public class FadeOutCamera : MonoBehaviour {

	public static float alpha;
}
