/*
 * Parks an effect far off-screen until Show places it at a point and grows its scale from zero
 * toward a target over about a second.
 */
using UnityEngine;
using System.Collections;

public class ExtraStarForPerfectEffect : MonoBehaviour
{
	private Transform tr;

	private void Awake()
	{
		tr = transform;

		tr.position = Vector3.down * 100000f;
	}

	public IEnumerator Show(Vector3 pos, float scNeed)
	{
		pos.z = 0f;

		tr.position = pos;
		float t = 0f;

		float sc = 0f;
		while (t < 1f)
		{
			t += Time.deltaTime;
			sc = Util.Berp(0f, scNeed, t);
			tr.localScale = new Vector3(sc, sc, sc);

			yield return 0;
		}
	}
}
