/*
 * Serializable per-game ad settings: an ordered array of networks, two fallback networks, a
 * skipFirst flag, a settable Count and a one-shot IsFirst flag.
 */
using System;
using UnityEngine;

[Serializable]
public class AdSequence
{
	private int count = 0;
	[Tooltip("Ad Network to use in case admob and Unity ads cannot be shown.")]
	public AdNetwork failOver;
	public AdNetwork failOver2;
	public bool skipFirst = true;
    public AdNetwork[] adSequence;


	/*İlk stack indexi geçilsin mi geçilmesin mi.*/
	private bool isFirst = true;
	/// <summary>
	/// Reading changes state: the first read returns true and every later read false.
	/// </summary>
	public bool IsFirst {
		get {
			bool first = isFirst;
			isFirst = false;
			return first;
		}
	}

	public int Count {
		get { return count; }
		set { count = value; }
	}

}
