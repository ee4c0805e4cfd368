/*
 * Waits until the end of the first frame so the UILabel height is settled, then reports it under
 * index num to the ScriptPanel five parents up.
 */
using UnityEngine;
using System.Collections;

public class SetLabelHeight : MonoBehaviour {

	int height;

	public int num = 1;

	ScriptPanel sp;

	IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		height = GetComponent<UILabel>().height;
		sp = transform.parent.parent.parent.parent.parent.GetComponent<ScriptPanel>();
		sp.SetLabelHeight(num,height);
	}
}
