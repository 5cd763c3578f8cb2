/*
 * Two static easing curves map time t within duration d to a value from b to b+c, easing in and
 * out; backBoth overshoots both ends.
 */
using UnityEngine;

public class AnimationGui {

	public static float backBoth(float t, float b, float c, float d) {
		float s = 2.5949094f;
		t /= d / 2;
		if (t < 1) return c / 2 * (t * t * ((s + 1) * t - s)) + b;
		t -= 2;
		return c / 2 * ((t) * t * ((s + 1) * t + s) + 2) + b;
	}
	
	public static float easeBoth(float t, float b, float c, float d) {
		t /= d / 2;
		if (t < 1) return c / 2 * t * t + b;
		t--;
		return -c / 2 * (t * (t - 2) - 1) + b;
	}

}
