using UnityEngine;

/// <summary>A fade of the given seconds, after a delay, that then sends a method to its target.</summary>
public class FadeEffect : MonoBehaviour
{
	public float delay;
	public float seconds;
	public float time;
	GameObject target;
	string method;

	public static void DoFade(float seconds, GameObject target, string method, float delay)
	{
		FadeEffect fade = new GameObject("FadeEffect").AddComponent<FadeEffect>();
		fade.seconds = seconds;
		fade.target = target;
		fade.method = method;
		fade.delay = delay;
	}

	void Update()
	{
		time += Time.deltaTime;
		if (time >= delay + seconds)
		{
			target.SendMessage(method);
			Destroy(gameObject);
		}
	}
}
